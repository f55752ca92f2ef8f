/*
 * Drives an enemy car toward the player, or toward a randomly picked start-tagged point once the
 * player's health is zero. Each physics step first applies thrust and turning from the four flags,
 * damps sideways slip, sets engine pitch and toggles wheel effects. Only then does it re-choose
 * the flags from angles between the car's axes and the direction to the target, so each decision
 * takes effect on the next step. A coroutine started in Start changes the roaming index every five
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarSteeringAI : MonoBehaviour {    //For Enemy car 2

    private float accelerationPower = 10f;
    private float steeringPower = -500f;

    private float driftSlip = 1f;
    private float driftStick = 0.9f;
    private float maxSideVelocity = 2.5f;
    private float maxWheelSlipVelocity = 8f;

    private Rigidbody2D rb;

    private ParticleSystem trailLeft;
    private ParticleSystem trailRight;
    private ParticleSystem driftDustLeft;
    private ParticleSystem driftDustRight;

    private AudioSource audioSource;    //playing engine

    public bool steerLeft;
    public bool steerRight;
    public bool accel;
    public bool deccel;

    public float maxEngineSoundPitch;

    GameObject player;

    GameObject[] roamingTarget;

    RaycastHit2D hit;

    float sideAngle = 90f;      //detect angle between gameobject and player's left-right white line
    float frontAngle = 100f;    //detect angle between gameobject and player's top
    float minSteerVelocity = 5f;

    /// <summary>
    /// This stays 0 until the coroutine's first pick, so roaming needs at least one start-tagged
    /// object.
    /// </summary>
    int roamingIndex;

    // Use this for initialization
	void Start () {
        
        rb = GetComponent<Rigidbody2D>();

        player = GameObject.Find("car_player");
        roamingTarget = GameObject.FindGameObjectsWithTag("start");

        trailLeft = transform.GetChild(1).GetComponent<ParticleSystem>();
        trailRight = transform.GetChild(2).GetComponent<ParticleSystem>();
        driftDustLeft = transform.GetChild(3).GetComponent<ParticleSystem>();
        driftDustRight = transform.GetChild(4).GetComponent<ParticleSystem>();

        audioSource = GetComponent<AudioSource>();

        StartCoroutine(RandomRoamingTarget());

        // The car moves forward before any targeting decision has run.
        accel = true;
	}
	
	// Update is called once per frame
	void Update () {
    }

    void FixedUpdate()
    {
        float driftFactor = driftSlip;

       
        if (accel)
        {
            rb.AddForce(transform.up * accelerationPower);
        }

        // Turn rate grows with speed up to 20 units/s: at 10 units/s it is half of -500, that is
        // -250, and Lerp clamps the value above 20.
        float speed = Mathf.Lerp(0f, steeringPower, rb.velocity.magnitude / 20f);

     
        if (steerRight)
        {
            rb.angularVelocity = speed;
        }
        // If both flags are set, steerLeft wins because it is applied last.
        if (steerLeft)
        {
            rb.angularVelocity = -1f * speed;
        }
        if (deccel)
        {
            rb.AddForce(-transform.up * accelerationPower);
        }


        // Above 2.5 units/s the sideways part is cut to 90% each step. Below that, driftSlip of 1
        // leaves it whole.
        if (rb.velocity.magnitude > maxSideVelocity)
        {
            driftFactor = driftStick;
        }

        // Velocity is rebuilt from its forward and sideways parts, so only the sideways part is
        // damped.
        rb.velocity = ForwardVelocity() + (SideVelocity() * driftFactor);  //change the velocity of the world butt rather than the object's velocity value

        // Pitch follows speed, so 9 units/s gives 2.5, and maxEngineSoundPitch is used here as the
        // lowest allowed pitch.
        audioSource.pitch = (rb.velocity.magnitude* 2.5f)/ 9f;
        if(audioSource.pitch < maxEngineSoundPitch)
        {
            audioSource.pitch = maxEngineSoundPitch;
        }
        

        // At exactly 8 units/s neither branch runs, and the effects keep their current state.
        if (rb.velocity.magnitude > maxWheelSlipVelocity)  //when speed is high, stop wheel trail,
        {
            trailLeft.Stop();
            trailRight.Stop();
            driftDustRight.Stop();
            driftDustLeft.Stop();
        }
        else if(rb.velocity.magnitude < maxWheelSlipVelocity)
        {
            trailLeft.Play();
            trailRight.Play();
            driftDustLeft.Play();
            driftDustRight.Play();
        }


        if (player.GetComponent<CarAttribute>().health > 0f)
        {

            // angle from down to enemy
            if (Vector3.Angle(transform.right, transform.position - player.transform.position) < sideAngle - 15f)  //if less than 90, turn left
            {
                // The vector from the player to this car is compared with the car's right axis.
                // Under 75 degrees the player lies to the left, so the car steers left, and over
                // 105 it steers right. In the 30-degree band between, the player is roughly ahead
                // or behind.
                steerLeft = true;
                steerRight = false;
            }
            else if (Vector3.Angle(transform.right, transform.position - player.transform.position) > sideAngle + 15f)  //if greater than 90, turn right
            {
                steerLeft = false;
                steerRight = true;
            }
            else if (Vector3.Angle(-transform.up, transform.position - player.transform.position) >= frontAngle)
            {
                // At 100 degrees or more from -up, the player is behind, so the car pushes
                // backward. The steering flags are left as they were, so a turn already in
                // progress goes on.
                deccel = true;
                accel = false;
            }
            else if (Vector3.Angle(transform.up, transform.position - player.transform.position) >= frontAngle) //if the angle between AI - Player < 100, keep forward
            {
                accel = true;
                deccel = false;
                steerLeft = false;
                steerRight = false;
                // Above 5 units/s the car snaps its rotation to face the target. Slower than that,
                // it sets steerLeft so the next step turns it instead.
                if (rb.velocity.magnitude > minSteerVelocity) //avoid circling around target
                {
                    // LookRotation with z as forward aims the car's up axis at the target and
                    // keeps the rotation in the 2D plane.
                    transform.rotation = Quaternion.LookRotation(Vector3.forward, player.transform.position - transform.position);
                }
                else
                {
                    steerLeft = true;
                }

            }



        }
        else
        {

            // angle from down to enemy
            if (Vector3.Angle(transform.right, transform.position - roamingTarget[roamingIndex].transform.position) < sideAngle - 15f)  //if less than 90, turn left
            {
                // This is the same decision tree as above, aimed at the current roaming point.
                steerLeft = true;
                steerRight = false;
            }
            else if (Vector3.Angle(transform.right, transform.position - roamingTarget[roamingIndex].transform.position) > sideAngle + 15f)  //if greater than 90, turn right
            {
                steerLeft = false;
                steerRight = true;
            }
            else if (Vector3.Angle(-transform.up, transform.position - roamingTarget[roamingIndex].transform.position) >= frontAngle)
            {
                deccel = true;
                accel = false;
            }
            else if (Vector3.Angle(transform.up, transform.position - roamingTarget[roamingIndex].transform.position) >= frontAngle) //if the angle between AI - Player < 100, keep forward
            {
                accel = true;
                deccel = false;
                steerLeft = false;
                steerRight = false;
                if (rb.velocity.magnitude > minSteerVelocity) //avoid circling around target
                {
                    transform.rotation = Quaternion.LookRotation(Vector3.forward, roamingTarget[roamingIndex].transform.position - transform.position);
                }
                else
                {
                    steerLeft = true;
                }

            }
        }

    }

    /// <summary>
    /// This is velocity along the car's nose. With SideVelocity along transform.right, the two
    /// parts add up to the full 2D velocity.
    /// </summary>
    Vector2 ForwardVelocity()
    {
        return transform.up * Vector2.Dot(rb.velocity, transform.up);
    }

    Vector2 SideVelocity()
    {
        return transform.right * Vector2.Dot(rb.velocity, transform.right);
    }

    /// <summary>
    /// Integer Random.Range excludes Length, so the index stays valid. The loop goes on after
    /// CarController disables this component, because disabling a component does not stop its
    /// coroutines.
    /// </summary>
    IEnumerator RandomRoamingTarget()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);
            roamingIndex = Random.Range(0, roamingTarget.Length);
            print(roamingIndex);
        }
    }

}
