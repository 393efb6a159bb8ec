// Stand-in for the Unity engine, not the engine itself: time and input, set by the host each frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float time { get; internal set; }

    public static float deltaTime { get; internal set; }
}

public static class Input
{
    /// <summary>Set by the host: the axis values and the keys held in the next frame.</summary>
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetKey(KeyCode key) => keys.Contains(key);

    /// <summary>True in the first frame in which a key that was held no longer is.</summary>
    public static bool GetKeyUp(KeyCode key) => keysBefore.Contains(key) && !keys.Contains(key);
}

public enum KeyCode
{
    Space = 32,
    R = 114
}
