/*
 * Experimental contract for turning grid points into mesh data: it exposes the underlying 2D map
 * and, for each point, lazily yields vertices, UVs, and triangle indices given a vertex index.
 */
using System;
using UnityEngine;
using Gamelogic.Extensions;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Version(1, 14, 0)]
	[Experimental]
	public interface IMeshMap<TPoint> where TPoint : IGridPoint<TPoint>
	{
		IMap<TPoint> Map2D { get; }

		/**
		 * Gets the points lazily as needed..
		 */
		IEnumerable<Vector3> GetVertices(TPoint point);
		IEnumerable<Vector2> GetUVs(TPoint point);

		IEnumerable<int> GetTriangles(TPoint point, int vertexIndex);
	}
}
