// Stand-in for the Unity engine, not the engine itself: the frame loop that the host drives, and
// scene loading, which the host answers by building the scene that was asked for.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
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
            var fresh = new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>()).FindAll(b => !b.started);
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
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
                if (!touching.Contains((a, b)))
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a != null && b != null)
                {
                    a.gameObject.SendMessage("OnTriggerExit", b);
                    b.gameObject.SendMessage("OnTriggerExit", a);
                }
            touching = now;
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
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: builds the scene of the given name once a script has loaded it.</summary>
        public static System.Action<string> loader;
        internal static string pending;

        /// <summary>The scene is replaced at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
