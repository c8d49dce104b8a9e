/*
 * A vertex that can list the faces around it as points.
 */
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Version(1, 1, 0)]
	public interface IVertex<TPoint>
	{
		IEnumerable<TPoint> GetVertexFaces();
	}
}
