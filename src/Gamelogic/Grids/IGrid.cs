using System;
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Defives from IGrid<TPoint>, by adding an object per point points.

		
		@gamelogic Grids
	*/
	[Version(1, 0, 0)]
	public interface IGrid<TCell, TPoint> : IGrid<TPoint> 
		where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Typed cell access; Values below hides the untyped collection of the base interface.
		/// </summary>
		TCell this[TPoint point] { get; set; }

		new IEnumerable<TCell> Values { get; }
	}
}
