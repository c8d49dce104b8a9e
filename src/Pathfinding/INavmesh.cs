/*
 * Navmesh graphs report their nodes by passing each GraphNode to a callback.
 */
using System;

namespace Pathfinding
{
	public interface INavmesh
	{
		void GetNodes(Action<GraphNode> del);
	}
}
