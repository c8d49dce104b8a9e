/*
 * Chases the target by aiming at its predicted position, and returns the velocity change toward
 * it.
 */
using UnityEngine;

public class SteeringForPursuit : Steering {

	public GameObject target;
	
	Vector3 desiredVelocity;
	
	Vehicle m_vehicle;
	
	float maxSpeed;
	
	void Start() 
	{
		m_vehicle = GetComponent<Vehicle>();
		
		maxSpeed = m_vehicle.maxSpeed;
	}
	
	public override Vector3 Force()
	{
		Vector3 toTarget = target.transform.position - transform.position;

		float dotWithTarget = Vector3.Dot(transform.forward,target.transform.forward);

		// If the target is ahead and faces almost the opposite way (forward dot below -0.95,
		// within about 18 degrees of head-on), prediction is skipped and the agent heads at the
		// target's current position.
		if(Vector3.Dot(toTarget,transform.forward) > 0 && dotWithTarget < -0.95f)
		{
			desiredVelocity = (target.transform.position - transform.position).normalized * maxSpeed;
			return desiredVelocity - m_vehicle.velocity;
		}

		float targetSpeed = target.GetComponent<Vehicle>().velocity.magnitude;

		// For example, 12 units apart with maxSpeed 4 and target speed 2 gives 2 seconds of
		// look-ahead along the target's velocity.
		float lookAheadTime = toTarget.magnitude / (maxSpeed + targetSpeed );
		
		desiredVelocity = (target.transform.position + target.GetComponent<Vehicle>().velocity * lookAheadTime - transform.position).normalized * maxSpeed;
		
		return (desiredVelocity - m_vehicle.velocity);
	}
}
