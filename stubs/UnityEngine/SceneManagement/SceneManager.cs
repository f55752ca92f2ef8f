/*
 * Holds the scene as one list, and RunFrame plays a frame: Awake and Start for new scripts,
 * FixedUpdate and physics, Update, due coroutines, and removal of destroyed objects.
 */
using System.Collections.Generic;
using System.Linq;

// Stand-in for the engine's scene and main loop: the objects of the scene, and one frame of play.
namespace UnityEngine.SceneManagement {
public static class SceneManager {
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<Coroutine> coroutines = new List<Coroutine>();
    internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
    static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    // An empty scene at a new start of the game: time, input and the service are new, and the prefs are read again.
    public static void NewScene()
    {
        objects.Clear();
        coroutines.Clear();
        destroyed.Clear();
        awoken.Clear();
        started.Clear();
        touching.Clear();
        Time.time = 0f;
        Time.timeScale = 1f;
        Input.mouseHeld = false;
        Input.keyDown = KeyCode.None;
        Social.Active = null;
        PlayerPrefs.Reload();
    }

    // One frame of 0.02 s of game time, in the engine's order.
    public static void RunFrame()
    {
        // Each frame is a fixed 0.02 s scaled by timeScale, unlike the engine, where deltaTime
        // follows the real frame time.
        Time.deltaTime = 0.02f * Time.timeScale;
        Time.time += Time.deltaTime;
        // Awake waits for the next frame here, while the engine calls it as the object is created.
        foreach (MonoBehaviour behaviour in Behaviours())
            if (awoken.Add(behaviour))
                behaviour.Call("Awake");
        foreach (MonoBehaviour behaviour in Behaviours())
            if (behaviour.enabled && started.Add(behaviour))
                behaviour.Call("Start");
        if (Time.timeScale != 0f)
        {
            // FixedUpdate runs once a frame here, while the engine runs it on its own fixed step,
            // zero or more times a frame.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.enabled && started.Contains(behaviour))
                    behaviour.Call("FixedUpdate");
            PhysicsStep();
        }
        foreach (MonoBehaviour behaviour in Behaviours())
            if (behaviour.enabled && started.Contains(behaviour))
                behaviour.Call("Update");
        foreach (Coroutine coroutine in coroutines.ToArray())
            if (Time.time >= coroutine.resumeAt && !coroutine.Step())
                coroutines.Remove(coroutine);
        foreach (GameObject gameObject in destroyed)
        {
            gameObject.transform.parent = null;
            Remove(gameObject);
        }
        destroyed.Clear();
        coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
        Input.keyDown = KeyCode.None;
    }

    static List<MonoBehaviour> Behaviours() =>
        objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    // Takes the object and its children out of the scene.
    public static void Remove(GameObject gameObject)
    {
        objects.Remove(gameObject);
        for (int i = 0; i < gameObject.transform.childCount; i++)
            Remove(gameObject.transform.GetChild(i).gameObject);
    }

    // Moves the bodies, then tells both sides of each pair of colliders that has just begun to overlap.
    static void PhysicsStep()
    {
        List<Collider2D> colliders = new List<Collider2D>();
        foreach (GameObject gameObject in objects.Where(g => g.activeInHierarchy).ToList())
        {
            gameObject.GetComponent<Rigidbody2D>()?.Step(Time.deltaTime);
            Collider2D collider = gameObject.GetComponent<Collider2D>();
            if (collider != null)
                colliders.Add(collider);
        }
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                Vector2 between = b.transform.position - a.transform.position;
                if (between.magnitude >= a.radius + b.radius || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null))
                    continue;
                now.Add((a, b));
                if (touching.Contains((a, b)))
                    continue;
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    continue;
                }
                Vector2 point = (Vector2)a.transform.position + between * (a.radius / (a.radius + b.radius));
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, contacts = new[] { new ContactPoint2D { point = point, collider = b } } });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, contacts = new[] { new ContactPoint2D { point = point, collider = a } } });
            }
        touching = now;
    }
}
}
