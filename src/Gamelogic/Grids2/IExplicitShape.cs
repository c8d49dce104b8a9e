using System.Collections.Generic;

namespace Gamelogic.Grids2
{
	/**
	 * Interface for explicit shapes, i.e. sets of points that can be enumerated.
	 * 
	 * Provides a method for getting the bounding box of the shape. The bounding box is
	 * represented to the caller in grid points, but internally, it is most likely represented
	 * in another coordinate system, as points in the Clipper library for instance.
	 */
	public interface IExplicitShape<TPoint> : IImplicitShape<TPoint>
	{
		/// <summary>
		/// Points should yield exactly those points for which Contains returns true.
		/// </summary>
		IEnumerable <TPoint> Points { get; }

		AbstractBounds<TPoint> Bounds { get; }
	}
}
