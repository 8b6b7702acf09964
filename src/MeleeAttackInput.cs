/*
 * Builds a melee attack with the actor's melee damage on the single cell one step away in the
 * bound direction.
 */
using System.Collections.Generic;
using Gamelogic.Grids2;
using UnityEngine;

public class MeleeAttackInput : ActionInput
{


    public override TurnAction BuildAction(Actor actor, GridPoint2 direction)
    {
        return new ActionAttackMelee(actor, actor.MeleeDamage, new List<GridPoint2>(){actor.Location.Add(direction)}, "SmashYellow");
    }
}
