// Stand-in for the share plug-in: nothing is posted; the network, the text and the image's size
// are printed.
using UnityEngine;

public static class SPShareUtility
{
	public static void TwitterShare(string text, Texture2D image) => Share("Twitter", text, image);

	public static void FacebookShare(string text, Texture2D image) => Share("Facebook", text, image);

	private static void Share(string network, string text, Texture2D image)
	{
		Debug.Log(network + " share: " + text + " [image " + image.width + "x" + image.height + "]");
	}
}
