// Replaces the grid library: a grid of cells, the behaviours that use one, and the cells.
using System.Collections.Generic;
using UnityEngine;

namespace Gamelogic.Grids2
{
    public class Grid<TPoint, TCell> where TCell : class
    {
        private readonly Dictionary<TPoint, TCell> cells = new Dictionary<TPoint, TCell>();
        private readonly List<TPoint> points = new List<TPoint>();

        public IEnumerable<TPoint> Points { get { return points; } }

        public IEnumerable<TCell> Cells { get { return cells.Values; } }

        /// <summary>
        /// Null for a point that is not in the grid.
        /// </summary>
        public TCell this[TPoint point]
        {
            get
            {
                TCell cell;
                return cells.TryGetValue(point, out cell) ? cell : null;
            }
        }

        public bool Contains(TPoint point)
        {
            return cells.ContainsKey(point);
        }

        internal void Add(TPoint point, TCell cell)
        {
            points.Add(point);
            cells[point] = cell;
        }
    }

    public abstract class GridBehaviour : MonoBehaviour
    {
        internal abstract void SetGrid(List<GridPoint2> points, List<TileCell> cells);

        /// <summary>
        /// Called once the grid is built and handed to this behaviour.
        /// </summary>
        public virtual void InitGrid()
        {
        }
    }

    public class GridBehaviour<TPoint, TCell> : GridBehaviour where TCell : TileCell
    {
        public Grid<TPoint, TCell> Grid { get; private set; }

        internal override void SetGrid(List<GridPoint2> points, List<TileCell> cells)
        {
            Grid = new Grid<TPoint, TCell>();
            for (int i = 0; i < points.Count; i++)
                Grid.Add((TPoint)(object)points[i], cells[i].GetComponent<TCell>());
        }
    }

    public class TileCell : MonoBehaviour
    {
    }

    public class SpriteCell : TileCell
    {
        public Color Color { get; set; }
    }
}
