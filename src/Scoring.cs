using UnityEngine;
using UnityEngine.UI;

public class Scoring : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can add to it; Awake resets it to zero for each scene load.
	/// </summary>
	public static int score = 0;
	Text text;

    void Awake () {
        score = 0;
        text = GetComponent<Text>();
		
	}

	// Use this for initialization
	void Start () {
		
 	}
	
 	// Update is called once per frame
	void Update () {
		text.text = "Score: " + score;
	}
}
