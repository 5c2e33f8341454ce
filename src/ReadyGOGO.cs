/*
 * Runs the start-of-race countdown. Once another script sets isReadyAnim, it shows the game HUD,
 * and half a second later it plays the ready sound and animation. StartGOGOGO and StartGame are
 * public entry points: one plays the go cue and the other sets GameVar.canGO.
 */
using UnityEngine;

public class ReadyGOGO : MonoBehaviour
{
    public GameObject HUDGame;
    public Animator gogogoAnimator;
    public Animator readyAnimator;
    public AudioSource sfxGo;
    public AudioSource sfxReady;
    public bool isReadyAnim = false;
    bool isHUDshow;
    private float delayStart = .5f;

    // Use this for initialization
    void Start()
    {
        GameVar.PlayMusicInGame();
        // Root motion is turned off so the countdown animation cannot move this object's
        // transform.
        GetComponent<Animator>().applyRootMotion = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        if (isReadyAnim)
        { 
            if (isHUDshow == false)
            {
                isHUDshow = true;
                HUDGame.SetActive(true);
            }
            if (delayStart > 0)
            {
                // The timer counts down only while positive, so StartReady runs once.
                delayStart -= Time.deltaTime;
                if (delayStart <= 0)
                {
                    StartReady();
                }
            }
        }
    }

    public void StartReady()
    {
        GameVar.CheckSFXVol(sfxReady);
        sfxReady.Play();
        readyAnimator.SetBool("showReady", true);
    }
    public void StartGOGOGO()
    {
        GameVar.CheckSFXVol(sfxGo);
        sfxGo.Play();
        gogogoAnimator.SetBool("showGOGOGO", true);
    }

    public void StartGame()
    {
        GameVar.canGO = true;
    }
}
