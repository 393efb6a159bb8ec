// Stand-in for the Unity engine, not the engine itself: vectors, rotations, Mathf and Random.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);

    public static Vector3 up => new Vector3(0, 1, 0);

    public float magnitude => MathF.Sqrt(Dot(this, this));

    /// <summary>
    /// Only an exact zero length gives zero here; Unity also returns zero for lengths up to 1e-5.
    /// </summary>
    public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

    /// <summary>
    /// Dot and Cross are internal here, while Unity makes them public.
    /// </summary>
    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    internal static Vector3 Cross(Vector3 a, Vector3 b) =>
        new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    /// <summary>Turns about z, then x, then y, as the engine does: Euler(90, 0, 0) turns up into +z.</summary>
    public static Quaternion Euler(Vector3 euler) =>
        Turn(euler.y, new Vector3(0, 1, 0)) * Turn(euler.x, new Vector3(1, 0, 0)) * Turn(euler.z, new Vector3(0, 0, 1));

    static Quaternion Turn(float degrees, Vector3 axis)
    {
        float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
        return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
    }

    /// <summary>The shortest turn from one direction to another (not to its opposite); to zero, none.</summary>
    internal static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        to = to.normalized;
        var axis = Vector3.Cross(from, to);
        float w = 1 + Vector3.Dot(from, to);
        float length = MathF.Sqrt(Vector3.Dot(axis, axis) + w * w);
        return new Quaternion(axis.x / length, axis.y / length, axis.z / length, w / length);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

    public static float Abs(float f) => Math.Abs(f);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>From min up to max, max left out.</summary>
    public static int Range(int min, int max) => random.Next(min, max);

    /// <summary>From min to max, both ends in.</summary>
    public static float Range(float min, float max) => min + (max - min) * random.Next(1 << 24) / ((1 << 24) - 1);

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 v;
            do
                v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
            while (v.magnitude > 1);
            return v;
        }
    }
}
