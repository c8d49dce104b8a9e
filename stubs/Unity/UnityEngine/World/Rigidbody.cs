// Stand-in for UnityEngine.Rigidbody: a body that moves by its velocity in the physics step
// (accelerations and velocity changes, no gravity, no bouncing; contacts are reported by Physics).
namespace UnityEngine
{
    public enum ForceMode { Acceleration, VelocityChange }

    public class Rigidbody : Component
    {
        internal Vector3 acceleration;   // gathered from Acceleration, applied at the next step

        public Vector3 velocity { get; set; } = Vector3.zero;

        /// <summary>Acceleration acts over the next step; VelocityChange at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Acceleration) acceleration += force;
            else velocity += force;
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
