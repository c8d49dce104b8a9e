/*
 * Waypoint patrol: Act steers the NPC toward destPos and calls FindNextPoint once it is within
 * arriveDistance, and Reason switches to chasing as soon as the player comes within chaseDistance.
 */
using UnityEngine;

public class PatrolState : FSMState
{
    public PatrolState(Transform[] wp)
    {
        waypoints = wp;
        stateID = FSMStateID.Patrolling;

        curRotSpeed = 6.0f;
        curSpeed = 80.0f;
        // Called here so destPos already holds a waypoint before the first Act.
        FindNextPoint();
    }

    public override void Reason(Transform player, Transform npc)
    {
        if (Vector3.Distance(npc.position, player.position) <= chaseDistance)
        {
            Debug.Log("Switch to Chase State");
            npc.GetComponent<AIController>().SetTransition(Transition.SawPlayer);
        }
    }

    public override void Act(Transform player, Transform npc)
    {
        if ( Vector3.Distance(npc.position, destPos) <= arriveDistance )
        {
            Debug.Log("Reached to the destination point\ncalculating the next point");
            FindNextPoint();
        }

        Quaternion targetRotation = Quaternion.LookRotation(destPos - npc.position);
        npc.rotation = Quaternion.Slerp(npc.rotation, targetRotation, Time.deltaTime * curRotSpeed);

        CharacterController controller = npc.GetComponent<CharacterController>();
        // SimpleMove takes a speed in units per second, so with a 0.02 s fixed step a curSpeed of
        // 80 gives 1.6 units per second.
        controller.SimpleMove(npc.gameObject.transform.forward * Time.fixedDeltaTime * curSpeed);
    }
}
