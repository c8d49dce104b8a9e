using System;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Specifies which plane the Grid should work in.

		@gamelogic Grids
	 */
	[Serializable]
	public enum MapPlane
	{
		//Keep the numbers assigned
		XY = 0, 
		/// <summary>
		/// Serialized fields store the number, so renumbering would swap planes in saved data.
		/// </summary>
		XZ = 1
	}
}
