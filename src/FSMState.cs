using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for the enemy states. Each state maps the transitions it answers to the state they lead
/// to; a transition it does not know leaves the enemy in this state. chaseDistance is larger than
/// attackDistance, so between the two the enemy keeps chasing.
/// </summary>
public abstract class FSMState
{
    protected Dictionary<Transition, FSMStateID> map = new Dictionary<Transition, FSMStateID>();

    public FSMStateID stateID;

    protected Transform[] waypoints;
    protected Vector3 destPos;
    protected int curPoint = -1;

    protected float curRotSpeed;
    // Per fixed step, as AstarAI's speed: SimpleMove applies the frame time itself.
    protected float curSpeed;

    protected float chaseDistance = 15.0f;
    protected float attackDistance = 8.0f;
    protected float arriveDistance = 1.5f;

    public void AddTransition(Transition trans, FSMStateID id)
    {
        map[trans] = id;
    }

    public FSMStateID GetOutputState(Transition trans)
    {
        FSMStateID id;
        if (map.TryGetValue(trans, out id))
            return id;
        return stateID;
    }

    /// <summary>
    /// Takes the next waypoint, in order and back to the first after the last, as destPos. The
    /// first call gives the first waypoint.
    /// </summary>
    protected void FindNextPoint()
    {
        curPoint = (curPoint + 1) % waypoints.Length;
        destPos = waypoints[curPoint].position;
    }

    public abstract void Reason(Transform player, Transform npc);

    public abstract void Act(Transform player, Transform npc);
}
