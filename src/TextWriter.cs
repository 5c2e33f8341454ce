/*
 * Types Message into this object's Text one character at a time once isComponentActive is set,
 * then shows the tap-to-continue object after a 1.2 second pause. ShowFullText skips to the end,
 * and Reset restores the start state so the writer can run again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextWriter : MonoBehaviour {

	Text textComponent;
	public string Message;

	int pos;

	public GameObject tapToContinue;
    public bool isTextReady;
    public bool isComponentActive = false;
	public bool showTap = true;

	float secDelay = 1f;
	float tapDelay = 1.2f;

	// Use this for initialization
	void Start () {
		textComponent = GetComponent<Text> ();
		textComponent.text = string.Empty;
    }

    public void ShowFullText()
    {
        // Setting pos to the length makes Update treat typing as done and move on to the tap
        // countdown.
        pos = Message.Length;
        textComponent.text = Message;
        isTextReady = true;
    }

	// Update is called once per frame
	void Update () {

        if (isComponentActive)
        {
            secDelay -= Time.deltaTime;
            if (pos < Message.Length)
            {
                if (secDelay < 0)
                {
                    secDelay = .03f;
                    textComponent.text += Message.Substring(pos, 1);
                    pos++;

                    if (pos == Message.Length)
                    {
                        isTextReady = true;
                    }
                }
            }
            else
            {
                // Once the countdown drops below zero it is pinned at 0, which fails both this
                // test and the positive test below, so the prompt is activated only once.
                if (tapDelay < 0)
                {
                    tapDelay = 0;
                    if (showTap == true)
                    {
                        tapToContinue.SetActive(true);
                    }
                }
                else
                {
                    if (tapDelay > 0)
                    {
                        tapDelay -= Time.deltaTime;
                        if (tapDelay == 0)
                        {
                            tapDelay--;
                        }
                    }
                }
            }
        }
		
	}

    public void Reset()
    {
        showTap = true;

        pos = 0;
        isComponentActive = false;

        textComponent.text = string.Empty;

        secDelay = 1f;
        tapDelay = 1.2f;

        tapToContinue.SetActive(false);

        isTextReady = false;
    }

}
