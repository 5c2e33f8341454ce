/*
 * Picks the end-of-level coin: gold, with its light kept, when the run's score equals the level
 * maximum, and silver with the light hidden otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameCoin : MonoBehaviour
{
	public Sprite goldCoin;

	public Sprite silverCoin;

	public GameObject LightCanvas;

	private int score;

	private Image coin;

	private void Start()
	{
		coin = GetComponent<Image>();
		// Each coin is worth 10 and each remaining life 50, so 5 coins and 2 lives give 150.
		score = GameVar.levelCoin * 10 + PlayerController.lives * 50;
		if (score == GameVar.scoreMax[GameVar.currentLevel])
		{
			coin.sprite = goldCoin;
			return;
		}
		coin.sprite = silverCoin;
		LightCanvas.SetActive(false);
	}

	private void Update()
	{
	}
}
