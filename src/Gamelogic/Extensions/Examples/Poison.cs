/*
 * Enumerates six plant poisons for the extensions example code.
 */
namespace Gamelogic.Extensions.Examples
{
	public enum Poison
	{
		WaterHemlock, 
		DeadlyNightShade,
		WhiteSnakeRoot,
		CastorBean,
		RosaryPea,
		Oleander
	}
}
