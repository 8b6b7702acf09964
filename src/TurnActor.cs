/*
 * An entity that takes turns. On Start it joins the game loop unless it is named "Player(Clone)".
 * When asked for an action, it collects candidate plans from its components, keeps those with the
 * highest priority, and picks one at random.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(TurnRegister))]
public class TurnActor : MonoBehaviour
{
    private List<TurnAction> plans = new List<TurnAction>();
    public int TurnOrderPriority = 1;

    public bool WaitsForInput = false;

    public virtual void Start()
    {
        if (name != "Player(Clone)")
        {
            TurnBasedGameLoop.instance.AddActorToGame(this);
        }
    }

    public TurnAction GetAction()
    {
        // A skipping actor gets an ActionWait and does no planning.
        if (ShouldSkip())
        {
            return new ActionWait();
        }
        BuildPlans();
        FilterPlansForPriority();
        return ChooseRandomPlanFromList();
    }

    protected virtual bool ShouldSkip()
    {
        return false;
    }

    private void BuildPlans()
    {
        plans.Clear();
        var timer = new System.Diagnostics.Stopwatch();
        timer.Start();
        // BroadcastMessage calls PlanTurn on the components of this object and its children, and
        // each one adds candidates to the same shared list.
        gameObject.BroadcastMessage("PlanTurn", plans);
        timer.Stop();
        // Planning that takes longer than 5 ms is reported as a warning.
        if (timer.ElapsedMilliseconds > 5)
        {
            Debug.LogWarning("Slow Planner!  Plans for " + name
                + " has candidate count=" + plans.Count
                + " computed in " + timer.ElapsedMilliseconds + "ms");
        }

    }

    private void FilterPlansForPriority()
    {
        // With zero or one plan there is nothing to filter.
        if (plans.Count <= 1)
        {
            return;
        }
        int topPriority = plans.Max(a => a.Priority);
        // Plans with priorities 1, 3 and 3 are reduced to the two with priority 3.
        plans = new List<TurnAction>(plans.Where(a => a.Priority == topPriority));
    }

    private TurnAction ChooseRandomPlanFromList()
    {
        return plans.DrawFromAtRandom();
    }
}
