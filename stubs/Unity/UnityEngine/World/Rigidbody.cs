// Stand-in for UnityEngine.Rigidbody: a body that moves by its velocity in the physics step
// (forces and velocity changes, no gravity, no bouncing; contacts are reported by Physics).
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        internal Vector3 acceleration;   // gathered from Force/Acceleration, applied at the next step

        public Vector3 velocity { get; set; } = Vector3.zero;
        public float mass { get; } = 1f;

        /// <summary>Force and Acceleration act over the next step; Impulse and VelocityChange at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: acceleration += force / mass; break;
                case ForceMode.Acceleration: acceleration += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        /// <summary>Applies the gathered acceleration over dt and moves; returns the displacement.</summary>
        internal Vector3 Integrate(float dt)
        {
            velocity += acceleration * dt;
            acceleration = Vector3.zero;
            Vector3 d = velocity * dt;
            transform.position += d;
            return d;
        }
    }
}
