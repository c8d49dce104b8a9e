using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Interface for wrappers of points. A wrapper is a point that maps a point outside the
		grid to one inside.
		
		@gamelogic Grids
	*/
	[Version(1, 7, 0)]
	public interface IPointWrapper<TPoint> where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// The result must lie inside the grid, whatever point is passed in.
		/// </summary>
		TPoint Wrap(TPoint point);
	}
}
