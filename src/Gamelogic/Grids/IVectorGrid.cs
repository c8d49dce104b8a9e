using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	    A grid modeled as a 2D vector space.
	
	    TPoint is the vector point itselft, TBasePoint is used by the neighbor functions. 
	    
	    @gamelogic Grids
	*/
	[Version(1, 0, 0)]
	public interface IVectorGrid<TCell, TPoint, TBasePoint> :
		IGrid<TCell, TPoint>
		where TPoint : ISplicedVectorPoint<TPoint, TBasePoint>, IGridPoint<TPoint>
		where TBasePoint : IVectorPoint<TBasePoint>, IGridPoint<TBasePoint>
	{
		/// <summary>
		/// Directions depend on cellIndex, so each cell index of a spliced point can have its own
		/// set.
		/// </summary>
		IEnumerable<TPoint> GetNeighborDirections(int cellIndex);
	}

}
