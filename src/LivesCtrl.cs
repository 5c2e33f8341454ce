using UnityEngine;

/// <summary>
/// Follows the player at a fixed height of 2.3, with X and Z floored to two decimals and smoothed
/// by Lerp.
/// </summary>
public class LivesCtrl : MonoBehaviour
{
	public GameObject player;

	private void Update()
	{
		Vector3 vector = player.transform.position;
		vector.y = 2.3f;
		vector.x = Mathf.Floor(vector.x * 100f) / 100f;
		vector.z = Mathf.Floor(vector.z * 100f) / 100f;
		// The factor 20 * deltaTime goes above 1 below 20 fps; Lerp clamps it, so the follower then
		// lands on the target.
		transform.position = Vector3.Lerp(transform.position, vector, 20f * Time.deltaTime);
	}
}
