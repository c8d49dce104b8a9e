/*
 * Names four state-machine states: patrolling, chasing, attacking and dead.
 */
using UnityEngine;

public enum FSMStateID
{
	Patrolling,
	Chasing,
	Attacking,
	Dead
}
