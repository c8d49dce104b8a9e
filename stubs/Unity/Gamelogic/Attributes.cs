// Stand-in for Gamelogic (Extensions.Internal): the Version and Experimental attributes the interfaces carry; compile-only.
using System;

namespace Gamelogic.Extensions.Internal
{
	public class VersionAttribute : Attribute
	{
		public readonly int major;
		public readonly int minor;
		public readonly int patch;

		public VersionAttribute(int major, int minor, int patch)
		{
			this.major = major;
			this.minor = minor;
			this.patch = patch;
		}
	}

	public class ExperimentalAttribute : Attribute
	{
	}
}
