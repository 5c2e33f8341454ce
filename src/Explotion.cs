/*
 * Removes its object after one second of scaled game time.
 */
using UnityEngine;

public class Explotion : MonoBehaviour
{
	private float duration = 1f;

	private void Start()
	{
	}

	private void Update()
	{
		duration -= Time.deltaTime;
		if (duration <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
