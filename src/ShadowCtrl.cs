/*
 * Keeps a shadow object under the player. Every frame it copies the player's x, z and rotation at
 * a fixed height of 0.02. While the player is airborne, it checks every 0.3 seconds for ground
 * below to decide whether the shadow shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShadowCtrl : MonoBehaviour {
    public GameObject player;
    public GameObject shadow;

    public int contFloor;
    private Vector3 pos;
    float controlT = 0.3f;

    // Use this for initialization
    void Start()
    {
        pos = player.transform.position;
        pos.y = 0.02f;
        this.transform.position = pos;
        this.transform.localEulerAngles = player.transform.localEulerAngles;
    }
	
	// Update is called once per frame
	void Update () {
        pos = player.transform.position;
        pos.y = 0.02f;
        this.transform.position = pos;
        this.transform.localEulerAngles = player.transform.localEulerAngles;

        // Near the ground the shadow is hidden at once, without waiting for the next timed check.
        if (player.transform.position.y < 0.1f)
        {
            shadow.SetActive(false);
        }
        else
        {
            controlT -= Time.deltaTime;
            if (controlT < 0)
            {
                // The ray starts at the shadow's own position and reaches 10 units down; a miss
                // hides the shadow.
                if(Physics.Raycast(pos, Vector3.down, 10) == true)
                {
                    shadow.SetActive(true);
                }
                else
                {
                    shadow.SetActive(false);
                }
                controlT = 0.3f;
            }
        }
    }

    void FixedUpdate()
    {
        
    }

    void OnTriggerEnter(Collider collider) {
        
    }

    void OnTriggerExit(Collider collider)
    {   
       
    }
}
