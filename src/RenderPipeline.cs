/*
 * Queues the renders produced by the turn loop and advances them each frame. AddRender tags a
 * render with the current sub-turn, wraps it in a RenderDelay when renders for the same sub-turn
 * already exist so it starts after the longest of them, and stages it in newRenders. Update moves
 * staged renders into currentRenders, then steps each unfinished one. The static helpers go
 * through the instance set in Start, so that Start must have run before they are called.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(TurnBasedGameLoop))]
public class RenderPipeline : MonoBehaviour {
	public bool DebugLog = false;

    private static RenderPipeline instance = null;
    public string DEBUG = "";

    public static void Render(Render rend)
    {
        instance.AddRender(rend);
    }

    /// <summary>
    /// Runs a callback as a render: an EmptyRender built with the given delay carries a trigger
    /// that fires at 0.99 progress.
    /// </summary>
    public static void RenderCode(RenderTrigger.FireTrigger code, float delay = .01f)
    {
        var render = new EmptyRender(delay, -1);
        render.AddTrigger(new RenderTrigger(code, .99f));
        Render(render);
    }

    public static void RenderSound(string soundName, float delay=.01f)
    {
		if (instance.DebugLog)
		{
			Debug.Log("Render queuing sound " + soundName);
	        RenderCode(() => { 
				Debug.Log("Render playing sound " + soundName);
				RenderSounds.PlaySound(soundName); 
			}, delay);			
		}
		else
		{
			RenderCode(() => { RenderSounds.PlaySound(soundName); }, delay);
		}
    }

    /// <summary>
    /// New renders are staged separately, so that triggers which queue renders while currentRenders
    /// is being enumerated never modify that list mid-loop.
    /// </summary>
    private List<Render> currentRenders = new List<Render>();
    private List<Render> newRenders = new List<Render>();

	void Start () {
        instance = this;
    }

    public void AddRender(Render rend)
    {
        if (rend != null)
        {
            // ForTurn must be set before WrapInDelay, because the delay is looked up from renders
            // with the same ForTurn.
            rend.ForTurn = TurnBasedGameLoop.instance.SubTurnCount;
            WrapInDelay(ref rend);
            newRenders.Add(rend);
            // When the render is wrapped, this starts the RenderDelay, and the inner render's
            // Initialize runs later, once its wait has passed.
            rend.StartRender();
        }
    }

    private void WrapInDelay(ref Render rend)
    {
		var turn = rend.ForTurn;
        // If two renders for this sub-turn report NextRenderDelay values of 0.3 and 0.5, the new
        // render is delayed by 0.5.
        var rendsForTurn = from r in currentRenders.Union(newRenders)
                            where r.ForTurn == turn
                            select r;
		
        var delay = (rendsForTurn.Count() == 0) ? 0 : rendsForTurn.Max(s => s.NextRenderDelay);
		if (DebugLog)
		{
			Debug.Log("      Adding rend " + rend + " for turn " + rend.ForTurn + " behind " + rendsForTurn.Count() + " others, wait is " + delay);
		}
		// A zero delay leaves the render unwrapped, so it starts at once.
		if (delay != 0)
		{
			DEBUG=rend.ForTurn+", "+delay;
			rend = new RenderDelay(rend, delay);
		}
    }

    /// <summary>
    /// Returns true only when nothing is staged and every current render reports done; the turn
    /// loop's Update waits on this.
    /// </summary>
    public bool Finished()
    {
        if (newRenders.Count != 0)
            return false;

        foreach(var render in currentRenders)
            if(render != null && !render.IsDone())
                return false;

        return true;
    }



    /// <summary>
    /// Skipping a render to its end can fire triggers that queue new renders, for example through
    /// RenderCode. The loop therefore repeats until no staged renders remain, clearing
    /// currentRenders on each pass.
    /// </summary>
    public void CatchUpWithGame()
    {
        int loops = 0;
        do {
            AcceptNewRenders();
            foreach (var rend in currentRenders)
            {
                if (rend != null && !rend.IsDone())
                {
                    rend.SkipToEnd();
                }
            }
            currentRenders.Clear();
            loops++;
        } while (newRenders.Count != 0);
        if(loops>1) Debug.Log("!!! The Render Pipeline Catchup had to loop through "+loops+" times!");

    }

    void Update()
    {
        AcceptNewRenders();

        foreach (var rend in currentRenders)
        {
            if (rend != null && !rend.IsDone())
            {
                rend.UpdateRender();
            }
        }
    }

    private void AcceptNewRenders()
    {
        if (newRenders.Count == 0)
            return;

        currentRenders.AddRange(newRenders);
        newRenders.Clear();
    }
}
