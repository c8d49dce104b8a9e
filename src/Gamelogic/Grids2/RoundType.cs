/*
 * Rounding schemes: point, rect, hex, block, or hex block.
 */
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids2
{
	public enum RoundType
	{
		Point,
		Rect,
		Hex,
		Block,
		[Version(2, 2, 0)]HexBlock,
	}
}
