/*
 * Shows the average frame rate in a Text, refreshed every updateInterval of game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDFPS : MonoBehaviour
{
	public Text uitext;

	public float updateInterval = 0.5f;

	private float accum = 0f;

	private int frames = 0;

	private float timeleft = 0f;

	private void Start()
	{
		timeleft = updateInterval;
	}

	private void Update()
	{
		timeleft -= Time.deltaTime;
		// deltaTime already includes timeScale, so timeScale / deltaTime is the per-frame rate; at
		// 60 fps each frame adds about 60, and dividing the sum by frames gives the average.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0.0)
		{
			float fps = accum / frames;
			uitext.text = $"{fps:F2} FPS";
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
