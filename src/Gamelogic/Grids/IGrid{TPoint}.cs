using System;
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	    Interface that represents a stored arrangement of points.
	
	    Each point can be assigned an object.
	    
	    @gamelogic Grids
	*/
	[Version(1, 8, 0)]
	public interface IGrid<TPoint> : IGridSpace<TPoint>, IEnumerable<TPoint>
		where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Cells are stored as object here, so callers of this interface must cast. The typed
		/// indexer in IGrid&lt;TCell, TPoint&gt; hides this one.
		/// </summary>
		object this[TPoint point] { get; set; }

		/**
			Returns a lazy set of all the neighbors of a point.
		*/
		IEnumerable<TPoint> GetAllNeighbors(TPoint point);

		/**
			Makes an IGrid<TPoint, TNewCell> from this one. 
			
			The TPoint semantics for the new grid is to specify the points as the same objects as the
			old one. This way the new cell can be easily downcasted to the old object to access more 
			functionality if needed.
  
			This way a factory builder returns a different grid object as the input object.
			The builder itself can be discarded after this.
			
			@return
				
			An IGrid<TNewObject, TPoint> structure whose points are the same as the source structure for
			the factory builder. All cells initialized to null.

			@pre
				sourceStructure != null
		*/

		IGrid<TNewCell, TPoint> CloneStructure<TNewCell>();

		/**
			Large sets should not be stored as a list in memory, since this will kill performance.
			We have instead a special interface to iterate through those.
		*/
		[Version(1, 1, 0)]
		IEnumerable<TPoint> GetLargeSet(int n);

		/**
			Gets the storage points of the grid (valid for n = 1). 
		*/
		[Version(1, 1, 0)]
		IEnumerable<TPoint> GetStoragePoints();

		/// <summary>
		/// Non-generic enumeration of the cells. IGrid&lt;TCell, TPoint&gt; hides it with an
		/// IEnumerable&lt;TCell&gt;, so prefer that one when the cell type is known.
		/// </summary>
		new System.Collections.IEnumerable Values { get; }
	}
}
