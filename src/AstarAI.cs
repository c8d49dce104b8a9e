/*
 * Moves a CharacterController along A* paths toward a randomly chosen child of targetTransform.
 * Start collects the children's positions and asks the Seeker for the first path. OnPathComplete
 * stores each successful path and resets the waypoint index. FixedUpdate steers toward the current
 * waypoint, advances to the next one when close enough, and asks for a new random destination once
 * the last waypoint is passed.
 */
using UnityEngine;
using Pathfinding;

public class AstarAI : MonoBehaviour {
	
	public Transform targetTransform;
	
	Seeker seeker;
	
	CharacterController controller;
	
 	public Path path;
	
	public float speed = 100;
	
	int currentWaypoint;
	
	Vector3[] endPoints;
	
	private float turnSpeed = 10f;
		
	public float nextWaypointDistance = 3;
	
	void Start () {
		seeker = GetComponent<Seeker>();
		
		controller = GetComponent<CharacterController>();
		
		seeker.pathCallback += OnPathComplete;
		
		
		// One entry per child of targetTransform, so at least one child is needed for the random
		// pick below; the integer Random.Range excludes its upper bound, so every index can be
		// chosen.
		endPoints = new Vector3[targetTransform.childCount];
		
		int i = 0;
		foreach(Transform end in targetTransform)
		{
			endPoints[i] = end.position;
			i++;
		}
		
		seeker.StartPath (transform.position, endPoints[Random.Range(0, endPoints.Length)]);
	}
	
	void FixedUpdate () {
			
		if(path == null)
			return;
		
		// The path and index stay as they are until OnPathComplete delivers a new path, so this
		// branch runs on each FixedUpdate until then.
		if(currentWaypoint >= path.vectorPath.Count)
		{
			Debug.Log("End of Path Reached");
			seeker.StartPath (transform.position, endPoints[Random.Range(0, endPoints.Length)]);	
			return;
		}
		
		Vector3 dir = (path.vectorPath[currentWaypoint] - transform.position).normalized;
		// SimpleMove takes a speed in units per second and adds gravity; for example, speed 100
		// and fixedDeltaTime 0.02 give 2 units per second.
		dir *= (speed * Time.fixedDeltaTime);
			
		controller.SimpleMove(dir);
		
			Quaternion rot = Quaternion.LookRotation(dir);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * turnSpeed);
			if(Vector3.Distance (transform.position,path.vectorPath[currentWaypoint]) < nextWaypointDistance)
			{
				currentWaypoint++;
				return;
			}
	}
	
	public void OnPathComplete (Path p) {
		Debug.Log ("Find the path "+ p.error);
		// A failed path is logged and ignored, so the agent keeps following its previous path.
		if (!p.error) {
			path = p;
			currentWaypoint = 0;
		}
	}
	
	void OnEnable () {
		// Start subscribes on the first enable; each later one takes back what OnDisable removed.
		if(seeker != null)
			seeker.pathCallback += OnPathComplete;
	}
	
	void OnDisable () {
		seeker.pathCallback -= OnPathComplete;
	}
}
