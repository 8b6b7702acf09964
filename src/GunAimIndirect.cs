/*
 * Marks or collects every grid cell whose hex distance from the user lies within RangeMin to
 * RangeMax inclusive, whether or not it is in line of sight.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;

using System.Linq;

public class GunAimIndirect : MonoBehaviour
{
    private Actor user;
    /// <summary>
    /// The user's Actor is looked up on first use from the root of this object's hierarchy and then
    /// cached.
    /// </summary>
    private Actor User
    {
        get
        {
            if (user == null)
                user = transform.root.GetComponentInChildren<Actor>();
            return user;
        }
    }

    public int RangeMax = 5;
    public int RangeMin = 1;

    private void PaintAimPreview()
    {
        GameMap.MarkCellsAimable(GameMap.instance.Grid.Points.Where(InRange));
    }

    private void GetAimableCells(List<GridPoint2> aimable)
    {
        aimable.AddRange(GameMap.instance.Grid.Points.Where(InRange));
    }

    private bool InRange(GridPoint2 p)
    {
        // With the defaults 1 to 5, the user's own cell at distance 0 is excluded.
        return IsBetween(PointyHexPoint.HexNorm(User.Location - p), RangeMin, RangeMax);
    }

    private bool IsBetween(int val, int min, int max)
    {
        return val >= min && val <= max;
    }
}
