using UnityEngine;

public class DamageText : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Damage text is pushed upward and then falls under gravity; it is removed once it drops
        // below y = -50.
        if(transform.position.y < -50f)
        {
            Destroy(gameObject);
        }
	}
}
