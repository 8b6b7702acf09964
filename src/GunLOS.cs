/*
 * Works like indirect aiming, but only cells in the user's field of view from CombatLib.GetFOV are
 * candidates before the distance filter.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;

public class GunLOS : MonoBehaviour
{
    private Actor user;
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
        // PaintAimPreview and GetAimableCells apply the same filter, so the highlighted cells
        // match the cells added to a caller's aimable list.
        GameMap.MarkCellsAimable(CombatLib.GetFOV(User).Where(InRange));
    }

    private void GetAimableCells(List<GridPoint2> aimable)
    {
        aimable.AddRange(CombatLib.GetFOV(User).Where(InRange));
    }

    private bool InRange(GridPoint2 p)
    {
        // The distance must lie within RangeMin to RangeMax inclusive, and with the defaults 1 to
        // 5 the user's own cell is excluded.
        return IsBetween(PointyHexPoint.HexNorm(User.Location - p), RangeMin, RangeMax);
    }

    private bool IsBetween(int val, int min, int max)
    {
        return val >= min && val <= max;
    }

}
