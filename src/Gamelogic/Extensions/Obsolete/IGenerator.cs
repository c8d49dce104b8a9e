using System;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Extensions.Obsolete
{
	/**
		Generator that returns its next item on each call.
	*/
	[Version(1, 2, 0), Obsolete("Use the static functions in Gamelogic.Generators.Generator instead.")]
	public interface IGenerator
	{
		/// <summary>
		/// A single call both advances the generator and returns the next item.
		/// </summary>
		object Next();
	}

	/**
		Generic Generator
		@gamelogic Extensions
	*/
	[Version(1, 2, 0), Obsolete("Use the static functions in Gamelogic.Generators.Generator instead.")]
	public interface IGenerator<out T> : IGenerator
	{
		/// <summary>
		/// Hides the untyped Next for typed callers.
		/// </summary>
		new T Next();
	}
}
