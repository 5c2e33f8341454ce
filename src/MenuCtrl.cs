using UnityEngine;

/// <summary>
/// Menu object whose AudioSource is the click heard on the menu's buttons.
/// </summary>
public class MenuCtrl : MonoBehaviour
{
	private static AudioSource clickSND;

	private void Awake()
	{
		clickSND = GetComponent<AudioSource>();
	}

	public static void ClickSound()
	{
		GameVar.CheckSFXVol(clickSND);
		clickSND.Play();
	}
}
