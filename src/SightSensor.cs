/*
 * A sight sensor that registers with the trigger manager at start, marks each notifying trigger
 * with a red debug line, and draws its view cone in green.
 */
using UnityEngine;

public class SightSensor : Sensor {

    public float fieldOfView = 45.0f;
    public float viewDistance = 100.0f;
	// Use this for initialization
	void Start () {
        sensorType = SensorType.sight;
        manager.RegisterSensor(this);
	}
	
	// Update is called once per frame
	void Update () {

	}

    public override void Notify (AITrigger t) {
        Debug.DrawLine(this.transform.position, t.transform.position, Color.red);
    }

    void OnDrawGizmos()
    {
        Vector3 start = this.transform.position +this.transform.forward * viewDistance;
        // Converts degrees to radians with 3.14 for pi. The edges sit fieldOfView to each side,
        // matching the angle test in SightTrigger, and TransformPoint makes them turn with the
        // object.
        float radian = (fieldOfView * 3.14f)/180.0f;
        Vector3 left = this.transform.TransformPoint(new Vector3(viewDistance * Mathf.Sin(radian),0, viewDistance* Mathf.Cos(radian)));
        Vector3 right = this.transform.TransformPoint(new Vector3(-viewDistance * Mathf.Sin(radian),0, viewDistance* Mathf.Cos(radian)));
        Debug.DrawLine(this.transform.position + new Vector3(0,1,0), start, Color.green);
        Debug.DrawLine(this.transform.position + new Vector3(0,1,0), left, Color.green);
        Debug.DrawLine(this.transform.position + new Vector3(0,1,0), right, Color.green);

    }


}
