/*
 * Pushes each actor standing in a list of cells along a fixed direction, one cell per step, up to
 * a set distance. Perform visits every location and skips points that are off the map or have no
 * actor. For each actor it builds a chain of ActionMove steps linked through FollowupAction, where
 * each step starts at the previous step's EndPos. The chain is handed straight to the game loop.
 * It stops growing at the first cell GameMap.Available rejects, so an actor whose first cell is
 * blocked does not move.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Gamelogic.Grids2;

public class ActionAttackKnockback : TurnAction {

    public ActionAttackKnockback(int knockbackDistance, 
                                 List<GridPoint2> locations, 
                                 GridPoint2 direction) : base ()
    {
        this.knockbackDistance = knockbackDistance;
        this.locations = locations;
        this.direction = direction;
        this.Priority = 11;
    }

    public override void Perform()
    {
        foreach (var cell in locations)
            HitCellAt(cell);

        Result = ActionResult.SuccessOnlyAffectedSelf;
    }

    private void HitCellAt(GridPoint2 p)
    {
        if (!GameMap.Contains(p))
            return;

        if (GameMap.Cell[p].HasActor())
        {
            KnockbackActor(GameMap.Cell[p].Actor);
        }
    }

    private void KnockbackActor(Actor act)
    {
        var chain = GetKnockbackMoveChain(act);

        if (chain != null)
        {
            // The chain runs at once through ExecuteActionImmediate instead of being added to the
            // turn's planned actions.
            TurnBasedGameLoop.instance.ExecuteActionImmediate(chain);
        }
    }

    private TurnAction GetKnockbackMoveChain(Actor act)
    {
        var head = GetKnockbackMoveFrom(act, act.Location);
        
        if (head == null)
            return null;

        var cur = head; // we're building it

        // This starts at 1 because head already covers the first cell. With knockbackDistance 3
        // and all cells free, the actor moves from A to A+d, then two more steps reach A+3d. A
        // distance of 0 or 1 yields only the head.
        for (int step = 1; step < knockbackDistance; step++)
        {
            var temp = cur;

            // Availability is tested against the map as it is now, before any move in the chain
            // has run.
            cur = GetKnockbackMoveFrom(act, temp.EndPos);

            if (cur == null)
                break;
            
            temp.FollowupAction = cur;
        }

        return head;
    }

    private ActionMove GetKnockbackMoveFrom(Actor act, GridPoint2 start)
    {
        var next = start.Add(direction);

        if (GameMap.Available(next))
        {
            return new ActionMove(act, start, next);
        }
        else                       
        {
            return null;
        }
    }
    
    private List<GridPoint2> locations;
    private GridPoint2 direction;

    private int knockbackDistance;

}
