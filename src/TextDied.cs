/*
 * Shows a game-over line typed out one character at a time. Start picks one of several messages
 * for the reason in GameVar.loseReason, and Update appends it to textDied after a short pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDied : MonoBehaviour
{

    public Text textDied;

    int pos;
    public string Message;

    float secDelay = .7f;

    // Use this for initialization
    void Start()
    {

        // The integer Random.Range excludes its upper bound, so v is 0, 1, 2 or 3.
        int v = Random.Range(0, 4);

        // Each lose reason has its own messages, and the choice for v equal to 3 is the same line
        // for every reason.
        if (GameVar.loseReason == GameVar.LOSE_COP)
        {
            if (v == 0)
                Message = "YOU LOSE AND WE'RE SAD. BUT IT WAS COOL HOW YOU LOSE. YOU SHOULD SHARE THAT!";
            if (v == 1)
                Message = "WE TOOK A PIC JUST AFTER YOU CRASHED AND FLEW AWAY, SHARE THAT MOMENT!";
            if (v == 2)
                Message = "YOU KNOW THAT THE BEST WAY TO SHOW THAT YOU WERE CHASED BY COPS IS ON FB OR TW?";
            if (v == 3)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
            if (v == 4)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
        }
        else if (GameVar.loseReason == GameVar.LOSE_CRASH)
        {
            if (v == 0)
                Message = "THIS IS JUST SAD, YOU'VE DIED :( AT LEAST TELL THE WORLD ABOUT THAT";
            if (v == 1)
                Message = "WE TAKE A PIC JUST AFTER YOU CRASH AND FLY AWAY, SHARE THAT MOMENT!";
            if (v == 2)
                Message = "HAVE YOU CRASHED? YOUR MOM WILL BE UPSET. BE BRAVE AND TELL YOUR FAMILY!";
            if (v == 3)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
            if (v == 4)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";

        }
        else if (GameVar.loseReason == GameVar.LOSE_FALL)
        {
            if (v == 0)
                Message = "WE'RE STILL LAUGHING WATCHING YOUR EPIC FAIL.SHARE THAT MOMENT AND MAKE MORE PEOPLE LAUGH!";
            if (v == 1)
                Message = "SHOW THE WORLD HOW FUNNY YOU ARE AT FAILING... YOU HAVE NATURAL TALENT!";
            if (v == 2)
                Message = "IN 1992 FLYING ROADS WHERE CREATED JUST TO BOTHER YOU. SHARE THAT.";
            if (v == 3)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
            if (v == 4)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";

        }
        else if (GameVar.loseReason == GameVar.LOSE_FUEL)
        {
            if (v == 0)
                Message = "OUT OF FUEL? THAT'S EMBARRASSING, AT LEAST SHARE THE MOMENT WITH THE WORLD.";
            if (v == 1)
                Message = "WE HAVE A PIC OF YOU CRYING JUST AFTER YOU RAN OUT OF FUEL. WHY DON'T YOU SHARE THAT?";
            if (v == 2)
                Message = "IF YOU ARE PRETTY, SHARE THAT YOU RAN OUT OF FUEL, PERHAPS SOMEONE CAN HELP YOU (?)";
            if (v == 3)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
            if (v == 4)
                Message = "DID YOU KNOW THAT THIS GAME IS NOT ABOUT LOSING? BUT...YOU CAN SHARE YOUR SADNESS!";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The timer runs every frame, so the first character appears once the initial 0.7 seconds
        // have passed.
        secDelay -= Time.deltaTime;
        if (pos < Message.Length)
        {
            if (secDelay < 0)
            {
                // After the first character, each further one waits 0.03 seconds, and at most one
                // is added per frame. An 80-character message finishes about 0.7 + 79 × 0.03, or
                // 3.1 seconds, in at high frame rates, and later when frames are slower.
                secDelay = .03f;
                // Characters are appended to whatever text the label already holds, and pos marks
                // the next one to copy.
                textDied.text += Message.Substring(pos, 1);
                pos++;
            }
        }
    }
}
