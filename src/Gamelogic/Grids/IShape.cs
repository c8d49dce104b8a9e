using System.Collections.Generic;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Interface for a shapes. A shape is a set of points that can be enumerated and tested for
		contained points. 
		
		@gamelogic Grids
	*/
	public interface IShape<TPoint> : IEnumerable<TPoint> 
		where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// A point is contained exactly when enumeration yields it.
		/// </summary>
		bool Contains(TPoint point);
	}
}
