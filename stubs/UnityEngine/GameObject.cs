using System.Collections.Generic;
using UnityEngine.SceneManagement;

// Stand-in for the engine's GameObject: a named, tagged object of the scene and its components.
namespace UnityEngine {
public class GameObject : Object {
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new List<Component>();

    // A new object stands in the scene, as in the engine.
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        foreach (Component component in components)
            if (component is T found)
                return found;
        return default;
    }

    // Calls the named method, private ones too, on every script of the object.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToArray())
            if (component is MonoBehaviour behaviour)
                behaviour.Call(methodName, value);
    }

    public static GameObject Find(string name) => SceneManager.objects.Find(g => g.activeInHierarchy && g.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.Find(g => g.activeInHierarchy && g.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
}
}
