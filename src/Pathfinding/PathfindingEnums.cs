/*
 * Option enums for the pathfinding graphs: collider shapes, debug display modes, graph update
 * threading, heuristics and heuristic optimization.
 */
namespace Pathfinding
{
	public enum ColliderType
	{
		Sphere,
		Capsule,
		Ray
	}

	public enum GraphDebugMode
	{
		Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
		Tags
	}

	public enum GraphUpdateThreading
	{
		UnityThread = 0,
		SeparateThread = 1,
		UnityInit = 2,
		UnityPost = 4,
		/// <summary>
		/// SeparateAndUnityInit is 3, the bitwise OR of SeparateThread (1) and UnityInit (2).
		/// </summary>
		SeparateAndUnityInit = 3
	}

	public enum Heuristic
	{
		Manhattan,
		DiagonalManhattan,
		Euclidean,
		None
	}

	public enum HeuristicOptimizationMode
	{
		None,
		Random,
		RandomSpreadOut,
		Custom
	}
}
