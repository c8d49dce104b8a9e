/*
 * Grids implementing this can enumerate their vertices, typed by the TVertexPoint parameter.
 */
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
    /*
        
	    @gamelogic Grids
    */
	[Version(1, 1, 0)]
	public interface ISupportsVertices<TVertexPoint>
	{
		IEnumerable<TVertexPoint> GetVertices();
	}
}
