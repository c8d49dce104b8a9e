/*
 * Serializable selector among three grid kinds, Grid1 through Grid3.
 */
using System;

namespace Gamelogic.Grids2
{
	[Serializable]
	public enum GridType
	{
		Grid1,
		Grid2,
		Grid3
	}
}
