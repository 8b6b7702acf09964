using System;
using System.Collections;
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/// <summary>
	/// An interface for vector grids that use an even grid point type.
	/// </summary>
	/// <typeparam name="TCell">The cell type.</typeparam>
	/// <typeparam name="TPoint">The point type</typeparam>
	/// <typeparam name="TBasePoint">The Cartesian point type.</typeparam>
	[Version(1, 0, 0)]
	public interface IEvenGrid<TCell, TPoint, TBasePoint> : IVectorGrid<TCell, TPoint, TBasePoint>
		where TPoint : ISplicedVectorPoint<TPoint, TBasePoint>
		where TBasePoint : IVectorPoint<TBasePoint>
	{
		/// <summary>
		/// Returns a list of neighbors for this instance.
		/// </summary>
		/// <returns>The points in neighbor form.</returns>
		IEnumerable<TPoint> GetPrincipleNeighborDirections();

	}
}
