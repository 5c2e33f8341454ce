/*
 * Publishes a horizontal steering value of -1, 0 or 1 in the static HORIZONTAL, from a held mouse
 * or touch by screen half or from on-screen button handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class VirtualButtons : MonoBehaviour
{

    public static int HORIZONTAL = 0;
	// Use this for initialization
	void Start () {
		
	}

    bool isLeft = false;
    bool isRight = false;
	// Update is called once per frame
	void Update () {

		// Update writes HORIZONTAL every frame, so a value set by a click handler lasts only until
		// this component's next Update.
		if (Input.GetMouseButton(0))
        {
            if (Input.mousePosition.x < Screen.width / 2)
            {
                HORIZONTAL = -1;
            }
            else
            {
                HORIZONTAL = 1;
            }
        }
        else
        {
            HORIZONTAL = 0;
        }
	}
    
    public void ClickRight()
    {
        HORIZONTAL = 1;
        if (isLeft == true)
        {
            isLeft = false;
        }
        isRight = true;
    }
    public void ClickLeft()
    {
        HORIZONTAL = -1;
        if (isRight == true)
        {
            isRight = false;
        }
        isLeft = true;
    }
    /// <summary>
    /// Releasing one button leaves the value alone while the other is still held, so the held
    /// direction wins.
    /// </summary>
    public void ClickLeftUP()
    {
        if (isRight == false)
        {
            HORIZONTAL = 0;
            isLeft = false;
        }
    }
    public void ClickRightUp()
    {
        if (isLeft == false)
        {
            HORIZONTAL = 0;
            isRight = false;
        }
    }
}
