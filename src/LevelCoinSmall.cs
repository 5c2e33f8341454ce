/*
 * Shows a gold coin for a level whose recorded score equals its maximum, and a silver coin
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCoinSmall : MonoBehaviour
{
	public Sprite goldCoin;

	public Sprite silverCoin;

	public int level;

	private Image coin;

	private void Start()
	{
		coin = GetComponent<Image>();
		// The two entries are compared directly, so when both are 0 the coin is also gold.
		if (GameVar.scoreLevel[level] == GameVar.scoreMax[level])
		{
			coin.sprite = goldCoin;
		}
		else
		{
			coin.sprite = silverCoin;
		}
	}

	private void Update()
	{
	}
}
