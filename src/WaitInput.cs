/*
 * Builds a wait action for any bound key, ignoring the actor and direction.
 */
using Gamelogic.Grids2;
using UnityEngine;

public class WaitInput : ActionInput
{
    public override TurnAction BuildAction(Actor actor, GridPoint2 direction)
    {
        return new ActionWait();
    }


}
