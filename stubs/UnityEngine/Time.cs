// Stand-in for the engine's Time: game time, which the frames move on.
namespace UnityEngine {
public static class Time {
    public static float time;
    public static float deltaTime;
    public static float timeScale = 1f;
}
}
