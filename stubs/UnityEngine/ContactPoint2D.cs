// Stand-in for the engine's ContactPoint2D: where two colliders met.
namespace UnityEngine {
public struct ContactPoint2D {
    public Vector2 point;
    public Collider2D collider;   // the other side's
}
}
