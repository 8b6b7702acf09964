/*
 * Turns a move into an occupied cell into a melee attack. When the cell in the bump direction
 * holds an attackable actor, a CodeAction with priority 99 is added to the caller's action list.
 * Running it requests a short lunge animation and sends "ApplyEffect" with the target point and
 * direction to this object's components.
 */
using UnityEngine;

using System.Collections.Generic;
using Gamelogic.Grids2;
using System.Linq;

public class MeleeWeapon : MonoBehaviour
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
            if (cell.HasActor() && cell.Actor.CanBeAttacked)
            {
                var impactParams = new MessageParamPair<GridPoint2, GridPoint2>(targetPoint, direction);
                var meleeAction = new CodeAction(() =>
                {
                    var userPos = (Vector2)GameMap.Cell[actor.Location].transform.position;
                    var targetPos = (Vector2)cell.transform.position;
                    // The lunge goes 40% of the way to the target (0.6 user plus 0.4 target) in
                    // 0.08, pauses for 0.1 and returns in 0.15. ApplyEffect is sent after all
                    // three are requested.
                    RenderPipeline.Render(new SmoothMovement(actor.transform, userPos, 0.6f * userPos + 0.4f * targetPos, 0.08f, -1, 0));
                    RenderPipeline.Render(new EmptyRender(0.1f, -1));
                    RenderPipeline.Render(new SmoothMovement(actor.transform, 0.6f * userPos + 0.4f * targetPos, userPos, 0.15f, -1, 0));
                    SendMessage("ApplyEffect", impactParams);
                    return ActionResult.SuccessOthersAffected;;
                });
                meleeAction.Priority = 99;
                actions.Add(meleeAction);
            }
        }
    }

}
