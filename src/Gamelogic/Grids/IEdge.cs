using System.Collections.Generic;
using Gamelogic.Extensions.Internal;
namespace Gamelogic.Grids
{
	/// <summary>
	/// Represents an edge. We only care about this edge because it tells us what faces
	/// it includes/is on the edge of.
	/// </summary>
	/// <typeparam name="TPoint">The point type of edge faces.</typeparam>
	[Version(1, 1, 0)]
	public interface IEdge<TPoint>
	{
		/// <summary>
		/// Faces that include or border this edge.
		/// </summary>
		IEnumerable<TPoint> GetEdgeFaces();

	} 
}
