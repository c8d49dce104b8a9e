/*
 * Terminal state that only sets the Dead ID; Reason requests no transition and Act does nothing.
 */
using UnityEngine;

public class DeadState : FSMState
{
    public DeadState()
    {
        stateID = FSMStateID.Dead;
    }

    public override void Reason(Transform player, Transform npc)
    {
    }

    public override void Act(Transform player, Transform npc)
    {
    }
}
