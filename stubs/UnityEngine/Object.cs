using UnityEngine.SceneManagement;

// Stand-in for the engine's Object: the base of all that a scene holds, with Instantiate and Destroy.
namespace UnityEngine {
public class Object {
    public string name;

    // A copy of the object and its children in the scene, components copied field by field.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = Copy(original, null);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    // The object leaves the scene, with its children, at the end of the frame.
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject)
            SceneManager.destroyed.Add(gameObject);
    }

    static GameObject Copy(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
        copy.transform.position = original.transform.position;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.localScale = original.transform.localScale;
        copy.transform.parent = parent;
        foreach (Component component in original.components)
        {
            if (component is Transform)
                continue;
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        for (int i = 0; i < original.transform.childCount; i++)
            Copy(original.transform.GetChild(i).gameObject, copy.transform);
        return copy;
    }
}
}
