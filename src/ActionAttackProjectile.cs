/*
 * Fires a projectile from the actor's cell to a target cell. The render and its fire sound, played
 * at progress 0, are built in the constructor from cell positions at that moment, so a later move
 * by the actor does not change the flight path. Perform only hands the render to the
 * RenderPipeline. Whatever the shot does to the target comes from the impact prefab spawned when
 * the flight ends.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class ActionAttackProjectile : TurnAction
{
   
    public ActionAttackProjectile(Actor a, GridPoint2 targetPoint, 
                                  Transform impactPrefab,
                                  string fireSoundName) : base ()
    {
        to = targetPoint;
        actor = a;
        impactSpawn = impactPrefab;
        this.fireSoundName = fireSoundName;
        Priority = 9;

        attackRender = new ProjectilAttackRender(GameMap.Cell[actor.Location].transform.position,
                                                 GameMap.Cell[to].transform.position,
                                                 to,
                                                 impactSpawn);

        attackRender.AddTrigger(new RenderTrigger(() => RenderSounds.PlaySound(fireSoundName), 0f));
    }

    public override void Perform()
    {
        RenderPipeline.Render(attackRender);

        Result = ActionResult.SuccessOthersAffected;
    }

    private Transform impactSpawn;
    private GridPoint2 to;
    private string fireSoundName;
    private Actor actor;
    private Render attackRender;
}
