/*
 * Steers straight away from the target at maxSpeed, but only while the target is within
 * fearDistance; otherwise it returns zero.
 */
using UnityEngine;

public class SteeringForFlee : Steering {
	
	public GameObject target;
	
	public float fearDistance = 20;
	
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
		Vector3 selfPosition = transform.position;
		
		// Height is dropped for the distance check only. The flee direction below uses the full 3D
		// positions, so a target directly overhead counts as close.
		Vector3 tempSelfPos = new Vector3(selfPosition.x,0, transform.position.z);
		
		Vector3 targetPosition = target.transform.position;
		
		Vector3 tempTargetPos = new Vector3(targetPosition.x,0, target.transform.position.z);
		
		if (Vector3.Distance (tempSelfPos, tempTargetPos) > fearDistance) {
			return Vector3.zero;
		}else {
			
			desiredVelocity = (transform.position - target.transform.position).normalized * maxSpeed;
			return desiredVelocity - m_vehicle.velocity;
		}
	}
}
