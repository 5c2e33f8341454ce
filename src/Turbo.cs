using UnityEngine;

/// <summary>
/// Removes its object about 1.9 s after it appears.
/// </summary>
public class Turbo : MonoBehaviour {

    private float initScale = 0.1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        initScale += Time.deltaTime;

        if (initScale > 2)
        {
            Destroy(this.gameObject);
        }
	}
}
