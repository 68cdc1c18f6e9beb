// Stand-in for the Unity engine's physics, kept plain: bodies move by their velocity and gravity,
// colliders are boxes along the world axes, and each frame's contacts send the trigger and
// collision callbacks. No rotation is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    // A box centred on its object.
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public ContactPoint[] contacts { get; internal set; }
    }

    internal static class Physics
    {
        // The pairs that touched on the last frame: (a body's collider, the other collider).
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step(float deltaTime)
        {
            List<GameObject> active = Host.Active().ToList();
            List<Rigidbody> bodies = active.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null).ToList();
            foreach (Rigidbody body in bodies)
            {
                if (body.useGravity)
                    body.velocity.y -= 9.81f * deltaTime;
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }
            List<Collider> colliders = active.Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                Collider a = bodies[i].GetComponent<Collider>();
                if (a == null || !a.enabled) continue;
                foreach (Collider b in colliders)
                {
                    Rigidbody other = b.GetComponent<Rigidbody>();
                    if (b == a || Root(a) == Root(b) || (other != null && bodies.IndexOf(other) < i)) continue;
                    Contact(bodies[i], a, other, b, now);
                }
            }
            // Only collision exits are sent; Unity also sends OnTriggerExit, and OnTriggerStay
            // each frame.
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger).ToList())
                if (Host.objects.Contains(a.gameObject) && Host.objects.Contains(b.gameObject))
                {
                    Host.Send(a.gameObject, "OnCollisionExit", new Collision { gameObject = b.gameObject });
                    Host.Send(b.gameObject, "OnCollisionExit", new Collision { gameObject = a.gameObject });
                }
            touching = now;
        }

        static void Contact(Rigidbody body, Collider a, Rigidbody other, Collider b, HashSet<(Collider, Collider)> now)
        {
            Vector3 d = a.transform.position - b.transform.position;
            float[] overlap = {
                (a.size.x + b.size.x) / 2 - Math.Abs(d.x),
                (a.size.y + b.size.y) / 2 - Math.Abs(d.y),
                (a.size.z + b.size.z) / 2 - Math.Abs(d.z) };
            if (overlap.Min() <= 0) return;
            bool entered = !touching.Contains((a, b));
            now.Add((a, b));
            if (a.isTrigger || b.isTrigger)
            {
                if (entered)
                {
                    Host.Send(a.gameObject, "OnTriggerEnter", b);
                    Host.Send(b.gameObject, "OnTriggerEnter", a);
                }
                return;
            }
            // The normal lies on the axis of least overlap and points from b to a.
            int axis = Array.IndexOf(overlap, overlap.Min());
            float[] along = { d.x, d.y, d.z };
            Vector3 normal = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (along[axis] < 0 ? -1 : 1);
            // Mass is not read: two bodies always split the overlap equally, while in Unity the
            // heavier body moves less.
            float push = overlap[axis] * (other == null ? 1 : 0.5f);
            body.transform.position = body.transform.position + normal * push;
            body.velocity = body.velocity - normal * Vector3.Dot(body.velocity, normal);
            if (other != null)
            {
                other.transform.position = other.transform.position - normal * push;
                other.velocity = other.velocity - normal * Vector3.Dot(other.velocity, normal);
            }
            string callback = entered ? "OnCollisionEnter" : "OnCollisionStay";
            Host.Send(a.gameObject, callback, new Collision { gameObject = b.gameObject, contacts = new[] { new ContactPoint { normal = normal } } });
            Host.Send(b.gameObject, callback, new Collision { gameObject = a.gameObject, contacts = new[] { new ContactPoint { normal = normal * -1 } } });
        }

        static Transform Root(Collider c)
        {
            Transform t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }
    }
}
