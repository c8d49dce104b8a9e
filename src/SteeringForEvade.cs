/*
 * Steers away from where the target will be, predicting its position from its current velocity,
 * and returns desired minus current velocity.
 */
using UnityEngine;

public class SteeringForEvade : Steering {
	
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
		Vector3 toEvader = target.transform.position - transform.position;

		float targetSpeed = target.GetComponent<Vehicle>().velocity.magnitude;
		
		// The look-ahead grows with distance and shrinks with combined speed; for example, 10
		// units apart with maxSpeed 3 and target speed 2 gives 2 seconds.
		float lookAheadTime = toEvader.magnitude / (maxSpeed + targetSpeed );
		
		desiredVelocity = (transform.position - (target.transform.position + target.GetComponent<Vehicle>().velocity * lookAheadTime)).normalized * maxSpeed;
		
		return (desiredVelocity - m_vehicle.velocity);
	}
}
