using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Interface that represents a *bounded* set of TPoints.
	
		This interface has the same semantics as ISet<TPoint> except that its Add method
		is not part of the interface, since adding may not be supported by implementing classes.
		
		@gamelogic Generic
	*/
	[Version(1, 0, 0)]
	public interface IGridSpace<TPoint> : IEnumerable<TPoint>
		where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Contains and enumeration describe one set, so they should agree on every point.
		/// </summary>
		bool Contains(TPoint point);
	}
}
