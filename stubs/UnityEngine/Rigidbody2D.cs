// Stand-in for the engine's Rigidbody2D: a body that the physics step moves.
namespace UnityEngine {
public class Rigidbody2D : Component {
    public float mass = 1f;
    public float drag;
    public float gravityScale = 1f;
    public Vector2 velocity;
    public float angularVelocity;   // degrees a second
    Vector2 force;

    // The force is gathered and used in the next physics step.
    public void AddForce(Vector2 force) { this.force += force; }

    internal void Step(float deltaTime)
    {
        velocity += (force / mass + new Vector2(0f, -9.81f) * gravityScale) * deltaTime;
        velocity *= 1f / (1f + deltaTime * drag);
        force = Vector2.zero;
        transform.position += (Vector3)(velocity * deltaTime);
        transform.Rotate(new Vector3(0f, 0f, angularVelocity * deltaTime));
    }
}
}
