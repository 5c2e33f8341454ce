using UnityEngine;

/// <summary>
/// Applies the effect volume setting once at start to this object's AudioSource, if there is one.
/// </summary>
public class SoundChecker : MonoBehaviour {

    AudioSource sfx;
    // Use this for initialization
    void Start()
    {
        sfx = GetComponent<AudioSource>();
        if (sfx)
        {
            GameVar.CheckSFXVol(sfx);
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
