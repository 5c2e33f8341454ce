using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Portrait on a dialog panel: shows one frame of its sprites on its Image.
/// </summary>
public class MsgSprites : MonoBehaviour
{
	public Sprite[] sprites;

	public void ChangeSprite(int frame)
	{
		GetComponent<Image>().sprite = sprites[frame];
	}
}
