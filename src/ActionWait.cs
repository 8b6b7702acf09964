/*
 * Changes no game state but takes a priority slot in the turn and can run a callback during
 * rendering. When a trigger is given, Perform queues a tiny EmptyRender carrying it. Without one
 * nothing is rendered. WindUpShot uses priority 10 to spend a turn winding up.
 */
using UnityEngine;

public class ActionWait : TurnAction {

    public ActionWait(int priority, RenderTrigger.FireTrigger trigger) : base ()
    {
        renderTrigger = trigger;
        Priority = priority;
    }

    public ActionWait(int priority) : this(priority, null)
    {
        ;
    }

    public ActionWait() : this (0)
    {
        ;
    }

    public override void Perform()
    {
        AddRender();
        Result = ActionResult.SuccessOnlyAffectedSelf;
    }

    private void AddRender()
    {
        if (renderTrigger != null)
        {
            Render wait = new EmptyRender(0.001f);
            wait.AddTrigger(new RenderTrigger(renderTrigger, 0.01f));
            RenderPipeline.Render(wait);
        }
    }

    private RenderTrigger.FireTrigger renderTrigger;
	
}
