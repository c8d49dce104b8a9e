namespace Gamelogic.Grids2
{
	/**
		A shape is a set of points on which we can decide wether or not a point is contained within
		the shape.
		 
		@gamelogic Grids
	*/
	public interface IImplicitShape<in TPoint>
	{
		/// <summary>
		/// The in keyword makes this contravariant: a shape over a base point type can test derived
		/// points.
		/// </summary>
		bool Contains(TPoint point);
	}
}
