// Stand-in for UnityEngine.CharacterController: an upright capsule that raycasts meet, moved by
// SimpleMove along the ground (no gravity, no sliding against other colliders).
using System;

namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center { get; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; } = 2f;

        /// <summary>Moves the transform by speed per second (y ignored) over this frame. The game
        /// never reads Unity's grounded answer, so none is given.</summary>
        public void SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
        }

        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
            float h = Math.Max(height * Math.Abs(s.y), 2f * r);
            Vector3 c = transform.TransformPoint(center);
            Vector3 up = transform.up * (h / 2f - r);
            return Shape.Capsule(c - up, c + up, r);
        }
    }
}
