using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids2
{
	/**
	 * Interface for classes that can map forwards from TInput to TOutput.
	 */
	public interface IForwardMap<in TInput, out TOutput>
	{
		/// <summary>
		/// Variance lets a map over a base input serve callers holding a derived input.
		/// </summary>
		TOutput Forward(TInput input);
	}
}
