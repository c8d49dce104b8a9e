using UnityEngine;

public class SightTrigger : AITrigger{
	// Use this for initialization
	void Start () {
        // This Start hides AITrigger.Start rather than overriding it, so the base must be called
        // explicitly.
        base.Start();
        manager.RegisterTrigger(this);
	}
	
	// Update is called once per frame
	void Update () {

	}

    public override void Try(Sensor s){
        if(IsTouchingTrigger(s)){
            s.Notify(this);
        }
    }
    protected override bool IsTouchingTrigger(Sensor sensor){
        GameObject obj = sensor.gameObject;
        if( sensor.sensorType == Sensor.SensorType.sight ){
            Vector3 targetDir = this.transform.position - obj.transform.position;
            // Flattened so the view angle is measured in the horizontal plane only.
            targetDir.y = 0;
            if ( Vector3.Angle(targetDir, obj.transform.forward) < (sensor as SightSensor).fieldOfView )
            {
                RaycastHit hit;
                //calculate the ratcast
                if ( Physics.Raycast(obj.transform.position + new Vector3(0,1,0), targetDir, out hit, (sensor as SightSensor).viewDistance) ) {
                    //check whether the object that hit is the object we want
                    if (hit.collider.gameObject == gameObject){
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public override void UpdateMe(){
        position = this.transform.position;
    }
}
