/*
 * Holds a mutable row and column pair addressing a grid position.
 */
using UnityEngine;

public class GridCoord {
	
	public int row;
	public int col;
}
