// Stand-in for Unity's 2D physics: bodies keep velocity, forces, gravity scale, constraints and
// flags, but nothing is simulated and positions change only where scripts set them. Contacts come
// from the host (Physics2D.Touch). Raycast tests the active colliders' boxes and circles.
// Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }

    public enum CollisionDetectionMode2D { Discrete, Continuous }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float mass = 1;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
        public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
        public CollisionDetectionMode2D collisionDetectionMode;
        public bool isKinematic;
        public bool simulated = true;

        /// <summary>Changes the velocity by F/m, times the fixed step for Force; frozen axes keep theirs.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // The velocity changes at once, and isKinematic and simulated are never checked. In
            // Unity a force waits for the next physics step and moves neither a kinematic nor an
            // unsimulated body.
            Vector2 dv = force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) == 0) linearVelocity.x += dv.x;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) == 0) linearVelocity.y += dv.y;
        }

        /// <summary>
        /// The position is ignored, so no torque results, unlike Unity, where a force applied away
        /// from the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force) { AddForce(force, mode); }
        /// <summary>
        /// Empty, since nothing sleeps in this stub, while Unity's WakeUp wakes a sleeping body.
        /// </summary>
        public void WakeUp() { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>The body on this object or the nearest one above it.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>Where along the ray, from 0 to distance, it first meets this collider; null where it misses.</summary>
        internal virtual float? Cast(Vector2 origin, Vector2 direction, float distance) { return null; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override float? Cast(Vector2 origin, Vector2 direction, float distance)
        {
            // The box stays axis-aligned about the object's position because rotation is not
            // applied, unlike Unity's box, which turns with the transform.
            Vector3 s = transform.lossyScale;
            Vector2 half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2), c = transform.position;
            float enter = 0, exit = distance;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { c.x - half.x, c.y - half.y }, hi = { c.x + half.x, c.y + half.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-8f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis]) return null;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit ? enter : (float?)null;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float? Cast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            Vector2 m = origin - (Vector2)transform.position;
            float b = m.x * direction.x + m.y * direction.y, c = m.x * m.x + m.y * m.y - r * r;
            if (c <= 0) return 0;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return null;
            float t = -b - (float)Math.Sqrt(disc);
            return t <= distance ? t : (float?)null;
        }
    }

    public class AreaEffector2D : Behaviour { }

    public class DistanceJoint2D : Behaviour
    {
        public float distance = 1;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Collider2D collider { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        /// <summary>The other body's object where it has one, else the other collider's.</summary>
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public ContactPoint2D[] contacts { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        sealed class Contact
        {
            public GameObject a, b;
            public bool stay, entered;
        }

        static readonly List<Contact> contacts = new List<Contact>();

        /// <summary>The host's contact: a and b touch in the next frame; with stay they keep touching, until a touch without stay parts them.</summary>
        public static void Touch(GameObject a, GameObject b, bool stay = false)
        {
            Contact held = contacts.Find(c => c.stay && ((c.a == a && c.b == b) || (c.a == b && c.b == a)));
            if (held != null && !stay) { held.stay = false; return; }
            contacts.Add(new Contact { a = a, b = b, stay = stay });
        }

        internal static void Reset() { contacts.Clear(); }

        /// <summary>The nearest hit of the active colliders that the layer mask allows.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (GameObject g in Engine.objects)
            foreach (Component component in g.components)
            {
                if (!(component is Collider2D c) || !c.enabled || c.destroyed || (layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
                float? t = c.Cast(origin, dir, distance);
                if (t.HasValue && t.Value < nearest)
                {
                    nearest = t.Value;
                    best = new RaycastHit2D { collider = c };
                }
            }
            return best;
        }

        internal static void DispatchContacts()
        {
            contacts.RemoveAll(c => !c.a || !c.b);
            foreach (Contact c in contacts.ToList())
            {
                // A disabled collider gets no enter or stay; a held contact ends, and a kept one enters again once it is enabled.
                bool off = Disabled(c.a) || Disabled(c.b);
                if (off && !c.entered)
                {
                    if (!c.stay) contacts.Remove(c);
                    continue;
                }
                string phase = !c.entered ? "Enter" : c.stay && !off ? "Stay" : "Exit";
                c.entered = phase != "Exit";
                if (phase == "Exit" && !c.stay) contacts.Remove(c);
                Send(c.a, c.b, phase);
                Send(c.b, c.a, phase);
            }
        }

        static bool Disabled(GameObject g)
        {
            Collider2D own = g.GetComponent<Collider2D>();
            return own != null && !own.enabled;
        }

        /// <summary>Tells self's object (and its body's object) that it touches other, as a trigger where either collider is one.</summary>
        static void Send(GameObject self, GameObject other, string phase)
        {
            if (!self || !other) return;
            Collider2D own = self.GetComponent<Collider2D>(), theirs = other.GetComponent<Collider2D>();
            // No body is needed for a contact here, whereas in Unity two colliders with no
            // Rigidbody2D between them report no contact.
            bool trigger = (own != null && own.isTrigger) || (theirs != null && theirs.isTrigger);
            var receivers = new List<GameObject> { self };
            Rigidbody2D body = own != null ? own.attachedRigidbody : self.GetComponent<Rigidbody2D>();
            if (body != null && body.gameObject != self) receivers.Add(body.gameObject);
            object arg;
            if (trigger) arg = theirs;
            else
            {
                Rigidbody2D otherBody = theirs != null ? theirs.attachedRigidbody : other.GetComponent<Rigidbody2D>();
                // The contact point is the midpoint of the two objects' positions, not a point on
                // their colliders as in Unity.
                Vector2 point = ((Vector2)self.transform.position + (Vector2)other.transform.position) / 2;
                arg = new Collision2D
                {
                    collider = theirs,
                    gameObject = otherBody != null ? otherBody.gameObject : other,
                    contacts = new[] { new ContactPoint2D { point = point, collider = theirs } },
                    relativeVelocity = (otherBody != null ? otherBody.linearVelocity : Vector2.zero) - (body != null ? body.linearVelocity : Vector2.zero),
                };
            }
            foreach (GameObject g in receivers) Engine.Send(g, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
        }
    }
}
