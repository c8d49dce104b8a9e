/*
 * Events that trigger state changes: seeing, reaching or losing the player, or running out of
 * health.
 */
using UnityEngine;

public enum Transition{
	SawPlayer,ReachPlayer,LostPlayer,NoHealth,
}
