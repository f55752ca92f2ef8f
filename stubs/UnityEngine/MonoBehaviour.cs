using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

// Stand-in for the engine's MonoBehaviour: a game script, reached by its messages' names.
namespace UnityEngine {
public class MonoBehaviour : Behaviour {
    // The routine runs at once up to its first yield; the frames resume it after that.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        if (coroutine.Step())
            SceneManager.coroutines.Add(coroutine);
        return coroutine;
    }

    public static void print(object message) { Debug.Log(message); }

    internal void Call(string methodName, object value = null)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null)
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}
}
