/*
 * Deals a fixed amount of damage to the actor in each cell of an attack area and plays a lunge
 * toward the first cell. For each cell on the map, Perform queues a MeleeAttackRender aimed at
 * cells[0] with Attack and Idle animation triggers, then calls TakeDamage on any actor there.
 * Damage lands when Perform runs, while the lunge and its smash effect play later in the
 * RenderPipeline.
 */
using UnityEngine;
using System.Collections.Generic;

using Gamelogic.Grids2;
using Random = UnityEngine.Random;

public class ActionAttackMelee : TurnAction {
    public ActionAttackMelee(Actor a, int amount, 
                             List<GridPoint2> attackArea, 
                             string smashPrefabName = "SmashRed") : base ()
    {
        actor = a;
        this.amount = amount;
        cells = attackArea;
        Priority = 10;
        smashName = smashPrefabName;
    }

    public override void Perform()
    {
        foreach (var cell in cells)
            AttackPoint(cell);

        Result = ActionResult.SuccessOnlyAffectedSelf;
    }

    private void AddRender()
    {
        // The lunge runs from the attacker's cell toward cells[0] whichever cell is being hit. Its
        // time is the actor's MovementRenderSpeed times 1.3, so the default 0.15 gives 0.195.
        attackRender = 
            new MeleeAttackRender(actor.transform, 
                                  GameMap.Cell[actor.Location].transform.position, 
                                  GameMap.Cell[cells[0]].transform.position,
                                  actor.MovementRenderSpeed * 1.3f,
                                  smashName);
        
        // The Attack pose starts almost at once (0.02), and Idle returns near the end (0.8) so the
        // actor settles before the next render.
        attackRender.AddTrigger(new RenderTrigger(() =>
                            actor.SendMessage("Animate", "Attack", SendMessageOptions.DontRequireReceiver), 
                            0.02f));
        
        attackRender.AddTrigger(new RenderTrigger(() =>
                            actor.SendMessage("Animate", "Idle", SendMessageOptions.DontRequireReceiver), 
                            0.8f));

        RenderPipeline.Render(attackRender);
    }

    private void AttackPoint(GridPoint2 p)
    {
        if (!GameMap.Contains(p))
            return;

        AddRender();

        var target = GameMap.Cell[p].Actor;

        if (target != null)
            AttackActor(target);
    }

    private void AttackActor(Actor target)
    {
        target.TakeDamage(amount);
    }

    private int amount;
    private List<GridPoint2> cells;
    private Actor actor;
    private string smashName;
    private Render attackRender;
}
