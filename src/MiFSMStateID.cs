/*
 * Two cell states for a state machine: motionless or moving.
 */
using UnityEngine;

public enum MiFSMStateID
{
	CellMotionless,
	CellMove,
}
