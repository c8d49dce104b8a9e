using Gamelogic.Extensions.Internal;

namespace Gamelogic.Extensions.Algorithms
{
	/**
		Generic Generator
		@gamelogic Core
	*/
	[Version(2, 0, 0)]
	public interface IGenerator<out TResult> : IGenerator
	{
		/// <summary>
		/// Hides the untyped Current so generic callers get the item without a cast.
		/// </summary>
		new TResult Current { get; }

		/// <summary>
		/// Typed counterpart of CloneAndRestart.
		/// </summary>
		new IGenerator<TResult> CloneAndRestart();
	}

	/**
		IGenerator Interface
		
		@gamelogic Core
	*/
	[Version(2, 0, 0)]
	public interface IGenerator
	{
		object Current { get; }

		/**
			Because the generator is lazy, we need to move the Generator foward to compute the 
			first item. MoveNext will do this for us.
		*/
		void MoveNext();

		IGenerator CloneAndRestart();
	}
}
