/*
 * Counts the displayed total score up toward GameVar.scoreTotal, with a sound, after ActivateThis
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScoreText : MonoBehaviour
{
	public Text scoreText;

	private bool isInitialized = false;

	private int animScore = 0;

	private float incremento;

	private float incAnim;

	private AudioSource scoreSND;

	private void Start()
	{
		scoreSND = GetComponent<AudioSource>();
		// Dividing by 1 sets the rate to the whole total per second, so the count takes about one
		// second; with a total of 500 it reaches 250 after half a second.
		incremento = GameVar.scoreTotal / 1f;
	}

	private void Update()
	{
		scoreText.text = animScore + " / " + GameVar.scoreTotalMax;
		if (isInitialized)
		{
			if (incAnim < GameVar.scoreTotal)
			{
				incAnim += incremento * Time.deltaTime;
				animScore = Mathf.FloorToInt(incAnim);
			}
			else if (incAnim > GameVar.scoreTotal)
			{
				scoreSND.Stop();
				incAnim = GameVar.scoreTotal;
				animScore = Mathf.FloorToInt(incAnim);
			}
		}
	}

	public void ActivateThis()
	{
		// A total of zero never starts the count, so the text stays at 0.
		if (GameVar.scoreTotal > 0 && !isInitialized)
		{
			GameVar.CheckSFXVol(scoreSND);
			scoreSND.Play();
			isInitialized = true;
		}
	}
}
