/*
 * Base MonoBehaviour for state-driven agents: Start runs Initialize once, then Update calls
 * FSMUpdate each frame and FixedUpdate calls FSMFixedUpdate each physics step, all empty until a
 * subclass overrides them.
 */
using UnityEngine;

public class FSM : MonoBehaviour
{
    protected Transform playerTransform;
    protected Vector3 destPos;
    protected GameObject[] pointList;

    protected float shootRate;
    protected float elapsedTime;

    void Start()
    {
        Initialize();
    }

    protected virtual void Initialize() { }
    protected virtual void FSMUpdate() { }
    protected virtual void FSMFixedUpdate() { }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }

    void FixedUpdate()
    {
        FSMFixedUpdate();
    }
}
