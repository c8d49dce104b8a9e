// Stand-in for UnityEngine.Collider, BoxCollider and SphereCollider: shapes that raycasts and
// rigidbodies meet (no triggers, no layers).
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        bool enabledFlag = true;

        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }

        /// <summary>The collider's shape in world space, from its transform as it is now.</summary>
        internal abstract Shape WorldShape();

        internal static float MaxAbs(Vector3 v) { return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z))); }
    }

    /// <summary>A box of size around center, in the transform's local space (rotated and scaled with it).</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        internal override Shape WorldShape()
        {
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f;
            return Shape.Box(transform.TransformPoint(center), transform.rotation, half);
        }
    }

    /// <summary>A sphere at center (local); its radius grows with the largest axis of the scale.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center { get; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        internal override Shape WorldShape()
        {
            Vector3 c = transform.TransformPoint(center);
            return Shape.Capsule(c, c, radius * MaxAbs(transform.lossyScale));
        }
    }
}
