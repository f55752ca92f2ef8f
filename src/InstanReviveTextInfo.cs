using UnityEngine;
using UnityEngine.UI;

public class InstanReviveTextInfo : MonoBehaviour {

    Text timeInfo;
    public Text reviveCount;
    InstantReviveTimer reviveTimer;

    string s;

	// Use this for initialization
	void Start () {
        timeInfo = GetComponent<Text>();
        reviveTimer = GameObject.Find("car_player").GetComponent<InstantReviveTimer>();
	}
	
	// Update is called once per frame
	void Update () {
        s = string.Empty;
		// A timeLeft of exactly 1 marks the timer as ready, and any other value is shown as
		// minutes and seconds.
		if(reviveTimer.timeLeft != 1f)
        {
            // Whole hours are left out of the shown time, e.g. 3725 s is shown as 02 m05 s.
            int shown = (int)reviveTimer.timeLeft % 3600;
            s += (shown / 60).ToString("00") + " m";
            s += (shown % 60).ToString("00") + " s";
            timeInfo.text = s;
        }
        else if(reviveTimer.timeLeft == 1)
        {
            s = "Revive Ready!";
            timeInfo.text = s;
        }

        reviveCount.text = "Instant Revive \n" + (GameObject.Find("car_player").GetComponent<CarAttribute>().instanRevive).ToString() + " Left";
	}
}
