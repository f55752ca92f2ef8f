using UnityEngine;

public class PlayerRewardProgression : MonoBehaviour {
    // CarController counts each wreck once, and GameController counts each wave begun.
    public int wreckedCar;
    public int survivedWave;
}
