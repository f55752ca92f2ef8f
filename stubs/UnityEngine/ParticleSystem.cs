// Stand-in for the engine's ParticleSystem: whether it plays; nothing is drawn.
namespace UnityEngine {
public class ParticleSystem : Component {
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
}
}
