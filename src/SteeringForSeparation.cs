/*
 * Pushes away from each Radar neighbour with a strength that falls off with distance, and sums the
 * pushes.
 */
using UnityEngine;

public class SteeringForSeparation : Steering {

	public float comfortDistance = 1;
	
	public float multiplierInsideComfortDistance = 2f;
	
	void Start() {
		
	}
	
	public override Vector3 Force()
	{
		Vector3 force = Vector3.zero;
		foreach(GameObject neighbor in GetComponent<Radar>().neighbors)
		{
			if(neighbor == null || neighbor == this.gameObject)
				continue;
			
			Vector3 toAgent = transform.position - neighbor.transform.position;
			float length = toAgent.magnitude;
			
			// Each neighbour adds a unit vector divided by its distance; one 0.5 units away adds a
			// push of size 2.
			force += toAgent.normalized / length;
				
			// The multiplier scales the whole sum so far, including pushes from earlier
			// neighbours.
			if(length < comfortDistance)
				force *= multiplierInsideComfortDistance;
		}
		
		return force;
	}
}
