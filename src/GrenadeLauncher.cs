/*
 * Fires a grenade at the aimed point while Ammo lasts, counts Ammo down and shows the remaining
 * count in the weapon's Cost text. GetBlastRadius feeds only the highlight preview, which covers
 * the impact cell and those of its neighbours that lie on the map.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;


public class GrenadeLauncher : MonoBehaviour
{
    public Transform GrenadePrefab;
    public string FireSoundName;

    public int Ammo = 3;

    private Actor user;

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
        // At Ammo 0 only an error beep plays, and action.Value1 is left as it was.
        if (Ammo > 0)
        {
            action.Value1 = new ActionAttackProjectile(user, action.Value2, GrenadePrefab, FireSoundName);
            Ammo--;
            // Example: firing with Ammo 3 leaves 2 and the label "2 Grenades".
            GetComponent<WeaponUIDetails>().Cost = string.Empty + Ammo + " Grenades";
        }
        else
        {
            RenderSounds.PlaySound("ErrorBeep");
        }
    }

    private List<GridPoint2> GetBlastRadius(GridPoint2 impact)
    {
        var targets = new List<GridPoint2> { impact };
        foreach (var point in PointyHexPoint.GetOrthogonalNeighbors(impact))
        {
            if (GameMap.Contains(point))
                targets.Add(point);
        }
        return targets;
    }

}
