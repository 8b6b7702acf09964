/*
 * Runs the turn order. TurnLoopActorList keeps actors in a linked list ordered by
 * TurnOrderPriority and treats it as circular through a cursor to the next actor. On each frame
 * where player input has arrived or the render pipeline is idle, TurnBasedGameLoop pulls actors
 * from that list, asks each for an action, performs the action chain and passes its renders to
 * RenderPipeline. The list's head marks the start of a full turn, which TurnCount counts, while
 * SubTurnCount counts every switch of actor and tags renders.
 */
using UnityEngine;
using System.Collections.Generic;
using Gamelogic.Extensions;
using System;

public class TurnLoopActorList : ITurnLoopActorList
{
    LinkedList<TurnActor> actorList = new LinkedList<TurnActor>();
    /// <summary>
    /// The node GetNextActor will return next; it is null when the list is empty.
    /// </summary>
    LinkedListNode<TurnActor> nextActorToGo = null;

    public int ActorCount { get { return actorList.Count; } }

    /// <summary>
    /// Returns the cursor's actor and moves the cursor on, wrapping from the last node to the
    /// first. With A, B, C and the cursor at C, it returns C and leaves the cursor at A.
    /// </summary>
    public TurnActor GetNextActor()
    {
        if (nextActorToGo == null)
            AdvanceActor();

        if (nextActorToGo == null)
            return null;

        var nextActor = nextActorToGo.Value;
        // Runs before the cursor moves, so counting starts at the actor being returned.
        UpdateScoreboardActionCount();
        AdvanceActor();
        return nextActor;
    }

    /// <summary>
    /// Counts consecutive "Player(Clone)" nodes starting at the cursor. It stops at the first other
    /// actor, at the end of the list, or after a full lap, and writes the count to
    /// Scoreboard.ActionsRemaining. With P, P, Rat and the cursor on the first P, it writes 2.
    /// </summary>
    private void UpdateScoreboardActionCount()
    {

        var count = 0;
        var n = nextActorToGo;
        do{
            if (n.Value.name == "Player(Clone)")
            {
                count++;
                n = n.Next;
            }
            else
            {
                break;
            }
        } while (n!= null && n != nextActorToGo);
        Scoreboard.instance.ActionsRemaining = count;
    }

    /// <summary>
    /// A priority of -1 puts the actor right before the cursor, so it acts next. Any other priority
    /// goes through sorted insertion.
    /// </summary>
    public void AddActor(TurnActor actor)
    {
        // First actor in empty game, assume it's the player
        if (nextActorToGo == null)
        {
            nextActorToGo = actorList.AddFirst(actor);
        }
        else if (actor.TurnOrderPriority == -1)
        {
            AddAsNextToGo(actor);
        }
        else
        {
            AddInPriorityOrder(actor);
        }
    }

    private void AddAsNextToGo(TurnActor actor)
    {
        nextActorToGo = actorList.AddBefore(nextActorToGo, actor);
    }

    /// <summary>
    /// Inserts the actor before the first node with a strictly higher priority, so equal priorities
    /// keep their arrival order. If no such node exists, it appends. With priorities 1, 2, 2, a new
    /// 2 goes after both 2s. If the insertion lands before the cursor's node, the cursor moves to
    /// the new node so it acts first.
    /// </summary>
    private void AddInPriorityOrder(TurnActor actor)
    {
        var n = actorList.First;
        for (; ; )
        {
            if (n.Value.TurnOrderPriority > actor.TurnOrderPriority)
            {
                var node = actorList.AddBefore(n, actor);
                if (nextActorToGo == n)
                {
                    nextActorToGo = node;
                }
                break;
            }
            else if (n.Next == actorList.First || n.Next == null)
            {
                actorList.AddAfter(n, actor);
                break;
            }
            n = n.Next;
        }
    }

    public void RemoveActor(TurnActor actor)
    {
        // Moves the cursor off the actor before removing it, so the cursor never points at a
        // removed node.
        if (nextActorToGo != null && nextActorToGo.Value == actor)
        {
            AdvanceActor();
        }
        actorList.Remove(actor);
        // Removing the last actor leaves the cursor on a node that is no longer in the list, so it
        // is reset.
        if (actorList.Count == 0)
        {
            nextActorToGo = null;
        }
    }

    /// <summary>
    /// An actor starts a new full turn when it sits at the head of the list.
    /// </summary>
    public bool StartsNewTurn(TurnActor actor)
    {
        if (actorList.First == null)
            return false;
        return actorList.First.Value == actor;
    }

    /// <summary>
    /// A null cursor starts at the head; otherwise it steps forward and wraps to the head after the
    /// last node.
    /// </summary>
    private void AdvanceActor()
    {
        if (nextActorToGo == null)
        {
            nextActorToGo = actorList.First;
            return;
        }
        nextActorToGo = nextActorToGo.Next ?? actorList.First;
    }
    void DebugPrint()
    {
        string outString = "The actor list is now:";
        foreach (var a in actorList)
        {
            outString += "\n" + a.name;
        }
        Debug.Log(outString);
    }

}

[RequireComponent(typeof(RenderPipeline))]
public class TurnBasedGameLoop : MonoBehaviour
{
    /// <summary>
    /// CONTINUE moves on to the next actor within the same Tick, FRAMEBREAK advances and then ends
    /// this frame's processing, and WAIT leaves the current actor in place to be asked again on a
    /// later frame.
    /// </summary>
    private enum EngineState
    {
        CONTINUE,
        FRAMEBREAK,
        WAIT
    }
    public static TurnBasedGameLoop instance = null;
    RenderPipeline renderPipeline;

    ITurnLoopActorList turnActorList = new TurnLoopActorList();
    TurnActor currentActor = null;

    public int TurnCount { get; private set; }
    public int SubTurnCount { get; private set; }

    /// <summary>
    /// Set by ApplyPlayerInput only when InputCancelsRender is on. It lets Update tick while
    /// renders are still playing, and is cleared when a waiting actor's action runs.
    /// </summary>
    bool playerInputApplied;

    bool lastActorWasPlayer;
    public float aimPreviewLooseness = 0.2f;

    public bool InputCancelsRender = true;
    public bool SimultaneousTurns = true;
    public bool AIWaitsForPlayerRender = true;

    public float MovementRenderTime = 0.1f;
    public float ProjectileSpeed = 7.68f;

    void Update()
    {
        // Ticks only once renders have finished, unless player input was applied, so AI turns do
        // not outrun their animations.
        if (playerInputApplied || renderPipeline.Finished())
        {
            Tick();
        }
    }

    void Tick()
    {
        // GotoNextTurn needs at least one actor, so an empty roster does nothing.
        if (turnActorList.ActorCount == 0) return;
        // With SimultaneousTurns on and 4 actors, up to 4 actors act in one frame; with it off,
        // only 1 does.
        var maxActorsAllowedPerTurn = (SimultaneousTurns) ? turnActorList.ActorCount : 1;
        var actorsProcessedThisTurn = 0;
        var engineState = EngineState.CONTINUE;

        do
        {
            if (currentActor == null)
            {
                // On the first Tick there is no current actor yet, so the first one is fetched.
                GotoNextTurn();
            }
            lastActorWasPlayer = currentActor.WaitsForInput;
            // An actor that waits for input is not run after others in the same frame; it gets its
            // own frame instead.
            if (lastActorWasPlayer && (actorsProcessedThisTurn != 0))
            {
                break;
            }
            try
            {
                engineState = ExecuteCurrentActor();
                if (engineState == EngineState.FRAMEBREAK)
                {
                    GotoNextTurn();
                    break;
                }
                if (engineState == EngineState.CONTINUE)
                {
                    GotoNextTurn();
                    actorsProcessedThisTurn++;
                }
                // After a waiting actor acts, the frame ends, so the next actors wait for Update's
                // render check.
                if (AIWaitsForPlayerRender && lastActorWasPlayer)
                {
                    break;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("ERROR: TurnBasedGameLoop caught expcetion processing actor:\n" + e.ToString());
                // A failing actor is passed over so the loop does not stall on it.
                engineState = EngineState.CONTINUE;
                GotoNextTurn();
                actorsProcessedThisTurn++;
            }
        } while (engineState == EngineState.CONTINUE && actorsProcessedThisTurn < maxActorsAllowedPerTurn);
    }

    /// <summary>
    /// Asks the current actor for an action, runs it, and turns the outcome into an engine state.
    /// </summary>
    private EngineState ExecuteCurrentActor()
    {

        if (currentActor == null)
        {
            return EngineState.CONTINUE;
        }
        try
        {
            var action = currentActor.GetAction();
            if (action == null)
            {
                // A waiting actor with no action has not received input yet, so it holds the turn.
                // A non-waiting actor with no action is skipped.
                if (currentActor.WaitsForInput)
                {
                    return EngineState.WAIT;
                }
                else
                {
                    return EngineState.CONTINUE;
                }
            }

            if (currentActor.WaitsForInput)
            {
                if (InputCancelsRender)
                {
                    // The waiting actor's new action first forces every pending render to finish
                    // instantly, so its own renders start from a settled scene.
                    renderPipeline.CatchUpWithGame();
                }
                playerInputApplied = false;
            }

            ExecuteAction(action);
            // An action that affected others ends the frame, so later actors act only after its
            // renders finish or input arrives.
            if (action.Result == ActionResult.SuccessOthersAffected)
            {
                return EngineState.FRAMEBREAK;
            }
            else
            {
                return EngineState.CONTINUE;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(currentActor + " threw exception in ExecuteCurrentActor, skipping.  Execption: \n" + e.ToString());
            return EngineState.CONTINUE;
        }
    }

    /// <summary>
    /// Performs the action, then its follow-ups in the same call, before any rendering plays. An
    /// aborted action stops the chain and adds no render.
    /// </summary>
    void ExecuteAction(TurnAction act, float renderDelay = 0)
    {
        if (act == null)
            return;

        act.Perform();

        if (act.Result != ActionResult.Abort)
        {
            // GetRender is called after Perform, so the render sees the state the action produced.
            var rend = act.GetRender();
            if (renderDelay != 0 && rend != null) rend = new RenderDelay(rend, renderDelay);

            if (rend != null)
            {
                renderPipeline.AddRender(rend);
                // The follow-up receives renderDelay plus this render's NextRenderDelay, and its
                // own render is wrapped in a RenderDelay of that amount. A first render with
                // NextRenderDelay 0.1 gives the follow-up a renderDelay of 0.1.
                ExecuteAction(act.FollowupAction, renderDelay + rend.NextRenderDelay);
            }
            else
            {
                ExecuteAction(act.FollowupAction, renderDelay);
            }
        }
    }

    /// <summary>
    /// Sends EndTurn to the outgoing actor and StartTurn to the incoming one; receivers are
    /// optional. The roster must not be empty here, because the incoming actor is dereferenced.
    /// </summary>
    void GotoNextTurn()
    {

        if (currentActor != null)
        {
            currentActor.gameObject.SendMessage("EndTurn", SendMessageOptions.DontRequireReceiver);
        }
        currentActor = turnActorList.GetNextActor();
        ++SubTurnCount;
        // TurnCount rises only when the roster's head takes over.
        if (turnActorList.StartsNewTurn(currentActor))
        {
            ++TurnCount;
        }
        currentActor.gameObject.SendMessage("StartTurn", SendMessageOptions.DontRequireReceiver);
    }

    public void AddActorToGame(TurnActor actor)
    {
        turnActorList.AddActor(actor);
    }

    public void RemoveActorFromGame(TurnActor actor)
    {
        turnActorList.RemoveActor(actor);
    }

    /// <summary>
    /// With InputCancelsRender off this does nothing, so input waits for renders to finish.
    /// </summary>
    public void ApplyPlayerInput()
    {
        if (InputCancelsRender)
        {
            playerInputApplied = true;
        }
    }

    public void ExecuteActionImmediate(TurnAction action)
    {
        ExecuteAction(action);
    }

    void Start()
    {
        instance = this;
        renderPipeline = GetComponent<RenderPipeline>();
    }

}
