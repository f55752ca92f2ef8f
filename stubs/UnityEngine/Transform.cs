using System.Collections.Generic;

// Stand-in for the engine's Transform: where an object stands, and its parent and children.
namespace UnityEngine {
public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);
    List<Transform> children = new List<Transform>();
    Transform parentTransform;

    // Setting it detaches from the old parent, so that parent's later children move down an index.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public int childCount => children.Count;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 right => rotation * Vector3.right;

    public Transform GetChild(int index) => children[index];

    public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
}
}
