using UnityEngine;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/**
	 * Extends ICell with the Color property.
	 * 
	 * Cells that implement this interface will have its color updated when the grid is updated, if
	 * the grid has useColors = true.
	 * 
	 * This interface works by default with cells that extend MeshMono. It should be implemented by
	 * hand for cells which aren't MeshMono derived.
	 *
	 * @gamelogic Grids
	 */
	[Version(1,8,0)]
	public interface IColorableCell : ICell
	{
		/// <summary>
		/// Both accessors are required; a read-only color cannot satisfy this interface.
		/// </summary>
		Color Color { get; set; }
	}
}
