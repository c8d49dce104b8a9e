/*
 * Contract for example objects that can be restored through Reset.
 */
namespace Gamelogic.Grids.Examples
{
	public interface IResetable
	{
		void Reset();
	}
}
