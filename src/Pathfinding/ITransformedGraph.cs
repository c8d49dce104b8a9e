/*
 * Graphs that expose a GraphTransform through a lowercase transform property.
 */
namespace Pathfinding
{
	public interface ITransformedGraph
	{
		Pathfinding.Util.GraphTransform transform { get; }
	}
}
