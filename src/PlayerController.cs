using UnityEngine;

/// <summary>
/// The player's car; only its remaining lives are read here, by the end-of-level coin.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public static int lives;
}
