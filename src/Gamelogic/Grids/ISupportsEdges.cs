/*
 * Grids implementing this can enumerate their edges as TVertexPoint values.
 */
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Version(1, 1, 0)]
	public interface ISupportsEdges<TVertexPoint>
	{
		IEnumerable<TVertexPoint> GetEdges();
	}
}
