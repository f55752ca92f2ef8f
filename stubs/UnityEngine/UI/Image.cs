// Stand-in for the engine's UI Image: how much of it is filled; nothing is drawn.
namespace UnityEngine.UI {
public class Image : Behaviour {
    public float fillAmount = 1f;
}
}
