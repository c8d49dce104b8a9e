/*
 * Maps a grid point to a 2D position through a read-only indexer keyed by grid points.
 */
using System;
using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Version(1, 8, 0)]
	public interface IGridToWorldMap<TPoint> 
		where TPoint : IGridPoint<TPoint>
	{
		Vector2 this[TPoint point] { get; } 
	}
}
