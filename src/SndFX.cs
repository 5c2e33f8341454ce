/*
 * Drives the sound and music toggle buttons. Start shows the on or off button of each pair to
 * match GameVar.SndActive and GameVar.MusicActive. The click handlers flip the flag and swap which
 * button of the pair is visible.
 */
using UnityEngine;

public class SndFX : MonoBehaviour {

	public GameObject BtSoundOn;
	public GameObject BtSoundOff;
	public GameObject BtMusicOn;
	public GameObject BtMusicOff;

    // Use this for initialization
    void Start()
    {
        if (GameVar.SndActive == false)
        {
            BtSoundOn.SetActive(false);
            BtSoundOff.SetActive(true);
        }
        else
        {
            BtSoundOn.SetActive(true);
            BtSoundOff.SetActive(false);
        }

        if (GameVar.MusicActive == false)
        {
            BtMusicOn.SetActive(false);
            BtMusicOff.SetActive(true);
        }
        else
        {
            BtMusicOn.SetActive(true);
            BtMusicOff.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ClickMusic()
    {
        if (GameVar.MusicActive == true)
        {
            BtMusicOn.SetActive(false);
            BtMusicOff.SetActive(true);
            // Music is muted through the shared musicLoop volume, 0 when off and 1 when on,
            // without stopping playback.
            GameVar.musicLoop.volume = 0;
            GameVar.MusicActive = false;
        }
        else
        {
            BtMusicOn.SetActive(true);
            BtMusicOff.SetActive(false);
            GameVar.musicLoop.volume = 1;
            GameVar.MusicActive = true;
        }
    }

    public void ClickSound()
    {
        if (GameVar.SndActive == true)
        {
            BtSoundOn.SetActive(false);
            BtSoundOff.SetActive(true);
            // Only the flag and the buttons change here; no audio source volume is touched by this
            // method.
            GameVar.SndActive = false;
        }
        else
        {
            BtSoundOn.SetActive(true);
            BtSoundOff.SetActive(false);
            GameVar.SndActive = true;
        }
    }
}
