// Stand-in for the engine's circle collider.
namespace UnityEngine {
public class Collider2D : Component {
    public float radius = 0.5f;
    public bool isTrigger;
}
}
