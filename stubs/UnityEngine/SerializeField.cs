// Stand-in for the engine's SerializeField: marks a private field that the inspector sets.
namespace UnityEngine {
[System.AttributeUsage(System.AttributeTargets.Field)]
public class SerializeField : System.Attribute {
}
}
