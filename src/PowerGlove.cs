/*
 * Uses the same bump pattern as the melee weapon, but only against actors flagged IsWall. Moving
 * into such a cell adds a CodeAction with priority 99 that animates a punch and sends
 * "ApplyEffect" with the target point and direction to this object's components.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;


public class PowerGlove : MonoBehaviour
{
    private Actor actor;

    void Start()
    {
        actor = transform.root.GetComponentInChildren<Actor>();
    }

    public void PlanForMoveBump(MessageParamPair<GridPoint2, List<TurnAction>> bumpParams)
    {
        var direction = bumpParams.Value1;
        var actions = bumpParams.Value2;
        var targetPoint = actor.Location + direction; 
        // Off-map points are skipped before the cell lookup.
        if (GameMap.Contains(targetPoint))
        {
            var cell = GameMap.Cell[targetPoint];
            if (cell.HasActor() && cell.Actor.IsWall)
            {
                var impactParams = new MessageParamPair<GridPoint2, GridPoint2>(targetPoint, direction);
                var meleeAction = new CodeAction(() =>
                {
                    var userPos = (Vector2)GameMap.Cell[actor.Location].transform.position;
                    var targetPos = (Vector2)cell.transform.position;
                    // The punch reaches 30% of the way to the target in 0.1 and pauses for 0.02.
                    // ApplyEffect is then sent before the return movement is requested.
                    RenderPipeline.Render(new SmoothMovement(actor.transform, userPos, 0.7f * userPos + 0.3f * targetPos, 0.1f, -1, 0));
                    RenderPipeline.Render(new EmptyRender(0.02f, -1));
                    SendMessage("ApplyEffect", impactParams);
                    RenderPipeline.Render(new SmoothMovement(actor.transform, 0.7f * userPos + 0.3f * targetPos, userPos, 0.1f, -1, 0));
                    return ActionResult.SuccessOthersAffected;;
                });
                meleeAction.Priority = 99;
                actions.Add(meleeAction);
            }
        }
    }

}
