using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// neighbors holds every object with a Vehicle, this one included, whose position lies within
/// radius of this object. It is refreshed on the first frame and then every checkInterval seconds.
/// </summary>
public class Radar : MonoBehaviour {

	public float radius = 10;

	public float checkInterval = 0.3f;

	public List<GameObject> neighbors = new List<GameObject>();

	float timer;

	void Update()
	{
		timer -= Time.deltaTime;
		if(timer > 0)
			return;

		timer = checkInterval;

		neighbors.Clear();
		foreach(Vehicle v in FindObjectsOfType<Vehicle>())
		{
			if(Vector3.Distance(v.transform.position, transform.position) <= radius)
				neighbors.Add(v.gameObject);
		}
	}
}
