/*
 * Lets the user leap to a chosen cell for one energy. Aiming marks the available cells within
 * LeapRange hex distance. On Trigger the energy is requested from the user's hierarchy with a
 * "ConsumeResource" message. Only when it is granted is a move action written into action.Value1,
 * and the inventory switched back to the previous item.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;

public class LeapPack : MonoBehaviour
{
    public int LeapRange = 4;

    public string UseSoundName;

    private Actor user;

    void Start()
    {
        user = transform.root.GetComponentInChildren<Actor>();
    }

    private void PaintImpactPreview(GridPoint2 point)
    {
        GameMap.Cell[point].HighLight = true;
    }

    private void Trigger(MessageParamPair<TurnAction, GridPoint2> action)
    {
        var request = new ConsumeResource("Energy", 1);
        user.SendMessage("ConsumeResource", request);
        if (request.Granted)
        {
            var dist = PointyHexPoint.HexNorm(user.Location - action.Value2);
            // The float passed to ActionMove is half the hex distance, e.g. 2 for a leap of 4
            // cells.
            action.Value1 = new ActionMove(user, user.Location, action.Value2, dist * 0.5f, true);
            RenderSounds.PlaySound(UseSoundName);
            var inventory = user.GetComponent<Inventory>();
            if (inventory != null)
            {
                inventory.SwitchToPreviousItem();
            }
        }
        else
        {
            // Without energy only an error beep plays, and action.Value1 is left as it was.
            RenderSounds.PlaySound("ErrorBeep");
        }
    }

    private void PaintAimPreview()
    {
        GameMap.MarkCellsAimable(GetLeapRadius());
    }

    private List<GridPoint2> GetLeapRadius()
    {
        // Only cells that GameMap.Available accepts are offered, within LeapRange inclusive.
        return GameMap.instance.Grid.Points
            .Where(p => PointyHexPoint.HexNorm(user.Location - p) <= LeapRange)
            .Where(q => GameMap.Available(q))
            .ToList();
    }

    private bool ValidLeapDist(int dist)
    {
        return dist >= 2 && dist <= LeapRange;
    }
}
