/*
 * Builds a burst attack along the line of fire on a hex grid, and makes the rifle alternate
 * between firing and reloading. Trigger gets a pair whose Value2 is the aimed point and writes the
 * chosen turn action into Value1. GetBlastRadius supplies the cells for both Trigger and the
 * highlight preview. The loaded flag is the only state; OnLevelWasLoaded resets it, and each
 * change also rewrites Cost on the sibling WeaponUIDetails.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;

public class BurstRifle : MonoBehaviour
{
    public Transform ImpactPrefab;
    public string FireSoundName;

    private Actor user;
    private bool loaded = true;

    void Start()
    {
        user = transform.root.GetComponentInChildren<Actor>();
    }

    private void PaintImpactPreview(GridPoint2 point)
    {
        foreach (var cellPoint in GetBlastRadius(point))
        {
            GameMap.Cell[cellPoint].HighLight = true;
        }
    }

    private void Trigger(MessageParamPair<TurnAction, GridPoint2> action)
    {
        if (loaded)
        {
            TurnAction multiAction = null;
            foreach (var cellPoint in GetBlastRadius(action.Value2))
            {
                var attackAction = new ActionAttackProjectile(user, cellPoint, ImpactPrefab, FireSoundName);
                // One projectile action is made per blast cell, and the rest are appended to the
                // first, so the burst is one chained action. The impact is always the first
                // target, so multiAction is set before it is used.
                if (multiAction == null)
                    multiAction = attackAction;
                else
                    multiAction.AppendToChain(attackAction);
            }
            action.Value1 = multiAction;
            GetComponent<WeaponUIDetails>().Cost = "Needs Reload";
            loaded = false;
        }
        else
        {
            RenderSounds.PlaySound("ErrorBeep");
            action.Value1 = new ActionWait();
            loaded = true;
            GetComponent<WeaponUIDetails>().Cost = "Infinite Ammo";
        }
    }

    private List<GridPoint2> GetBlastRadius(GridPoint2 impact)
    {
        var targets = new List<GridPoint2> { impact };

        // Only neighbours further from the user than the impact count, so each step moves the hit
        // further along the shot.
        var adjacentsToTarget = PointyHexPoint.GetOrthogonalNeighbors(impact).Where(p => PointyHexPoint.HexNorm(p - user.Location) > PointyHexPoint.HexNorm(impact - user.Location)).ToList();
        var toTheSide = GameMap.GetClosestPointToLine(user.Location, impact, adjacentsToTarget);
        var adjacentsToToTheSide = PointyHexPoint.GetOrthogonalNeighbors(toTheSide).Where(q => PointyHexPoint.HexNorm(q - user.Location) > PointyHexPoint.HexNorm(toTheSide - user.Location)).ToList();
        var stillFurtherToTheSide = GameMap.GetClosestPointToLine(user.Location, impact, adjacentsToToTheSide);

        // An off-map cell is left out, but the second step was already computed from the first
        // cell.
        if (GameMap.Contains(toTheSide))
            targets.Add(toTheSide);
        if (GameMap.Contains(stillFurtherToTheSide))
            targets.Add(stillFurtherToTheSide);
        return targets;
    }

    public void OnLevelWasLoaded()
    {
        loaded = true;
        GetComponent<WeaponUIDetails>().Cost = "Infinite Ammo";
    }

}
