using Gamelogic.Extensions.Internal;
using UnityEngine;

namespace Gamelogic.Grids2
{
	/**
		A point as in a space partitioning algorithm such as a Binary Space Partition tree.
		
		@gamelogic Grids
	*/
	public interface IPointSet2
	{
		/// <summary>
		/// Tests continuous Vector2 positions, whereas IImplicitShape tests grid points.
		/// </summary>
		bool Contains(Vector2 point);
	}
}
