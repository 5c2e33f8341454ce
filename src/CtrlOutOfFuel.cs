/*
 * Out-of-fuel screen that hides the game HUD when it starts and can open the level-failed panel.
 */
using UnityEngine;

public class CtrlOutOfFuel : MonoBehaviour
{
	public GameObject LevelFailed;

	public GameObject HUDGame;

	private void Start()
	{
		HUDGame.SetActive(false);
		GetComponent<Animator>().applyRootMotion = false;
	}

	private void Update()
	{
	}

	public void ShowLevelFailed()
	{
		LevelFailed.SetActive(true);
	}
}
