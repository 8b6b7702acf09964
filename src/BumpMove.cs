/*
 * Adds a one-step move to the planned actions when the bump's target cell is available, and adds
 * nothing otherwise. The target is the actor's cell plus the bump offset, e.g. (2,3) plus (0,1)
 * gives (2,4).
 */
using System.Collections.Generic;
using Gamelogic.Grids2;
using UnityEngine;

public class BumpMove : MonoBehaviour
{
    Actor actor;
    void Start()
    {
        this.actor =  GetComponent<Actor>();
    }

    public void PlanForMoveBump(MessageParamPair<GridPoint2, List<TurnAction>> bumpParams)
    {
        GridPoint2 bump = bumpParams.Value1;
        List<TurnAction> actions = bumpParams.Value2;

        GridPoint2 dest = actor.Location + bump;
        if (GameMap.Available(dest))
        {
            actions.Add(new ActionMove(actor, actor.Location, dest, 1f, true));
        }
    }

}
