/*
 * Builds a deferred action that resolves a one-step move when the turn runs, not when the key is
 * pressed. At that point an off-map target aborts and an empty target moves the actor. An occupied
 * target is pushed when it is a wall, or hit with a melee attack when it can be attacked. These
 * sub-actions run immediately through the game loop.
 */
using Gamelogic.Grids2;
using System.Collections.Generic;
using UnityEngine;

public class MoveInput : ActionInput
{
    public override TurnAction BuildAction(Actor actor, GridPoint2 direction)
    {
        // The lambda reads the actor's location when it executes, so the destination reflects any
        // earlier moves made that turn.
        return new CodeAction(() => DoAction(actor, direction));
    }

    private ActionResult DoAction(Actor actor, GridPoint2 direction)
    {
        GridPoint2 dest = actor.Location.Add(direction);
        if (!GameMap.Contains(dest)) return ActionResult.Abort;

        if (GameMap.Cell[dest].HasActor())
        {
            MoveIntoActor(actor, dest);
            return ActionResult.SuccessOthersAffected;
        }
        else
        {
            DoMove(actor, dest);
            return ActionResult.SuccessOnlyAffectedSelf;
        }
    }

    private void DoMove(Actor actor, GridPoint2 dest)
    {
        TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionMove(actor, actor.Location, dest, 1f, true));
    }

    private void MoveIntoActor(Actor actor, GridPoint2 dest)
    {
        Actor destActor = GameMap.Cell[dest].Actor;
        if (destActor.IsWall)
        {
            TurnBasedGameLoop.instance.ExecuteActionImmediate(new CodeAction(
            () => {
                // The push carries the step direction, e.g. moving from (2,2) into (3,2) pushes by
                // (1,0).
                destActor.SendMessage("Push", dest - actor.Location, SendMessageOptions.DontRequireReceiver);
                return ActionResult.SuccessOthersAffected;
            }));
        }
        else if (destActor.CanBeAttacked)
        {
            TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionAttackMelee(actor, actor.MeleeDamage, new List<GridPoint2>() { dest }, "SmashYellow"));
        }
    }
}
