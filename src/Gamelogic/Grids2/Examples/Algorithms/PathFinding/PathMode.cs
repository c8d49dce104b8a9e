/*
 * Serializable pathfinding example option: grid, Euclidean, or weighted path measurement.
 */
using System;

namespace Gamelogic.Grids2.Examples.Algorithms.PathFinding
{
	[Serializable]
	public enum PathMode
	{
		GridPath,
		EuclideanPath,
		WeightedPath
	}
}
