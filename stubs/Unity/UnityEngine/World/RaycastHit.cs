// Stand-in for UnityEngine.RaycastHit and Collision: what a raycast hit and what a contact met.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>Sent with OnCollisionEnter: the other collider.</summary>
    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }

        internal Collision(Collider other)
        {
            collider = other;
        }
    }
}
