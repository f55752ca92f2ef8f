// Stand-in for the engine's Collision2D: what a script is told of a collision.
namespace UnityEngine {
public class Collision2D {
    public GameObject gameObject;   // the other side
    public ContactPoint2D[] contacts;
}
}
