/*
 * Spins the object about its z axis at 50 degrees per second.
 */
using UnityEngine;

public class DiamondRotator : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(new Vector3(0f, 0f, 50f) * Time.deltaTime);
	}
}
