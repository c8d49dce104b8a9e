using System;

namespace Gamelogic.Extensions.Examples
{
	/**
		This emnumerated type is used in the SimpleState sample to represent the state flags for an individual
		monster. The monster's state is represented as bit flags in an <c>Int32</c> variable.
	*/
	[Flags]
	public enum MonsterState
	{
		/// <summary>
		/// There is no zero member, so a monster with no flags set has no named value.
		/// </summary>
		IsHungry = 1,
		IsThirsty = 2,
		IsAngry = 4,
		IsTired = 8
	}
}
