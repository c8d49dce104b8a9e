using UnityEngine;

/// <summary>
/// Moves by the weighted sum of its enabled Steering components each frame: the force changes the
/// velocity by force * deltaTime, and the velocity is capped at maxSpeed (with isPlanar it stays
/// in the XZ plane). It faces its velocity while moving.
/// </summary>
public class Vehicle : MonoBehaviour {

	public float maxSpeed = 10;

	public Vector3 velocity;

	public bool isPlanar = true;

	Steering[] steerings;

	void Start()
	{
		steerings = GetComponents<Steering>();
	}

	void Update()
	{
		Vector3 steeringForce = Vector3.zero;
		foreach(Steering s in steerings)
		{
			// A disabled behaviour never ran its Start, so it is left out.
			if(s.enabled)
				steeringForce += s.Force() * s.weight;
		}

		velocity = Vector3.ClampMagnitude(velocity + steeringForce * Time.deltaTime, maxSpeed);

		if(isPlanar)
			velocity.y = 0;

		transform.position += velocity * Time.deltaTime;

		if(velocity.sqrMagnitude > 0.00001f)
			transform.rotation = Quaternion.LookRotation(velocity);
	}
}
