using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Gamelogic.Grids2;

/// <summary>
/// The level's map: a grid of GameCells built by the GridBuilder on the same object. Static
/// members answer for the map of the level being played.
/// </summary>
public class GameMap : GridBehaviour<GridPoint2, GameCell>
{
    public static GameMap instance;

    /// <summary>
    /// Where the player is put when the map is set up.
    /// </summary>
    public GridPoint2 PlayerStart;

    public static Grid<GridPoint2, GameCell> Cell
    {
        get { return instance.Grid; }
    }

    public override void InitGrid()
    {
        instance = this;

        var player = GameController.Instance == null ? null : GameController.Instance.Player;
        if (player != null)
        {
            player.Location = PlayerStart;
            Cell[PlayerStart].SetActor(player);
            player.transform.position = Cell[PlayerStart].transform.position;
        }
    }

    public static bool Contains(GridPoint2 p)
    {
        return instance.Grid.Contains(p);
    }

    /// <summary>
    /// In the map and holding no actor.
    /// </summary>
    public static bool Available(GridPoint2 p)
    {
        return Contains(p) && !Cell[p].HasActor();
    }

    public static GridPoint2 WorldToGridPoint(Vector2 world)
    {
        return instance.GetComponent<GridBuilder>().WorldToGrid(world);
    }

    /// <summary>
    /// Null off the map.
    /// </summary>
    public static GameCell GetCellAtWorld(Vector2 world)
    {
        return Cell[WorldToGridPoint(world)];
    }

    public static GridPoint2 GetGridPointUnderMouse()
    {
        return WorldToGridPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    public static List<GridPoint2> GetPointsWithinDistance(GridPoint2 center, int distance)
    {
        return instance.Grid.Points.Where(p => PointyHexPoint.HexNorm(p - center) <= distance).ToList();
    }

    public static List<GridPoint2> GetPointsExactlyAtDistance(GridPoint2 center, int distance)
    {
        return instance.Grid.Points.Where(p => PointyHexPoint.HexNorm(p - center) == distance).ToList();
    }

    /// <summary>
    /// The candidate whose world position lies nearest the line through from and to.
    /// </summary>
    public static GridPoint2 GetClosestPointToLine(GridPoint2 from, GridPoint2 to, List<GridPoint2> candidates)
    {
        var builder = instance.GetComponent<GridBuilder>();
        Vector2 a = builder.GridToWorld(from);
        Vector2 dir = (builder.GridToWorld(to) - a).normalized;
        return candidates.OrderBy(p =>
        {
            Vector2 offset = builder.GridToWorld(p) - a;
            return Mathf.Abs(offset.x * dir.y - offset.y * dir.x);
        }).First();
    }

    /// <summary>
    /// The given cells become aimable and every other cell not.
    /// </summary>
    public static void MarkCellsAimable(IEnumerable<GridPoint2> points)
    {
        foreach (var cell in instance.Grid.Cells)
            cell.IsAimable = false;
        foreach (var p in points)
            Cell[p].IsAimable = true;
    }
}
