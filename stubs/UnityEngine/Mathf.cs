// Stand-in for the engine's Mathf.
namespace UnityEngine {
public static class Mathf {
    // t is clamped to 0..1, as the engine does.
    public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
}
}
