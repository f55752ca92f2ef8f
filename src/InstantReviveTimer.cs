using UnityEngine;

public class InstantReviveTimer : MonoBehaviour {
    // Seconds until the next instant revive; the start value is set in the inspector.
    public float timeLeft;

	// Update is called once per frame
	void Update () {
        // The countdown rests at exactly 1, which InstanReviveTextInfo reads as ready.
        if (timeLeft > 1f)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 1f)
            {
                timeLeft = 1f;
            }
        }
	}
}
