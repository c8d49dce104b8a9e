// Stand-in for Gamelogic Grids 2 (Gamelogic.Grids2): the types the interfaces in src/Gamelogic name; compile-only, nothing runs them.
namespace Gamelogic.Grids2
{
	public abstract class AbstractBounds<TPoint>
	{
	}

	public class PointCellPair<TPoint, TCell>
	{
	}
}
