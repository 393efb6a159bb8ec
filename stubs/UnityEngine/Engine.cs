// Stand-in for the Unity engine, not the engine itself: the frame loop that the host drives.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    /// <summary>
    /// Runs one frame: Awake, then Start, for the behaviours that are new; Update; navigation and
    /// physics; trigger messages; due Destroys; then a scene that a script has loaded.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started).ToArray();
        foreach (var behaviour in fresh)
        {
            behaviour.started = true;
            behaviour.Send("Awake");
        }
        foreach (var behaviour in fresh)
            behaviour.Send("Start");
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            if (behaviour.started)
                behaviour.Send("Update");
        foreach (var component in Object.FindObjectsOfType<Component>())
            component.Step(deltaTime);
        Triggers();
        foreach (var (obj, due) in destroys.FindAll(d => d.due <= Time.time))
        {
            obj.destroyed = true;
            scene.Remove(obj);
        }
        destroys.RemoveAll(d => d.due <= Time.time);
        Input.keysBefore = new HashSet<KeyCode>(Input.keys);
        if (SceneManager.pending is string name)
        {
            SceneManager.pending = null;
            Clear();
            SceneManager.loader?.Invoke(name);
        }
    }

    /// <summary>Where one of two spheres is a trigger, their start and end of overlap reach both objects.</summary>
    static void Triggers()
    {
        var colliders = Object.FindObjectsOfType<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Length; i++)
            foreach (var other in colliders.Skip(i + 1))
                if ((colliders[i].isTrigger || other.isTrigger) && Vector3.Distance(colliders[i].transform.position, other.transform.position) < colliders[i].radius + other.radius)
                    now.Add((colliders[i], other));
        foreach (var (a, b) in now.Except(touching))
            Touch("OnTriggerEnter", a, b);
        foreach (var (a, b) in touching.Except(now))
            if (a != null && b != null)
                Touch("OnTriggerExit", a, b);
        touching = now;
    }

    static void Touch(string message, Collider a, Collider b)
    {
        a.gameObject.SendMessage(message, b);
        b.gameObject.SendMessage(message, a);
    }

    static void Clear()
    {
        foreach (var obj in scene)
            obj.destroyed = true;
        scene.Clear();
        destroys.Clear();
        touching.Clear();
    }

    /// <summary>For the host's tests: an empty scene at time 0 with no input and no scene to load.</summary>
    public static void Reset()
    {
        Clear();
        Time.time = 0;
        Input.axes.Clear();
        Input.keys.Clear();
        Input.keysBefore.Clear();
        SceneManager.pending = null;
    }
}
