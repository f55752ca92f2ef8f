using UnityEngine;

public class GameIdentifier : MonoBehaviour {
    int firstRun;
	
    void Awake()
    {
        firstRun = PlayerPrefs.GetInt("FirstRunValue");
        // An unset key reads as 0, so any value other than 1 is treated as a fresh install.
        if (firstRun != 1)  //just installed
        {
            PlayerPrefs.SetInt("FirstRunValue", 1);
            firstRun = PlayerPrefs.GetInt("FirstRunValue");

            // A fresh install starts with 2 instant revives.
            PlayerPrefs.SetInt("PlayerInstanRevive", 2);
            PlayerPrefs.SetInt("CanRecordTime", 1);  //to avoid overwrite existing bestTime
            PlayerPrefs.Save();
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
