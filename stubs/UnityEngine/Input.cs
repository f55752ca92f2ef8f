// Stand-in for the engine's Input: the start sets what the player holds and presses.
namespace UnityEngine {
public static class Input {
    public static bool mouseHeld;
    public static Vector3 mousePosition;
    public static KeyCode keyDown;   // the key pressed this frame

    public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}
}
