/*
 * Projectile: Go applies an instant forward velocity change of 10, each physics step then adds
 * beamVelocity as acceleration, and it is destroyed on its first collision or LifeTime seconds
 * after Start.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float LifeTime = 3f;
    
    public int damage = 50;

    public float beamVelocity = 100;

    public void Go()
    {
        GetComponent<Rigidbody>().AddForce(transform.forward * 10, ForceMode.VelocityChange);
    }

    void FixedUpdate()
    {
        GetComponent<Rigidbody>().AddForce(transform.forward * beamVelocity, ForceMode.Acceleration);
    }

    void Start()
    {
        Destroy(gameObject, LifeTime);
    }

    void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);

    }
}
