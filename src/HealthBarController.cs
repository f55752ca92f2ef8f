/*
 * Sizes and tints a car's world-space health bar from the parent's CarAttribute every frame. Width
 * is health over starting health, color is the tint CarController raises on hits, and a dead car
 * shows a thin black bar.
 */
using UnityEngine;

public class HealthBarController : MonoBehaviour {

    CarAttribute ca;

    SpriteRenderer healthbarRenderer;

    float fullHealth;

	// Use this for initialization
	void Awake () {
        ca = transform.parent.gameObject.GetComponent<CarAttribute>();
        healthbarRenderer = GetComponent<SpriteRenderer>();

        fullHealth = ca.health;
	}
	
	// Update is called once per frame
	void Update () {
        ScaleHealthbar();
        HealthbarColor();
	}

    void ScaleHealthbar()
    {
        if(ca.health > 0f)
        {
            // For example, 250 of 1000 health gives an x scale of 0.25, and y is kept as it is.
            transform.localScale = new Vector3(ca.health / fullHealth, transform.localScale.y, 1f);
        }
        else
        {
            transform.localScale = new Vector3(0.1f, transform.localScale.y, 1f);
        }
        
    }

    void HealthbarColor()
    {
        if (ca.health > 0f)
        {
            GetComponent<SpriteRenderer>().color = ca.healthBarColor;
        }
        else
        {
            healthbarRenderer.color = new Color(0f, 0f, 0f);
        }
    }
}
