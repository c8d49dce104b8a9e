/*
 * Pathfinding example option: orthogonal, diagonal, or both kinds of neighbor connection.
 */
namespace Gamelogic.Grids2.Examples.Algorithms.PathFinding
{
	public enum NeighborSetup
	{
		Orthogonal,
		Diagonal,
		
		OrthogonalAndDiagonal,
	}
}
