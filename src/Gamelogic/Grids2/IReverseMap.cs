using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids2
{
	/**
	 * Interface for classes that can map reverseds from TOutput to TInput.
	 */
	public interface IReverseMap<out TInput, in TOutput>
	{
		/// <summary>
		/// Variance mirrors IForwardMap, so one class can implement both directions.
		/// </summary>
		TInput Reverse(TOutput output);
	}
}
