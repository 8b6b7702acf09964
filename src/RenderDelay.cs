/*
 * Plays another render after a waiting period. The total duration is the wrapped render's duration
 * plus the delay, and the first delay/duration share of progress does nothing.
 */
using UnityEngine;

public class RenderDelay : Render {

    Render render;
    private float waitChunk;

    bool started = false;

    public RenderDelay(Render r, float delay)
    {
        render = r;
        renderDuration = (render.Duration + delay);
        nextRenderDelay = delay + render.NextRenderDelay;
        // Share of progress spent waiting. A delay of 1 on a 3-second render gives a duration of 4
        // and a waitChunk of 0.25.
        waitChunk = delay / renderDuration;
        ForTurn = render.ForTurn;
    }

    void Start()
    {
        render.Initialize();
        started = true;
    }

    public override void RenderProgress(float progressFactor)
    {
        if (progressFactor > waitChunk)
        {
            // The inner render's Initialize runs lazily, at the first progress past the wait.
            if(!started) Start();
            // Rescales progress past the wait to 0..1 for the inner render. With waitChunk 0.25,
            // an outer progress of 0.625 becomes 0.5.
            var remainingProgress = (progressFactor-waitChunk) / (1 - waitChunk);
            render.RenderProgress(remainingProgress);
            render.CheckTriggers(remainingProgress);
        }
    }

}
