/*
 * Path modifier contract: an ordering key, plus pre-processing and applying to a Path.
 */
namespace Pathfinding
{
	public interface IPathModifier
	{
		int Order { get; }

		void Apply(Path p);
		void PreProcess(Path p);
	}
}
