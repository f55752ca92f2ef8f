// Stand-in for the engine's UI Text: its text; nothing is drawn.
namespace UnityEngine.UI {
public class Text : Behaviour {
    public string text;
}
}
