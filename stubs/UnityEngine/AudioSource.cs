// Stand-in for the engine's AudioSource: its state; nothing is heard.
namespace UnityEngine {
public class AudioSource : Behaviour {
    public AudioClip clip;
    public float volume = 1f;
    public float pitch = 1f;
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
}
}
