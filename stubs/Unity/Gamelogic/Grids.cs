// Stand-in for Gamelogic Grids (Gamelogic.Grids): the types the interfaces in src/Gamelogic name; compile-only, nothing runs them.
namespace Gamelogic.Grids
{
	public interface ICell
	{
	}

	public interface IGridPoint<TPoint>
	{
	}

	public interface IVectorPoint<TPoint>
	{
	}

	public interface ISplicedVectorPoint<TPoint, TBasePoint>
	{
	}

	public interface IMap<TPoint>
	{
	}

	public interface IGridBuilderBase
	{
	}
}
