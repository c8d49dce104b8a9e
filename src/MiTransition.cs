/*
 * Transitions driven by the target: motionless, moving left, or moving right.
 */
using UnityEngine;

public enum MiTransition
{
	TargetMotionless,
	TargetMoveLeft,
	TargetMoveRight,
}
