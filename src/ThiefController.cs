/*
 * Drives an AI car along a chain of node objects. Each frame it drops coins and fuel on timers,
 * turns its target heading toward the current node and lets the movement heading catch up. It then
 * moves a CharacterController along that heading, falling and tumbling when off the ground.
 * Trigger hits on flag objects advance the node, stopping at the last one or looping back to the
 * first.
 */
using UnityEngine;

public class ThiefController : MonoBehaviour {

    public float speedAccel = 0.1f;
    public float speedMax = 7f;
    
    public float steeringMax = 4f;
    public float steeringAcel = 12f;
    float speed;
    private float steering;
    float gravity = 8f;

    public GameObject CoinPrefab;

    Vector3 moveDirection = Vector3.zero;

    public GameObject[] Nodes;
    private int currentNode;

    /// <summary>
    /// ang is the heading the steering acts on, and auxAng is the heading used for movement and
    /// facing; both are yaw in degrees.
    /// </summary>
    float ang;
    float auxAng;

    float driftDelay = 10f;

    bool isFalling = false;

    CharacterController controller;

	// Use this for initialization
	void Start () {
        ang = auxAng = this.transform.eulerAngles.y;
        controller = GetComponent<CharacterController>();
	}

    float contTurnLeft, contTurnRight;
    bool turnLeft = false; bool turnRight = false;
    bool driftLeft = false; bool driftRight = false;

    float delayAction = 1.5f;
    bool readyForAction = false;

    float coinDelay;
    public float coinDelayMax = 1f;
    public float coinMax = 10;

    public bool isLoop = false;

    void OnTriggerEnter(Collider collider)
    {
        if (isLoop == false)
        {
            // Outside loop mode any flag touched counts and is switched off, and the node index
            // stops at the last node.
            if (collider.gameObject.tag == "ThiefFlag")
            {
                collider.gameObject.SetActive(false);
                currentNode++;
                if (currentNode > Nodes.Length - 1)
                {
                    currentNode = Nodes.Length - 1;
                }
            }
        }
        else
        {
            // In loop mode only the flag named for the current node counts, and flags stay active
            // so each lap hits them again; the index wraps to 0 after the last node.
            if (collider.gameObject.tag == "ThiefFlag" && collider.gameObject.name == "Node" + currentNode)
            {
                currentNode++;
                if (currentNode > Nodes.Length - 1)
                {
                    currentNode = 0;
                }
            }
        }
    }
    public bool isDropFuel = false;
    public GameObject FuelGO;
    public float fuelTimeMax = 5f;
    public float fuelTime = 5f;
    void Update()
    {
        float DX = 0;
        float DZ = 0;
        float angulo = 0;

        if (GameVar.isPaused == false)
        {
            if (readyForAction == true)
            {
                coinDelay -= Time.deltaTime;
                // coinDelay starts at 0, so the first coin drops on the first ready frame and
                // later ones every coinDelayMax seconds, at the thief's x and z and height 0.5.
                if (coinDelay <= 0)
                {
                    if (coinMax > 0)
                    {
                        coinMax--;
                        Instantiate(CoinPrefab, new Vector3(this.transform.position.x, 0.5f, this.transform.position.z), Quaternion.identity);
                    }
                    coinDelay = coinDelayMax;
                }

                if (isDropFuel == true)
                {
                    fuelTime -= Time.deltaTime;
                    // fuelTime starts at fuelTimeMax, so the first fuel pickup appears only after
                    // a full interval.
                    if (fuelTime <= 0)
                    {
                        Instantiate(FuelGO, new Vector3(this.transform.position.x, -0.03107929f, this.transform.position.z), Quaternion.identity);
                        fuelTime = fuelTimeMax;
                    }
                }

                DZ = Nodes[currentNode].transform.position.z - this.transform.position.z;
                DX = Nodes[currentNode].transform.position.x - this.transform.position.x;

                // Atan2(DX, DZ) measures from +Z toward +X, the same direction Unity's yaw grows,
                // so angulo is the floored heading in degrees to the node; for a node straight
                // along +X it is 90.
                angulo = Mathf.Floor(Mathf.Atan2(DX, DZ) / (Mathf.PI / 180));
                // A is a copy of ang wrapped once into 0–360 so the comparisons below work; ang
                // itself is not wrapped here.
                float A = ang;
                if (A > 360) { A -= 360; }
                if (A < 0) { A += 360; }
                if (angulo < 0) { angulo += 360; }

                // These two quadrant cases handle targets across the 0/360 seam. With A at 30 and
                // angulo at 300, the short way is 90 degrees toward smaller yaw, so the car turns
                // left.
                if (A >= 0 && A <= 90)
                {
                    if (angulo >= 270 && angulo <= 360)
                    {
                        turnLeft = true;
                        turnRight = false;
                    }
                    else
                    {
                        if (A > angulo)
                        {
                            turnLeft = true;
                            turnRight = false;
                        }
                        else
                        {
                            turnRight = true;
                            turnLeft = false;
                        }
                    }
                }
                else if (A >= 270 && A <= 360)
                {
                    if (angulo >= 0 && angulo <= 90)
                    {
                        turnRight = true;
                        turnLeft = false;
                    }
                    else
                    {
                        if (A > angulo)
                        {
                            turnLeft = true;
                            turnRight = false;
                        }
                        else
                        {
                            turnRight = true;
                            turnLeft = false;
                        }
                    }
                }
                else
                {
                    // Away from the seam, a gap of at most 180 picks the direct side. With A at
                    // 100 and angulo at 250 the car turns right, while with A at 100 and angulo at
                    // 300 (a gap of 200) it turns left.
                    if (angulo >= A)
                    {
                        if (Mathf.Abs(A - angulo) <= 180)
                        {
                            turnRight = true;
                            turnLeft = false;
                        }
                        else
                        {
                            turnLeft = true;
                            turnRight = false;
                        }
                    }
                    else
                    {
                        if (Mathf.Abs(A - angulo) <= 180)
                        {
                            turnRight = false;
                            turnLeft = true;
                        }
                        else
                        {
                            turnLeft = false;
                            turnRight = true;
                        }
                    }
                }

                if (Mathf.Floor(A) == Mathf.Floor(angulo))
                {
                    turnLeft = false;
                    turnRight = false;
                }

                // Within 5 degrees the heading is set straight to the target and no turn is
                // requested.
                if (Mathf.Abs(A - angulo) < 5)
                {
                    ang = angulo;
                    turnLeft = false;
                    turnRight = false;
                }

                // Speed grows by speedAccel per frame, not per second, and never while falling;
                // with 0.1 and 7 it takes 70 frames to reach full speed.
                if (speed < speedMax)
                {
                    if (isFalling == false)
                    {
                        speed += speedAccel;
                        if (speed > speedMax)
                        {
                            speed = speedMax;
                        }
                    }
                }

                if (speed > speedMax)
                {
                    speed = speedMax;
                }

                if (turnRight)
                {
                    // Reversing direction first zeroes steering, so the new turn starts from rest.
                    if (steering < 0)
                    {
                        steering = 0;
                    }
                    contTurnLeft = 0;
                    contTurnRight += Time.deltaTime;

                    // Steering grows at steeringAcel per second up to steeringMax; at 60 frames
                    // per second the defaults give 0.2 a frame, capped at 4.
                    steering += steeringAcel * Time.deltaTime;
                    if (steering > steeringMax)
                    {
                        steering = steeringMax;
                    }
                }

                if (turnLeft)
                {
                    if (steering > 0)
                    {
                        steering = 0;
                    }
                    contTurnRight = 0;
                    contTurnLeft += Time.deltaTime;

                    steering -= steeringAcel * Time.deltaTime;
                    if (steering < -steeringMax)
                    {
                        steering = -steeringMax;
                    }
                }

                if (turnLeft == false && turnRight == false)
                {
                    contTurnRight = 0;
                    contTurnLeft = 0;
                    steering *= 0.93f;
                }

            }

            // The same seam-aware comparison, now between ang and auxAng, picks which way auxAng
            // moves to catch up; it runs even before readyForAction.
            if (ang >= 0 && ang <= 90)
            {
                if (auxAng >= 270 && auxAng <= 360)
                {
                    driftRight = true;
                    driftLeft = false;
                }
                else
                {
                    if (ang > auxAng)
                    {
                        driftLeft = true;
                        driftRight = false;
                    }
                    else
                    {
                        driftRight = true;
                        driftLeft = false;
                    }
                }
            }
            else if (ang >= 270 && ang <= 360)
            {
                if (auxAng >= 0 && auxAng <= 90)
                {
                    driftLeft = true;
                    driftRight = false;
                }
                else
                {
                    if (ang > auxAng)
                    {
                        driftLeft = true;
                        driftRight = false;
                    }
                    else
                    {
                        driftRight = true;
                        driftLeft = false;
                    }
                }
            }
            else
            {
                if (auxAng >= ang)
                {
                    if (Mathf.Abs(ang - auxAng) <= 180)
                    {
                        driftRight = true;
                        driftLeft = false;
                    }
                    else
                    {
                        driftLeft = true;
                        driftRight = false;
                    }
                }
                else
                {
                    if (Mathf.Abs(ang - auxAng) <= 180)
                    {
                        driftRight = false;
                        driftLeft = true;
                    }
                    else
                    {
                        driftLeft = false;
                        driftRight = true;
                    }
                }
            }

            // Each frame auxAng moves by steeringMax × speedMax / (driftDelay / 10), which is 28
            // degrees with the defaults, and the clamp stops it at ang. Across the 0/360 seam the
            // step overshoots, so auxAng lands on ang directly, as with ang 10 and auxAng 350.
            if (driftLeft)
            {
                auxAng -= steeringMax * speedMax / (driftDelay / 10);
                if (auxAng < ang)
                {
                    auxAng = ang;
                }
            }

            if (driftRight)
            {
                auxAng += steeringMax * speedMax / (driftDelay / 10);
                if (auxAng > ang)
                {
                    auxAng = ang;
                }
            }

            driftLeft = driftRight = false;

            // Movement follows auxAng, not ang: yaw 0 moves along +Z and yaw 90 along +X, at the
            // current speed.
            float vX = Mathf.Sin(auxAng * Mathf.PI / 180) * speed;
            float vZ = Mathf.Cos(auxAng * Mathf.PI / 180) * speed;

            moveDirection = new Vector3(vX, moveDirection.y, vZ);

            // Steering loses 10 percent each frame before it is added to ang, so ang turns by the
            // reduced value.
            steering -= steering * 0.1f;

            ang += steering;

            if (controller.isGrounded)
            {
                this.transform.eulerAngles = new Vector3(0, auxAng, 0);
            }
            else
            {
                // In the air, gravity builds up in the vertical part of moveDirection, which
                // carries over between frames because the new vector above keeps moveDirection.y.
                moveDirection.y -= gravity * Time.deltaTime;

                if (isFalling == false)
                {
                    // Below y -3 the car counts as falling, which stops further acceleration;
                    // speed still decays by 3 percent a frame, and the car pitches 180 degrees per
                    // second.
                    if (this.transform.position.y < -3)
                    {
                        isFalling = true;
                    }
                }
                speed *= 0.97f;
                this.transform.Rotate(new Vector3(180 * Time.deltaTime, 0, 0));

                if (this.transform.position.y < -18)
                {
                    this.gameObject.SetActive(false);
                }
            }
            controller.Move(moveDirection * Time.deltaTime);

            // Outside loop mode, node seeking and drops begin 1.5 seconds after start; in loop
            // mode they wait for GameVar.canGO, which ReadyGOGO.StartGame sets.
            if (isLoop == false)
            {
                if (delayAction > 0)
                {
                    delayAction -= Time.deltaTime;
                }
                else
                {
                    readyForAction = true;
                }
            }
            else
            {
                if ((readyForAction == false) && (GameVar.canGO == true))
                {
                    readyForAction = true;
                }
            }
        }
    }
}
