/*
 * Base class for a timed animation step driven by RenderPipeline. StartRender stamps the start
 * time and calls Initialize. Each UpdateRender turns elapsed time into a 0..1 progress, passes it
 * to RenderProgress and then to the attached triggers, and marks the render done once progress
 * reaches 1. Subclasses set renderDuration and override Initialize and RenderProgress.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Render {

    private List<RenderTrigger> triggers = new List<RenderTrigger>();
    protected float renderDuration;
    public float Duration { get { return renderDuration; } }

    private float startTime;
    private float progress;
    private bool done;

    protected float nextRenderDelay = -1; // -1 means use main render time
    /// <summary>
    /// Time left before a following render may start. With duration 2 and progress 0.25 it gives
    /// 1.5. When nextRenderDelay is not -1, it replaces the duration in that product.
    /// </summary>
    public float NextRenderDelay { get { return (1 - progress) * ((nextRenderDelay == -1) ? renderDuration : nextRenderDelay); } }

    public int ForTurn = -1;

    public void AddTrigger(RenderTrigger trigger)
    {
        triggers.Add(trigger);
    }


    public void StartRender()
    {
        done = false;
        startTime = Time.time;
        Initialize();
    }

    public void UpdateRender()
    {
        // A zero duration jumps straight to progress 1, which avoids dividing by zero.
        if (renderDuration != 0)
        {
            var time = Time.time - startTime;
	        progress = Mathf.Clamp(time/renderDuration,0,1);

        }
        else
        {
            progress = 1;
        }
        // A subclass exception is logged here so that done is still set at progress 1 and the
        // render does not stay unfinished.
        try
        {
            RenderProgress(progress);
            CheckTriggers(progress);
        }
        catch (Exception e)
        {
            Debug.LogError("Exception thrown by Render " + this + ": \n" + e.ToString());
        }
        if (progress == 1)
        {
            done = true;
        }
    }

    public void SkipToEnd()
    {
        // With the duration zeroed, this update lands on progress 1, so RenderProgress gets its
        // final frame and every remaining trigger fires.
        renderDuration = 0;
        UpdateRender();
    }

    public virtual void Initialize() { }
    public virtual void RenderProgress(float progressFactor) { }

    public virtual bool IsDone() { return done; }

    public void CheckTriggers(float progress)
    {
        foreach(var trigger in triggers)
        {
            trigger.CheckDrop(progress);
        }
    }

}
