using UnityEngine;

public class CarSteering : MonoBehaviour {

    [SerializeField]
    private float accelerationPower = 5f;   //if want to change, go to inspector to change, [SerializeField] keep the variable protected
    [SerializeField]
    private float steeringPower = -500f;

    private float driftSlip = 1f;
    private float driftStick = 0.9f;
    private float maxSideVelocity = 2.5f;
    private float maxWheelSlipVelocity = 10f;

    private Rigidbody2D rb;

    private ParticleSystem trailLeft;
    private ParticleSystem trailRight;
    private ParticleSystem driftDustLeft;
    private ParticleSystem driftDustRight;

    private AudioSource audioSource;    //playing engine

    private int playAudioOnce;
    private AudioSource steeringAudio; //playing driftsound
    public AudioClip skidSound;

    public float nitro = 1f;
    public float acc = 1f;
    public float turnValue;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody2D>();

        trailLeft = transform.GetChild(1).GetComponent<ParticleSystem>();
        trailRight = transform.GetChild(2).GetComponent<ParticleSystem>();
        driftDustLeft = transform.GetChild(3).GetComponent<ParticleSystem>();
        driftDustRight = transform.GetChild(4).GetComponent<ParticleSystem>();

        audioSource = GetComponent<AudioSource>();
        steeringAudio = transform.GetChild(8).GetComponent<AudioSource>();

	}

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        float driftFactor = driftSlip;
        // Nitro and acc multiply the base thrust, so setting nitro to 3 triples it.
        rb.AddForce(transform.up * accelerationPower * nitro * acc);

        //scale turning rate based on the velocity value
        float speed = Mathf.Lerp(0f, steeringPower, rb.velocity.magnitude / 10f);
        rb.angularVelocity = turnValue * speed;

        if (rb.velocity.magnitude > maxSideVelocity)
        {
            // Above 2.5 speed only 90% of the sideways velocity is kept each step, and that loss
            // gives the grip.
            driftFactor = driftStick;
        }
       
        rb.velocity = ForwardVelocity() + (SideVelocity() * driftFactor);  //change the velocity of the world butt rather than the object's velocity value

        // The pitch reaches 1 at a speed of 7.6, and at lower speeds it is held at 1 so the engine
        // sound never drops below normal.
        audioSource.pitch = (rb.velocity.magnitude * 2.5f)/ 19f;
        if(audioSource.pitch < 1f)
        {
            audioSource.pitch = 1f;
        }

        // At exactly 10 neither branch runs, so the particles keep their last state.
        if (rb.velocity.magnitude > maxWheelSlipVelocity)  //when speed is high, stop the trail effect
        {
       
            trailLeft.Stop();
            trailRight.Stop();
            driftDustRight.Stop();
            driftDustLeft.Stop();
        }
        else if (rb.velocity.magnitude < maxWheelSlipVelocity)
        {
            trailLeft.Play();
            trailRight.Play();
            driftDustLeft.Play();
            driftDustRight.Play();

        }

    }

    Vector2 ForwardVelocity()
    {
        // This projects the velocity onto the car's facing direction.
        return transform.up * Vector2.Dot(rb.velocity, transform.up);
    }

    Vector2 SideVelocity()
    {
        // This projects the velocity onto the car's side axis, which is the part that drift
        // damping reduces.
        return transform.right * Vector2.Dot(rb.velocity, transform.right);
    }
}
