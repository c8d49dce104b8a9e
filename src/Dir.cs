using UnityEngine;

//The four running directions
public enum Dir{

	/// <summary>
	/// Order differs from BombType, so values must not be cast between them.
	/// </summary>
	Up,

	Down,

	Left,

	Right
}
