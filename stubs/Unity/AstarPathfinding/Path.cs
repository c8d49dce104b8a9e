// Stand-in for A* Pathfinding (Path, GraphNode, GraphHitInfo, Util.GraphTransform): the types the game names, declared as far as it uses them.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public class Path
	{
		// The way points in world space, start first.
		public List<Vector3> vectorPath;
		public bool error;
	}

	public abstract class GraphNode
	{
	}

	public struct GraphHitInfo
	{
	}
}

namespace Pathfinding.Util
{
	public class GraphTransform
	{
	}
}
