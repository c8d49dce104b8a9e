using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	    A point which represents a point of two voronoi regions. 
	    
	    
	    @gamelogic Grids
	*/
	[Version(1, 1, 0)]
	public interface IEdge<TPoint>
	{
		/// <summary>
		/// Returns an enumerable; copy it before counting or reusing it.
		/// </summary>
		IEnumerable<TPoint> GetEdgeFaces();
	}
}
