using System;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	    Implemented by classes that are maps of (grid) points to 3D vectors.
	    
	    @gamelogic Grids
	*/
	[Version(1, 0, 0)]
	public interface IMap3D<TPoint> where TPoint : IGridPoint<TPoint>
	{
		/**
			Gets the coordinate of a point, at the highest dimension.
		*/
		UnityEngine.Vector3 this[TPoint point] { get; }

		/**
			Converts a point in the 3D coordinate space to the point in the grid space. Depending on the
			spacing, the result can be rounded.
		*/
		TPoint this[UnityEngine.Vector3 point] { get; }
	
		/// <summary>
		/// Gives the 2D map over the same TPoint, for callers that need no depth coordinate.
		/// </summary>
		IMap<TPoint> To2D();
	}
}
