/*
 * Read-only token exposing state data; covariant, so tokens of derived data convert.
 */
namespace Gamelogic.Extensions
{
	public interface IStateToken<out TStateData>
	{
		TStateData State {get;}
	}
}
