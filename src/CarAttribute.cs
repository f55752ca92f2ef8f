/*
 * Holds a car's combat values: Awake records starting health and child 0's sprite color, and each
 * frame attackDealt becomes ten times current speed, so 9 units/s gives 90.
 */
using UnityEngine;

public class CarAttribute : MonoBehaviour {
    public float attackDealt;
    public float health;
    public float fullHealth;
    public Color healthBarColor;
    public int instanRevive;

    private Rigidbody2D rb;
    public bool canNitro=true;


    //---------------Life Cycle-------------------------
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        healthBarColor = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
        fullHealth = health;
    }


    void Update()
    {
        attackDealt = rb.velocity.magnitude * 10f;

        // Only the object named car_player reloads its revive count from PlayerPrefs, every frame.
        if(gameObject.name == "car_player")
            instanRevive = PlayerPrefs.GetInt("PlayerInstanRevive");
    }
}
