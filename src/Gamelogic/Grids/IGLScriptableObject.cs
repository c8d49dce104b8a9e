using System;
using UnityEngine;
using Gamelogic.Extensions;
using Object = UnityEngine.Object;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
		Interface so that the editor can detect when an object updates itself
		in the inspector.

		@gamelogic Grids
	 */
	[Version(1, 8, 0)]
	public interface IGLScriptableObject
	{ 
		/// <summary>
		/// Same signature as in ITileGrid, so one method can satisfy both interfaces.
		/// </summary>
		void __UpdatePresentation(bool forceUpdate);
	}
}
