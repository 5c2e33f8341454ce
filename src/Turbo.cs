using UnityEngine;

/// <summary>
/// Removes its object about 1.9 s after it appears.
/// </summary>
public class Turbo : MonoBehaviour {

    private float elapsed = 0.1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        elapsed += Time.deltaTime;

        if (elapsed > 2)
        {
            Destroy(this.gameObject);
        }
	}
}
