using Gamelogic.Extensions.Algorithms;
using UnityEngine;

namespace Gamelogic.Grids2
{
	/**
	 * Interface for point partition.
	 * 
	 * This is useful for space decomposition, as in a quad-tree or Binary Space
	 * partition tree.
	 */
	public interface IPointPartition2
	{
		/// <summary>
		/// Takes a Vector2 position rather than a grid point.
		/// </summary>
		int GetPartition(Vector2 point);
	}
}
