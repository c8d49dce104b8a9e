/*
 * Vertical alignment choices: none, top, center, or bottom.
 */
namespace Gamelogic.Grids2
{
	public enum VerticalAlignment
	{
		None,
		Top,
		Center,
		Bottom
	}
}
