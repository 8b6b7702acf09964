// Replaces the grid library: lays out a hex grid of cell copies and maps grid <-> world points.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Gamelogic.Grids2
{
    /// <summary>
    /// On Start, lays out Width x Height copies of CellPrefab as its children at flat-topped hex
    /// positions (X along NorthEast, Y along North), hands the grid to every GridBehaviour on its
    /// object and calls their InitGrid.
    /// </summary>
    public class GridBuilder : MonoBehaviour
    {
        public int Width = 5;
        public int Height = 5;
        public TileCell CellPrefab;

        /// <summary>
        /// Distance between the centres of neighbouring cells.
        /// </summary>
        public float CellSize = 1f;

        private static readonly float Root3 = (float)Math.Sqrt(3);

        void Start()
        {
            var points = new List<GridPoint2>();
            var cells = new List<TileCell>();
            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    var p = new GridPoint2(x, y);
                    var cell = Instantiate(CellPrefab);
                    cell.transform.parent = transform;
                    cell.transform.position = GridToWorld(p);
                    points.Add(p);
                    cells.Add(cell);
                }
            }
            foreach (var behaviour in gameObject.GetComponents<GridBehaviour>())
            {
                behaviour.SetGrid(points, cells);
                behaviour.InitGrid();
            }
        }

        public Vector2 GridToWorld(GridPoint2 p)
        {
            Vector2 origin = transform.position;
            return origin + new Vector2(p.X * Root3 / 2f, p.Y + p.X / 2f) * CellSize;
        }

        /// <summary>
        /// The grid point whose cell centre is nearest.
        /// </summary>
        public GridPoint2 WorldToGrid(Vector2 world)
        {
            Vector2 local = (world - (Vector2)transform.position) / CellSize;
            double q = local.x * 2 / Root3;
            double r = local.y - q / 2;
            double s = -q - r;
            double rq = Math.Round(q), rr = Math.Round(r), rs = Math.Round(s);
            double dq = Math.Abs(rq - q), dr = Math.Abs(rr - r), ds = Math.Abs(rs - s);
            if (dq > dr && dq > ds)
                rq = -rr - rs;
            else if (dr > ds)
                rr = -rq - rs;
            return new GridPoint2((int)rq, (int)rr);
        }
    }
}
