// Stand-in for the Unity engine, not the engine itself: sphere colliders, and rigidbodies that fall
// under gravity onto a ground at y = 0.
namespace UnityEngine;

public class Collider : Component
{
    public float radius = 0.5f;
    public bool isTrigger;
}

public struct ContactPoint
{
    public Vector3 point;
}

public class Collision
{
    public ContactPoint[] contacts;
}

public enum RigidbodyConstraints
{
    None = 0,
    FreezeRotation = 112,
    FreezeAll = 126
}

public enum ForceMode
{
    Impulse = 1
}

public class Rigidbody : Component
{
    public RigidbodyConstraints constraints;
    public Vector3 velocity;

    /// <summary>An impulse on a mass of 1 adds the force to the velocity.</summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

    /// <summary>
    /// Unless frozen or at rest, falls and moves by its velocity; where it reaches the ground it
    /// stops and gets OnCollisionEnter with the point where it touched.
    /// </summary>
    internal override void Step(float deltaTime)
    {
        float radius = GetComponent<Collider>()?.radius ?? 0;
        var position = transform.position;
        if (constraints == RigidbodyConstraints.FreezeAll || position.y <= radius && velocity.y == 0)
            return;
        velocity.y -= 9.81f * deltaTime;
        position += velocity * deltaTime;
        bool landed = position.y <= radius;
        if (landed)
        {
            position.y = radius;
            velocity = Vector3.zero;
        }
        transform.position = position;
        if (landed)
        {
            var touched = new ContactPoint { point = new Vector3(position.x, 0, position.z) };
            gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { touched } });
        }
    }
}
