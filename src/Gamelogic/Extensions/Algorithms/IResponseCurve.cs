namespace Gamelogic.Extensions.Algorithms
{
	/**
	 * Response curve that can be sampled.
	 *
	 * @gamelogic Extensions
	 */
	public interface IResponseCurve<T>
	{
		/// <summary>
		/// Samples the curve through either Evaluate or the indexer, both taking a float.
		/// </summary>
		T Evaluate(float input);

		T this[float input]
		{
			get;
		}
	}
}
