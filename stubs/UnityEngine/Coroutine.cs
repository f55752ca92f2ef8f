using System.Collections;

// Stand-in for the engine's Coroutine: a script's routine that waits in game time between its steps.
namespace UnityEngine {
public class Coroutine {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float resumeAt;

    // Runs the routine to its next yield; false once it has ended.
    internal bool Step()
    {
        if (!routine.MoveNext())
            return false;
        resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
        return true;
    }
}
}
