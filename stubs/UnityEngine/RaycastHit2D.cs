// Stand-in for the engine's RaycastHit2D; the game declares one and never casts.
namespace UnityEngine {
public struct RaycastHit2D {
}
}
