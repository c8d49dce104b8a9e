// Stand-in for UnityEngine.Physics: raycasts against the scene's colliders and the fixed step that
// moves rigidbodies and sends OnCollisionEnter when two colliders start to touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>Pairs (both orders) that touched at the last step.</summary>
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Physics() { Engine.Resetting += () => touching.Clear(); }

        static IEnumerable<Collider> Colliders() { return Engine.Active<Collider>().Where(c => c.enabled); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        }

        /// <summary>The nearest enabled collider of an active scene object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (ray.direction.sqrMagnitude < 0.5f) return false;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if (!c.WorldShape().Raycast(ray.origin, ray.direction, out float t) || t > best) continue;
                if (found && t == best) continue;
                best = t;
                found = true;
                hitInfo = new RaycastHit { collider = c };
            }
            return found;
        }

        /// <summary>
        /// One physics step (the core calls it after FixedUpdate): every rigidbody on an active object
        /// moves by its velocity; its colliders that met another collider on the way or touch one now
        /// make a contact, and each new contact sends OnCollisionEnter to both objects.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            var fresh = new List<(Collider, Collider)>();
            foreach (Rigidbody body in Engine.Active<Rigidbody>().ToList())
            {
                Vector3 d = body.Integrate(dt);
                foreach (Collider own in body.GetComponents<Collider>())
                {
                    if (!own.enabled) continue;
                    Shape shape = own.WorldShape();
                    foreach (Collider other in all)
                    {
                        if (other.gameObject == body.gameObject || now.Contains((own, other))) continue;
                        if (!shape.SweptOverlap(d, other.WorldShape())) continue;
                        now.Add((own, other));
                        now.Add((other, own));
                        if (!touching.Contains((own, other))) fresh.Add((own, other));
                    }
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in fresh)
            {
                Send(a, new Collision(b));
                Send(b, new Collision(a));
            }
        }

        static void Send(Collider to, Collision collision)
        {
            if (to != null && to.gameObject.activeInHierarchy)
            {
                to.gameObject.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
