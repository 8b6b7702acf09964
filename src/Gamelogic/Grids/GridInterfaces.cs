using System;
using System.Collections;
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/// <summary>
	/// An interface for basic grids that handle arbitrary cell types, and allow
	/// point-based access to cells.
	/// </summary>
	/// <typeparam name="TCell">The cell type.</typeparam>
	/// <typeparam name="TPoint">The point type.</typeparam>
	[Version(1, 0, 0)]
	public interface IGrid<TCell, TPoint> : IGrid<TPoint>
		where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Typed cell access that hides the untyped indexer of the base interface.
		/// </summary>
		new TCell this[TPoint point] { get; set; }
		new IEnumerable<TCell> Values { get; }
	}

	/// <summary>
	/// A common interface handled by all grids.
	/// </summary>
	/// <typeparam name="TPoint">The point type used to access cells.</typeparam>
	[Version(1, 8, 0)]
	public interface IGrid<TPoint> : IGridSpace<TPoint>
		where TPoint : IGridPoint<TPoint>
	{
		new object this[TPoint point] { get; set; }
		IEnumerable<TPoint> GetAllNeighbors(TPoint point);
		/// <summary>
		/// Copies the shape of the grid with a new cell type.
		/// </summary>
		IGrid<TNewCell, TPoint> CloneStructure<TNewCell>();
		
		[Version(1, 1, 0)]
		IEnumerable<TPoint> GetLargeSet(int n);

		[Version(1, 1, 0)]
		IEnumerable<TPoint> GetStoragePoints();

        System.Collections.IEnumerable Values { get; }

	}

    [Version(1, 0, 0)]
    public interface IMap3D<TPoint> where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Maps between grid points and 3D world positions both ways.
		/// </summary>
		UnityEngine.Vector3 this[TPoint point] { get; }
		TPoint this[UnityEngine.Vector3 point] { get; }
		IMap<TPoint> To2D();
	}

    [Version(1, 8, 0)]
    public interface IGridToWorldMap<TPoint>
    where TPoint : IGridPoint<TPoint>
    {
        /// <summary>
        /// Maps a grid point to a 2D world position.
        /// </summary>
        UnityEngine.Vector2 this[TPoint point] { get; }
    }
}
