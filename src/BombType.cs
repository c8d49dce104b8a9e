/*
 * Lists a bomb's kind: none, or one of four directions.
 */
using UnityEngine;

public enum BombType{
	None,Up,Right,Down,Left
}
