using UnityEngine;



public class AITrigger :MonoBehaviour {

    protected TriggerSystemManager manager;
    //tigger positions
    protected Vector3 position;
    //the radius of the trigger
    public int radius;
    //if need to be removed
    public bool toBeRemoved;

    void Awake(){
        // A TriggerSystemManager must already exist in the scene when this Awake runs.
        manager = FindObjectOfType(typeof(TriggerSystemManager)) as TriggerSystemManager;
    }

	// Use this for initialization
	protected void Start () {
        // Reset in Start, which subclasses must call through base.Start.
        toBeRemoved = false;
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    //子类会overwrite这个函数
    public virtual void Try(Sensor s){

    }
    //自触发，用于更新触发位置
    public virtual void UpdateMe(){

    }
    //检查sensor是否在范围内并触发
    protected virtual bool IsTouchingTrigger(Sensor sensor){
        return false;
    }
}
