/*
 * Close-range NPC state. Each Act turns the NPC toward the player, drives it forward through its
 * CharacterController and calls ShootBullet on its AIController. Reason compares the stored target
 * distance with attackDistance and chaseDistance to move back to chasing or patrolling.
 */
using UnityEngine;

public class AttackState : FSMState
{
    public AttackState(Transform[] wp)
    {
        waypoints = wp;
        stateID = FSMStateID.Attacking;

        // Turns twice as fast as chase or patrol (12 against 6), so the NPC keeps facing a moving
        // player.
        curRotSpeed = 12.0f;
        curSpeed = 100.0f;
        FindNextPoint();
    }

    public override void Reason(Transform player, Transform npc)
    {
        // destPos holds the player position written by Act and is not read fresh here; below
        // attackDistance neither branch fires and the state stays.
        float dist = Vector3.Distance(npc.position, destPos);
        if (dist >= attackDistance && dist < chaseDistance)
        {
            Debug.Log("Switch to Chase State");
            npc.GetComponent<AIController>().SetTransition(Transition.SawPlayer);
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
        npc.rotation = Quaternion.Slerp(npc.rotation, targetRotation, Time.deltaTime * curRotSpeed);

        CharacterController controller = npc.GetComponent<CharacterController>();
        controller.SimpleMove(npc.gameObject.transform.forward * Time.fixedDeltaTime * curSpeed);

        npc.GetComponent<AIController>().ShootBullet();
    }
}
