/*
 * Moves one actor from one cell to another, updating the grid and queuing a smooth hop render.
 * Perform aborts when the target is off the map or occupied. Otherwise it queues the render and
 * then changes the map, so the cells and actor.Location change right away while the transform
 * catches up during rendering. EndPos exposes the target so chained moves, such as knockback, can
 * start where this one ends.
 */
using UnityEngine;
using Gamelogic.Grids2;

public class ActionMove : TurnAction
{
    public ActionMove(Actor a, GridPoint2 from, GridPoint2 to, 
                      float durationFactor = 1f,
                      bool renderDelay = true) : base ()
    {
        actor = a;
        this.from = from;
        this.to = to;
        this.durationFactor = durationFactor;
        this.renderDelay = renderDelay;
    }

    public GridPoint2 EndPos
    {
        get
        {
            return to;
        }
    }

    public override void Perform()
    {
        // The check runs at Perform time, not at construction, so it sees cells freed or filled by
        // earlier actions in the turn.
        if (UnavailableCell())
        {
            Result = ActionResult.Abort;
            return;
        }

        AddRender();
        MoveActor();

        Result = ActionResult.SuccessOnlyAffectedSelf;
    }

    private void AddRender()
    {
        // The duration is durationFactor times the actor's render speed, e.g. 1 × 0.15 = 0.15.
        // When renderDelay is false, 0.025 is passed as the next-render delay instead of -1;
        // pushes use this.
        Render moveRender = 
            new SmoothMovement(actor.transform, 
                               GameMap.Cell[from].transform.position, 
                               GameMap.Cell[to].transform.position,
                               durationFactor * actor.MovementRenderSpeed,
                               renderDelay ? -1 : 0.025f,
                               actor.MovementHopSize);

        // fire animate trigger instantly
        moveRender.AddTrigger(
            new RenderTrigger(() => 
                              actor.SendMessage("Animate", "Move", 
                                                SendMessageOptions.DontRequireReceiver), 
                              0.02f));

        // The footstep sound depends on the GameObject name containing "Player", not on the
        // IsPlayer flag.
        if (actor.name.Contains("Player"))
        {
            moveRender.AddTrigger(
                new RenderTrigger(() => 
                                  RenderSounds.PlaySound("PlayerFootstep"), 
                                  0.0f));
        }
        
        // Idle is set at 0.98 of the render so the move animation covers almost the whole hop.
        moveRender.AddTrigger(new RenderTrigger(() => 
                                        actor.SendMessage("Animate", "Idle", 
                                                          SendMessageOptions.DontRequireReceiver),
                                        0.98f));

        RenderPipeline.Render(moveRender);
    }

    private bool UnavailableCell()
    {
        return !GameMap.Contains(to) ||
            GameMap.Cell[to].HasActor();
    }

    private void MoveActor()
    { 
        GameMap.Cell[from].RemoveActor();
        GameMap.Cell[to].SetActor(actor);
        actor.Location = to;
    }

    GridPoint2 from;
    GridPoint2 to;
    Actor actor;
    SmoothMovement movement;
    float durationFactor; 
    bool renderDelay;
}
