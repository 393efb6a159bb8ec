// Stand-in for the Unity engine, not the engine itself: objects, components and behaviours.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    internal virtual bool IsDestroyed => destroyed;

    static bool Gone(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;

    // As in the engine, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);

    public override bool Equals(object other) => ReferenceEquals(this, other);

    public override int GetHashCode() => base.GetHashCode();

    /// <summary>Destroys the object at the end of the frame in which t seconds have passed.</summary>
    public static void Destroy(GameObject obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

    /// <summary>
    /// Copies the object with its components and their field values into the running scene;
    /// fields that refer to the original or its components refer to the copy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        copy.components.Clear();
        var copies = new Dictionary<Object, Object> { [original] = copy };
        foreach (var component in original.components)
        {
            var clone = (Component)component.MemberwiseClone();
            copies[component] = clone;
            copy.components.Add(clone);
        }
        foreach (var component in copy.components)
            for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var found))
                        field.SetValue(component, found);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>The components of type T on the active objects of the running scene.</summary>
    public static T[] FindObjectsOfType<T>() =>
        Engine.scene.FindAll(obj => obj.activeSelf).SelectMany(obj => obj.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    internal readonly List<Component> components = new List<Component>();

    /// <summary>Creates an object in the running scene, or a prefab that no scene runs.</summary>
    public GameObject(bool prefab = false)
    {
        AddComponent<Transform>();
        if (!prefab)
            Engine.scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject[] FindGameObjectsWithTag(string tag) =>
        Engine.scene.FindAll(obj => obj.activeSelf && obj.tag == tag).ToArray();

    internal void SendMessage(string message, object argument)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            behaviour.Send(message, argument);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    internal override bool IsDestroyed => gameObject.destroyed;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    /// <summary>What the engine does for the component each frame, after the Updates.</summary>
    internal virtual void Step(float deltaTime) { }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 up
    {
        get => rotation * Vector3.up;
        set => rotation = Quaternion.FromToRotation(Vector3.up, value);
    }

    public void Translate(Vector3 translation) => position += rotation * translation;
}

public class MonoBehaviour : Component
{
    internal bool started;

    /// <summary>Calls the message by name, private or not; what it throws is printed and play goes on.</summary>
    internal void Send(string message, params object[] arguments)
    {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            method?.Invoke(this, arguments);
        }
        catch (TargetInvocationException e)
        {
            System.Console.Error.WriteLine(e.InnerException);
        }
    }
}
