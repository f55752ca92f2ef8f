/*
 * Detaches a bar from its car in Start, so it no longer turns with the car, then places it 2 units
 * above the car each frame. Objects not tagged healthbar also sit 1 unit further along z.
 */
using UnityEngine;

public class HealthBarFollowCar : MonoBehaviour {

    GameObject carTarget;

	// Use this for initialization
	void Start () {
        if (transform.parent != null)
        {
            carTarget = transform.parent.gameObject;
            transform.parent = null;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (gameObject.tag == "healthbar")
        {
            transform.position = new Vector3(carTarget.transform.position.x, carTarget.transform.position.y + 2f, carTarget.transform.position.z);
        }
        else
        {
            transform.position = new Vector3(carTarget.transform.position.x, carTarget.transform.position.y + 2f, carTarget.transform.position.z + 1f);
        }
	}
}
