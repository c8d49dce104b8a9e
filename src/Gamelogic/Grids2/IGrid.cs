using System.Collections.Generic;

namespace Gamelogic.Grids2
{
	public interface IGrid<TPoint> : IExplicitShape<TPoint>
	{
		/**
		 * Reate a datstructure with the same points as this,
		 * but with a different cell type.
		 *
		 * The new grid should be an independent datastructure,
		 * and updating this grid should not update the new grid.
		 * The cells of the new grid are all initialized to null.
		 */
		IGrid<TPoint, TNewCell> CloneStructure<TNewCell>();
	}

	/**
		Defives from IGrid<TPoint>, by adding an object per point points.

		
		@gamelogic Grids
	*/
	public interface IGrid<TPoint, TCell> : IGrid<TPoint>, IEnumerable<PointCellPair<TPoint, TCell>>
	{
		/// <summary>
		/// Parameter order is point then cell, the reverse of the older Grids IGrid&lt;TCell,
		/// TPoint&gt;.
		/// </summary>
		TCell this[TPoint point] { get; set; }

		IEnumerable<TCell> Cells { get; }
	}
}
