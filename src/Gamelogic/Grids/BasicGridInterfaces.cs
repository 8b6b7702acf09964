using System;
using System.Collections;
using System.Collections.Generic;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	/// <summary>
	/// A common interface handled by all grid spaces.
	/// </summary>
	[Version(1, 0, 0)]
	public interface IGridSpace<TPoint> : IEnumerable<TPoint> where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Whether the point belongs to this space.
		/// </summary>
		bool Contains(TPoint point);
	}

	/// <summary>
	/// Objects that implement this interface represent locations in a grid.
	/// </summary>
	[Version(1, 0, 0)]
	public interface IGridPoint<TPoint> : IGridPoint, IEquatable<TPoint> where TPoint : IGridPoint<TPoint>
	{
		/// <summary>
		/// Grid distance measured in whole steps between points.
		/// </summary>
		int DistanceFrom(TPoint other);
        int SpliceIndex {
            get;
        }
        int SpliceCount {
            get;
        }
	}


    [Version(1, 8, 0)]
	public interface IGLScriptableObject
	{
		/// <summary>
		/// Refreshes the presentation; forceUpdate requests a refresh regardless of change.
		/// </summary>
		void __UpdatePresentation(bool forceUpdate);
	}





}
