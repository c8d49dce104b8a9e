/*
 * Chooses which rectangular neighbors count: main directions, diagonals, or both.
 */
namespace Gamelogic.Grids
{
	public enum RectNeighborType
	{
		Main,
		Diagonals,
		MainAndDiagonals
	}
}
