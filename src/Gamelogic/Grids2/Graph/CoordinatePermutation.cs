/*
 * Lists all six orderings of the three coordinates X, Y and Z.
 */
namespace Gamelogic.Grids2.Graph
{
	public enum CoordinatePermutation
	{
		XYZ,
		XZY,
		YXZ,
		YZX,
		ZXY,
		ZYX
	}
}
