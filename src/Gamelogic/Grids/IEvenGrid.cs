using System.Collections.Generic;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	    A grid modeled as a 2D vector space.
	
	    TPoint is the vector point itselft, TBasePoint is used by the neighbor functions. 
	    
	    @gamelogic Grids
	*/
	[Version(1, 0, 0)]
	public interface IEvenGrid<TCell, TPoint, TBasePoint> :
		IVectorGrid<TCell, TPoint, TBasePoint>
		where TPoint : ISplicedVectorPoint<TPoint, TBasePoint>, IGridPoint<TPoint>
		where TBasePoint : IVectorPoint<TBasePoint>, IGridPoint<TBasePoint>
	{
		/**
			Principle neighbors directions are these directions are the are the directions that are not 
			at even vertices.
			 
			Rect grids have four principle neighbor directions, and hex grids have six, 
			which is the same as the total number for these grids.
		*/
		IEnumerable<TPoint> GetPrincipleNeighborDirections();
	}
}
