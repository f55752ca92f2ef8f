/*
 * Turns a held touch or click into player steering by screen half, sets it to zero on release, and
 * on Escape pauses time and opens the quit window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputControl : MonoBehaviour {

    CarSteering cs;

    public GameObject quitWindow;

	// Use this for initialization
	void Start () {
        cs = GameObject.Find("car_player").GetComponent<CarSteering>();
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButton(0) && Input.mousePosition.x <= Screen.width / 2)  
        {
            // Lerp clamps its factor at 1, so when a frame takes 0.02 s or longer this gives the
            // full -1. Shorter frames give a smaller turn.
            cs.turnValue = Mathf.Lerp(0f, -1f, 50f * Time.deltaTime);
        }
        else if(Input.GetMouseButton(0) && Input.mousePosition.x > Screen.width / 2)
        {
            cs.turnValue = Mathf.Lerp(0f, 1f , 50f * Time.deltaTime);
        }
        else
        {
            cs.turnValue = 0f;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0f;
            quitWindow.SetActive(true);
        }

	}

    void NitroButton()
    {
        cs.nitro = 3f;
    }
}
