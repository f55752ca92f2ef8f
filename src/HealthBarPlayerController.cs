/*
 * Moves the player's UI health Image fill toward health over starting health, and empties it at
 * once when health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarPlayerController : MonoBehaviour {

    CarAttribute ca;
    Image healthbar;

    float playerFullHealth;

    public float lerpSpeed;


	// Use this for initialization
	void Start () {
		ca = GameObject.FindGameObjectWithTag("car").GetComponent<CarAttribute>();
        playerFullHealth = ca.health;
        healthbar = GetComponent<Image>();
        
	}
	
	// Update is called once per frame
	void Update () {
        ScaleHealthbar();
	}

    void ScaleHealthbar()
    {
        if (ca.health > 0f)
        {
            if(ca.health / playerFullHealth != healthbar.fillAmount)
            {
                // Each frame Lerp closes a fraction of the gap: with lerpSpeed 5 at 60 fps, that
                // is about 8% of the remaining difference.
                healthbar.fillAmount = Mathf.Lerp(healthbar.fillAmount, ca.health / playerFullHealth, lerpSpeed * Time.deltaTime);
            }
            
        }
        else
        {
            healthbar.fillAmount = 0f;
        }
    }
}
