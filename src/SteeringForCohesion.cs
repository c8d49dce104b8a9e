/*
 * Steers toward the average position of the Radar's neighbours at maxSpeed, returning the change
 * needed from the current velocity.
 */
using UnityEngine;

public class SteeringForCohesion : Steering {
	
	Vector3 desiredVelocity;
	
	Vehicle m_vehicle;
	
	float maxSpeed;
	
	void Start() 
	{
		m_vehicle = GetComponent<Vehicle>();
		
		// maxSpeed is read once here, so later changes to the Vehicle are not seen.
		maxSpeed = m_vehicle.maxSpeed;
	}
	
	public override Vector3 Force()
	{
		Vector3 force = Vector3.zero;
		Vector3 centerOfMass = Vector3.zero;
		int total = 0;
		foreach(GameObject neighbor in this.GetComponent<Radar>().neighbors)
		{
			if(neighbor == null || neighbor == this.gameObject)
				continue;
			
			centerOfMass += neighbor.transform.position;
			total++;
		}
		
		// With no neighbours other than itself, the force stays zero and the division is skipped.
		if(total > 0)
		{
			centerOfMass /= total;
			desiredVelocity = (centerOfMass - this.transform.position).normalized * maxSpeed;
			
			force = desiredVelocity - m_vehicle.velocity;
		}
		
		return force;
	}
}
