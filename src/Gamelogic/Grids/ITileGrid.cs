using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	 * Interface for classes that are a grid and have an associated tilemap.
	 */
	public interface ITileGrid<TPoint> : IGridBuilderBase
	{
		/// <summary>
		/// Same signature as in IGLScriptableObject, so one implementation serves both interfaces.
		/// </summary>
		void __UpdatePresentation(bool forceUpdate);
	}
}
