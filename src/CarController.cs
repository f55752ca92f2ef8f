/*
 * Applies collision damage and handles a car's death. When it touches another car or car_enemy
 * object, that car's attackDealt is taken from this car's health and added to the red channel of
 * its health-bar tint, and enemies only take hits above 80. Each contact point on the other
 * collider spawns the three destroyedObs prefabs, and a strong player hit also spawns a damage
 * popup. Once health is zero, Update turns off steering, removes the tag and disables this
 * component, so the death branch stops running.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
    CarAttribute ca;
    PlayerRewardProgression playerReward;

    private float fullHealth;
    private float healthBarColorScale;

    bool countWreck = true;

    public GameObject[] destroyedObs;

    public GameObject damageText;
    public AudioClip crashSound;

	// Use this for initialization
	void Start () {
        ca = GetComponent<CarAttribute>();
        playerReward = GameObject.Find("CurrentLevelProgression").GetComponent<PlayerRewardProgression>();

        fullHealth = ca.health;
        // This is the divisor for the red tint. With 1000 health the scale is about 3.92, so a
        // 100-point hit adds 100/392, about 0.26, to red.
        healthBarColorScale = fullHealth / 255f;
	}
	
	// Update is called once per frame
	void Update () {
        if (ca.health <= 0f)
        {
            if (gameObject.name == "car_player")
            {
                GetComponent<CarSteering>().enabled = false;
                gameObject.tag = "Untagged";
                GetComponent<CarController>().enabled = false;
            }
            else
            {
                // countWreck keeps one car from adding to wreckedCar more than once.
                if (countWreck)
                {
                    playerReward.wreckedCar++;
                    countWreck = false;
                }

                GetComponent<CarSteeringAI>().enabled = false;
                gameObject.tag = "Untagged";
                GetComponent<CarController>().enabled = false;

                // Children 1 to 4 are the trail and drift-dust particle objects that CarSteeringAI
                // reads, hidden once the car is wrecked.
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(false);
                transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(4).gameObject.SetActive(false);
                GetComponent<AudioSource>().volume = 0.1f;
            }
        }
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "car" || col.gameObject.tag == "car_enemy")
        {
           
            Color currentColor = ca.healthBarColor;
            CarAttribute ca2 = col.gameObject.GetComponent<CarAttribute>();

            // An enemy ignores hits of 80 or less, which means other cars moving at 8 units/s or
            // slower.
            if (this.gameObject.tag == "car_enemy")
            {
                if (ca2.attackDealt > 80f)
                {
                    ca.health -= ca2.attackDealt;
                    ca.healthBarColor = new Color(currentColor.r + ca2.attackDealt / (healthBarColorScale * 100), currentColor.g, currentColor.b);
                }
            }
            else if (gameObject.name == "car_player")
            {
                // The player takes every hit whatever its size. The crash sound depends on the
                // player's own speed, not on the other car's.
                ca.health -= ca2.attackDealt;
                ca.healthBarColor = new Color(currentColor.r + ca2.attackDealt / (healthBarColorScale * 100), currentColor.g, currentColor.b);

                if(ca.attackDealt > 80f)
                {
                    transform.GetChild(8).GetComponent<AudioSource>().clip = crashSound;

                    transform.GetChild(8).GetComponent<AudioSource>().Play();
                }
            }
        }
            
        // count limits the damage popup to the first matching contact of this collision, while
        // debris spawns at every matching contact.
        int count = 0;
        foreach (ContactPoint2D cp in col.contacts)
        {
            if (cp.collider == col.gameObject.GetComponent<Collider2D>())
            {         
                Instantiate(destroyedObs[0], cp.point, Quaternion.identity);
                Instantiate(destroyedObs[1], cp.point, Quaternion.identity);
                Instantiate(destroyedObs[2], cp.point, Quaternion.identity);
                
                // The popup needs the car-tagged player to hit an enemy at 9 units/s or more. The
                // int cast truncates, so 93.7 is shown as 93.
                if (gameObject.tag == "car" && col.gameObject.tag == "car_enemy" && ca.attackDealt >= 90f && count == 0)
                {
                    damageText.GetComponent<TextMesh>().text = ((int)ca.attackDealt).ToString() + "\n Damage Dealt";
                    // The spawned text is pushed upward; DamageText removes it after it falls below -50.
                    GameObject text = Instantiate(damageText, cp.point, Quaternion.identity);
                    text.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 100f);
                    count = 1;
                }
            }
        }
    }
}
