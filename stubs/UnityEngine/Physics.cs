// Stand-in for the Unity engine (not the engine's code): plain physics of boxes. Bodies fall and
// move by their velocity, stand on what they come down onto, and trigger overlaps send
// OnTriggerEnter, OnTriggerStay and OnTriggerExit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112 }

    public enum CollisionDetectionMode { Continuous = 1 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public CollisionDetectionMode collisionDetectionMode;
        internal Vector3 force;

        /// <summary>
        /// No mass is kept: the force is added to the velocity times the step, as Unity's default
        /// force mode would do for a mass of 1.
        /// </summary>
        public void AddForce(Vector3 force) => this.force += force;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public abstract Bounds bounds { get; }

        // The Rigidbody on this object or on the nearest parent that has one.
        internal Rigidbody body
        {
            get
            {
                for (var t = transform; t != null; t = t.parentT)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size);
                return new Bounds(transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center),
                    new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static bool overlap(Bounds a, Bounds b) =>
            Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y &&
            Math.Abs(a.center.z - b.center.z) * 2 < a.size.z + b.size.z;

        internal static void step()
        {
            float dt = Time.deltaTime;
            var cols = Engine.live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled)
                .Select(c => (c, body: c.body, box: c.bounds)).ToArray();
            foreach (var rb in Engine.live().SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * dt;
                rb.velocity += rb.force * dt;
                rb.force = Vector3.zero;
                if (rb.constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) rb.velocity.x = 0;
                if (rb.constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) rb.velocity.y = 0;
                if (rb.constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) rb.velocity.z = 0;
                float fall = rb.velocity.y * dt;
                rb.transform.position += rb.velocity * dt;
                var own = Enumerable.Range(0, cols.Length).Where(i => cols[i].body == rb).ToArray();
                foreach (int i in own) cols[i].box = cols[i].c.bounds;
                // Coming down onto the top of a solid box, the body stops and stands on it.
                if (fall < 0)
                    foreach (int i in own.Where(i => !cols[i].c.isTrigger))
                        foreach (var o in cols.Where(o => !o.c.isTrigger && o.body != rb))
                            if (overlap(cols[i].box, o.box) && cols[i].box.min.y - fall >= o.box.max.y - 0.05f)
                            {
                                rb.transform.position += new Vector3(0, o.box.max.y - cols[i].box.min.y, 0);
                                rb.velocity.y = 0;
                                foreach (int j in own) cols[j].box = cols[j].c.bounds;
                            }
            }

            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in cols.Where(a => a.body != null))
                foreach (var b in cols)
                    if ((a.c.isTrigger || b.c.isTrigger) && a.body != b.body && overlap(a.box, b.box))
                        now.Add(a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c));
            // Exits go first; a pair whose side is gone, disabled or hidden is dropped without one.
            foreach (var p in touching.Where(p => !now.Contains(p) && here(p.Item1) && here(p.Item2)).ToList())
                tell(p, "OnTriggerExit");
            foreach (var p in now)
                tell(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            touching = now;
        }

        static bool here(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        // Sent to every behaviour on each of the two objects, with the other's collider.
        static void tell((Collider a, Collider b) p, string message)
        {
            // Only enabled behaviours hear these here, though Unity also sends trigger messages to
            // disabled ones.
            foreach (var (on, other) in new[] { (p.a, p.b), (p.b, p.a) })
                if (on && on.gameObject.activeInHierarchy)
                    foreach (var mb in on.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken && m.enabled).ToArray())
                        Engine.send(mb, message, other);
        }
    }
}
