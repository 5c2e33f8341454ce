/*
 * Drives one level-select button: it shows its lock, number and coin children by whether the level
 * is unlocked and scored, highlights while pressed, and loads the level's scene on click.
 */
using UnityEngine;

public class Levels : MonoBehaviour
{
	private GameObject White;

	private GameObject Locked;

	private GameObject Lvl;

	private GameObject Coin;

	public int level;

	private void Start()
	{
		// The four children are looked up by name; a missing one gives null, and reading
		// .gameObject from it throws.
		White = transform.FindChild("White").gameObject;
		Locked = transform.FindChild("Locked").gameObject;
		Lvl = transform.FindChild("Lvl").gameObject;
		Coin = transform.FindChild("Coin").gameObject;
		White.SetActive(false);
		if (GameVar.levels[level])
		{
			Locked.SetActive(false);
			if (GameVar.scoreLevel[level] > 0)
			{
				Coin.SetActive(true);
			}
			else
			{
				Coin.SetActive(false);
			}
		}
		else
		{
			// For a locked level only the number and coin are hidden; Locked keeps whatever state
			// the scene gave it.
			Lvl.SetActive(false);
			Coin.SetActive(false);
		}
	}

	public void PointerClick()
	{
		if (GameVar.levels[level])
		{
			MenuCtrl.ClickSound();
			GameVar.currentLevel = level;
			// The scene name is "level" followed by the index, so level 3 loads "level3".
			Application.LoadLevel("level" + level);
		}
	}

	public void PointerDown()
	{
		if (GameVar.levels[level])
		{
			White.SetActive(true);
		}
	}

	public void PointerUp()
	{
		if (GameVar.levels[level])
		{
			White.SetActive(false);
		}
	}

	private void Update()
	{
	}
}
