// Stand-in for the engine's Screen: the start sets the device's width.
namespace UnityEngine {
public static class Screen {
    public static int width;
}
}
