// Stand-in for the engine's WaitForSeconds: a coroutine's wait in game time.
namespace UnityEngine {
public class WaitForSeconds {
    internal float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
}
