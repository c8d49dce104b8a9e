using UnityEngine;

/// <summary>
/// The manager is looked up in Awake so that subclass Start methods can register with it.
/// </summary>
public class Sensor : MonoBehaviour {

    public enum SensorType {
        sight,
        sound,
        health,
    }
    protected TriggerSystemManager manager;
    public SensorType sensorType;


    void Awake(){
        manager = FindObjectOfType(typeof(TriggerSystemManager)) as TriggerSystemManager;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    //触发函数，用于传递信息
    public virtual void Notify(AITrigger t) {

    } 
}
