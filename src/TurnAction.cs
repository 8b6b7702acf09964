/*
 * An action an actor takes in its turn. It carries a priority used to choose among plans, a result
 * that steers the game loop, an optional render, and a singly linked chain of follow-up actions.
 */
using UnityEngine;

public enum ActionResult
{
    SuccessOnlyAffectedSelf,
    SuccessOthersAffected,
    Abort
}

public class TurnAction
{
    public int Priority = 0;
    public ActionResult Result;

    public TurnAction FollowupAction;

    public virtual void Perform()
    {
        // By default an action succeeds and affects only its actor, so the loop carries on to the
        // next actor.
        Result = ActionResult.SuccessOnlyAffectedSelf;
    }

    public virtual Render GetRender()
    {
        return null;
    }

    public virtual void ShowProgress()
    {
    }

    /// <summary>
    /// Recurses down the chain and attaches the new action to the last follow-up.
    /// </summary>
    public void AppendToChain(TurnAction newAction)
    {
        if (FollowupAction == null)
        {
            FollowupAction = newAction;
        }
        else
        {
            FollowupAction.AppendToChain(newAction);
        }
    }
}
