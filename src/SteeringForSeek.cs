/*
 * Steers straight toward the target at maxSpeed and returns the change needed from the current
 * velocity.
 */
using UnityEngine;

public class SteeringForSeek : Steering {

	public GameObject target;
	
	Vector3 desiredVelocity;
	
	Vehicle m_vehicle;
	
	float maxSpeed;
	
	bool isPlanar;
	
	void  Start() 
	{
		m_vehicle = GetComponent<Vehicle>();
		
		maxSpeed = m_vehicle.maxSpeed;
		
		isPlanar = m_vehicle.isPlanar;
	}
	
	public override Vector3 Force()
	{
		desiredVelocity = (target.transform.position - this.transform.position).normalized * maxSpeed;
		
		// The vertical part is cleared after normalising, so a target above or below gives a
		// horizontal speed below maxSpeed.
		if(isPlanar)
			desiredVelocity.y = 0f;
		
		return desiredVelocity - m_vehicle.velocity;
	}
}
