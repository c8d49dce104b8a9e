/*
 * Horizontal alignment choices: none, left, center, or right.
 */
namespace Gamelogic.Grids2
{
	public enum HorizontalAlignment
	{
		None,
		Left,
		Center,
		Right
	}
}
