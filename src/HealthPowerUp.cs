/*
 * Heals the player named car_player when any car-tagged collider enters this trigger, capping
 * health at the full value CarAttribute recorded, then removes the pickup. For example, 900 of
 * 1000 plus 200 gives 1000.
 */
using UnityEngine;

public class HealthPowerUp : MonoBehaviour {

    CarAttribute ca;
    float fullHealth;

    public float healthAddPoint;

	// Use this for initialization
	void Start () {
		ca = GameObject.Find("car_player").GetComponent<CarAttribute>();

        fullHealth = ca.fullHealth;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "car")
        {
            if(ca.health + healthAddPoint <= fullHealth)
            {
                ca.health += healthAddPoint;
                Destroy(gameObject);
            }
            else  //if beyond full health
            {
                ca.health = fullHealth;
                Destroy(gameObject);
            }
        }
    }
}
