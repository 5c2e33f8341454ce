/*
 * Runs an on-screen joystick. After ActivateButton, a held mouse or touch drags the knob image
 * around its start point within a radius scaled to screen width. The resulting angle, knob
 * position and strength go into static fields, and a release clears activation and recentres the
 * knob.
 */
using UnityEngine;
using UnityEngine.UI;

public class VirtualMove : MonoBehaviour
{
    public Image image;

    float iniX, iniY;

    public static float angulo;
    public static float posX;
    public static float posY;
    public static float distance;

    bool isActivated = false;

    float pp;
    float maxDist;

    public static void SetAngulo(float ang)
    {
        angulo = ang;
    }

    public static float GetAngulo()
    {
        return angulo;
    }

    public static float GetPosX()
    {
        return posX;
    }
    public static float GetPosY()
    {
        return posY;
    }
    public void ActivateButton()
    {
        isActivated = true;
    }
    // Use this for initialization
    void Start()
    {
        iniX = image.transform.position.x;
        iniY = image.transform.position.y;
        // Scales to an 800-pixel-wide reference: on a 1600-pixel screen pp is 2 and the knob can
        // travel 310 pixels.
        pp = Screen.width / 800.0f;
        maxDist = 155 * pp;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (isActivated == true)
            {
                SetController(Input.mousePosition.x, Input.mousePosition.y);
            }
        }
        else
        {
            ResetJoystick();
        }
    }

    
    void SetController(float ctrlX, float ctrlY)
    {
        float cirX, cirY;
        cirX = iniX - ctrlX;
        cirY = iniY - ctrlY;

        float dist = Mathf.Sqrt(cirX * cirX + cirY * cirY);

        if (dist > maxDist)
        {
            dist = maxDist;
        }
        // The multiply and divide by 100 cancel, leaving dist / maxDist in 0–1. Above 0.54 the
        // strength is full, and below it 0.3 is added, so a drag of half the radius gives 0.8.
        distance = (dist * 100.0f / maxDist) / 100.0f;
        if (distance > 0.54f)
        {
            distance = 1.0f;
        }
        else
        {
            distance += 0.3f;
            if (distance > 1)
            {
                distance = 1;
            }
        }
        float rad = Mathf.Atan2(cirY, cirX);
        // cirX and cirY point from the finger to the start, so the negated offset places the knob
        // toward the finger at the clamped distance.
        posX = (-dist * Mathf.Cos(rad)) + iniX;
        posY = (-dist * Mathf.Sin(rad)) + iniY;
        // Plus 90 turns the Atan2 angle so straight up reads as 0, left as 90 and down as 180.
        angulo = rad / (Mathf.PI / 180) + 90;

        image.transform.position = new Vector3(posX, posY, 0);
    }

    void ResetJoystick()
    {
        // With the flag cleared, a new press moves the knob only after ActivateButton is called
        // again.
        isActivated = false;
        
        posX = 0;
        posY = 0;
        image.transform.localPosition = new Vector3(posX, posY, 0);
    }
}
