// Stand-in for Gamelogic (Extensions.Internal): the Version and Experimental attributes the interfaces carry; compile-only.
using System;

namespace Gamelogic.Extensions.Internal
{
	public class VersionAttribute : Attribute
	{
		public VersionAttribute(int major, int minor, int patch)
		{
		}
	}

	public class ExperimentalAttribute : Attribute
	{
	}
}
