// Stand-in for the Unity engine, not the engine itself: animation, rendering, navigation, UI and
// video components that keep their values; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        Dictionary<string, float> parameters;

        // Made on first use, so that copies of an object don't share it.
        Dictionary<string, float> Parameters => parameters ??= new Dictionary<string, float>();

        /// <summary>
        /// Unlike Unity, where a transition consumes and resets a trigger, this stub keeps it at 1.
        /// </summary>
        public void SetTrigger(string name) => Parameters[name] = 1;

        public void SetBool(string name, bool value) => Parameters[name] = value ? 1 : 0;

        public void SetFloat(string name, float value) => Parameters[name] = value;

        public void SetInteger(string name, int value) => Parameters[name] = value;

        public bool GetBool(string name) => Parameters.GetValueOrDefault(name) != 0;

        public float GetFloat(string name) => Parameters.GetValueOrDefault(name);

        public int GetInteger(string name) => (int)Parameters.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class MeshRenderer : Component
    {
        Material instance;

        public Material material => instance ??= new Material();
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination; there is no navigation mesh.</summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        internal override void Step(float deltaTime)
        {
            if (isStopped || destination is not Vector3 target)
                return;
            var way = target - transform.position;
            float reach = speed * deltaTime;
            // Unlike Unity's agent, this stub moves at full speed at once, with no acceleration,
            // and never turns the object.
            transform.position += way.magnitude <= reach ? way : way.normalized * reach;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.Video
{
    public class VideoClip
    {
        /// <summary>Seconds.</summary>
        public double length;
    }

    public class VideoPlayer : Component
    {
        public VideoClip clip;
    }
}
