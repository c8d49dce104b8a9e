/*
 * Serializable choice of when a grid updates: editor auto, editor manual, or game start.
 */
using System;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Serializable]
	public enum UpdateType
	{
		EditorAuto,
		EditorManual,
		GameStart
	}
}
