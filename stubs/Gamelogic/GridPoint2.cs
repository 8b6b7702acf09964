// Replaces the grid library: grid points and flat-topped hex directions in axial coordinates.
using System;
using System.Collections.Generic;

namespace Gamelogic.Grids2
{
    public struct GridPoint2 : IEquatable<GridPoint2>
    {
        public readonly int X;
        public readonly int Y;

        public GridPoint2(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static readonly GridPoint2 Zero = new GridPoint2(0, 0);

        /// <summary>
        /// No point: a sentinel that no grid contains.
        /// </summary>
        public static readonly GridPoint2 None = new GridPoint2(int.MinValue, int.MinValue);

        public GridPoint2 Add(GridPoint2 other)
        {
            return this + other;
        }

        public GridPoint2 Subtract(GridPoint2 other)
        {
            return this - other;
        }

        public static GridPoint2 operator +(GridPoint2 a, GridPoint2 b) { return new GridPoint2(a.X + b.X, a.Y + b.Y); }
        public static GridPoint2 operator -(GridPoint2 a, GridPoint2 b) { return new GridPoint2(a.X - b.X, a.Y - b.Y); }
        public static bool operator ==(GridPoint2 a, GridPoint2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(GridPoint2 a, GridPoint2 b) { return !(a == b); }

        public bool Equals(GridPoint2 other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is GridPoint2 && this == (GridPoint2)obj;
        }

        public override int GetHashCode()
        {
            return (X * 397) ^ Y;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }

    /// <summary>
    /// The six neighbour offsets of a flat-topped hex.
    /// </summary>
    public static class FlatHexPoints
    {
        public static readonly GridPoint2 North = new GridPoint2(0, 1);
        public static readonly GridPoint2 NorthEast = new GridPoint2(1, 0);
        public static readonly GridPoint2 SouthEast = new GridPoint2(1, -1);
        public static readonly GridPoint2 South = new GridPoint2(0, -1);
        public static readonly GridPoint2 SouthWest = new GridPoint2(-1, 0);
        public static readonly GridPoint2 NorthWest = new GridPoint2(-1, 1);
    }

    public static class PointyHexPoint
    {
        /// <summary>
        /// Hex steps from the origin to the point.
        /// </summary>
        public static int HexNorm(GridPoint2 p)
        {
            return (Math.Abs(p.X) + Math.Abs(p.Y) + Math.Abs(p.X + p.Y)) / 2;
        }

        public static IEnumerable<GridPoint2> GetOrthogonalNeighbors(GridPoint2 p)
        {
            yield return p + FlatHexPoints.North;
            yield return p + FlatHexPoints.NorthEast;
            yield return p + FlatHexPoints.SouthEast;
            yield return p + FlatHexPoints.South;
            yield return p + FlatHexPoints.SouthWest;
            yield return p + FlatHexPoints.NorthWest;
        }
    }

    [Serializable]
    public class ColorFunction
    {
        public int x0 = 1;
        public int x1 = 0;
        public int y1 = 1;
    }

    public static class GridPoint2Extensions
    {
        /// <summary>
        /// The palette index of the point: ((X - x1 * floor(Y / y1)) mod x0) + x0 * (Y mod y1),
        /// from 0 to x0 * y1 - 1.
        /// </summary>
        public static int GetColor(this GridPoint2 p, int x0, int x1, int y1)
        {
            int row = (int)Math.Floor((double)p.Y / y1);
            return Mod(p.X - x1 * row, x0) + x0 * Mod(p.Y, y1);
        }

        private static int Mod(int a, int m)
        {
            return ((a % m) + m) % m;
        }
    }
}
