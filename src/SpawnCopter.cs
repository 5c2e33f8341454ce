/*
 * Activates the five helicopters in Copters one by one during the first minute of play, at seconds
 * 6, 15, 25, 40 and 50, while GameVar.gameStatus is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnCopter : MonoBehaviour {

    public GameObject[] Copters;

    public SpawnCopter() { 
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GameVar.gameStatus == string.Empty && GameVar.minutes == 0)
        {
            // Each check holds for the whole matching second, so SetActive(true) repeats over
            // several frames; Copters needs at least five entries.
            if(GameVar.secs == 6)
            {
                Copters[0].SetActive(true);
            }
            if (GameVar.secs == 15)
            {
                Copters[1].SetActive(true);
            }
            if (GameVar.secs == 25)
            {
                Copters[2].SetActive(true);
            }
            if (GameVar.secs == 40)
            {
                Copters[3].SetActive(true);
            }
            if (GameVar.secs == 50)
            {
                Copters[4].SetActive(true);
            }
        }
	}
}
