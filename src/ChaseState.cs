/*
 * Pursuit state: Reason refreshes destPos with the player's position and picks attack or patrol by
 * distance, and Act turns the NPC toward the player and moves it forward at 160, faster than
 * attack or patrol.
 */
using UnityEngine;

public class ChaseState : FSMState
{
    public ChaseState(Transform[] wp)
    {
        waypoints = wp;
        stateID = FSMStateID.Chasing;

        curRotSpeed = 6.0f;
        curSpeed = 160.0f;
        FindNextPoint();
    }

    public override void Reason(Transform player, Transform npc)
    {
        destPos = player.position;
        float dist = Vector3.Distance(npc.position, destPos);
        // Between attackDistance and chaseDistance neither branch fires, so chasing continues.
        if (dist <= attackDistance)
        {
            Debug.Log("Switch to Attack State");
            npc.GetComponent<AIController>().SetTransition(Transition.ReachPlayer);
        }
        else if (dist >= chaseDistance)
        {
            Debug.Log("Switch to Patrol State");
            npc.GetComponent<AIController>().SetTransition(Transition.LostPlayer);
        }
    }

    public override void Act(Transform player, Transform npc)
    {
        destPos = player.position;

        Quaternion targetRotation = Quaternion.LookRotation(destPos - npc.position);
        // The Slerp fraction is per frame: at 60 fps with curRotSpeed 6 it closes 0.1 of the
        // remaining angle each frame.
        npc.rotation = Quaternion.Slerp(npc.rotation, targetRotation, Time.deltaTime * curRotSpeed);

        CharacterController controller = npc.GetComponent<CharacterController>();
        controller.SimpleMove(npc.gameObject.transform.forward * Time.fixedDeltaTime * curSpeed);
    }
}
