/*
 * A one-shot callback tied to render progress. CheckDrop fires it the first time completion
 * reaches triggerTime, which defaults to 1, and never again.
 */
using UnityEngine;

public class RenderTrigger
{
    public delegate void FireTrigger();
    FireTrigger fireTrigger;
    float triggerTime;
    bool triggered = false;

    public RenderTrigger(FireTrigger fireTriggerAt, float triggerAt = 1f) 
    { 
        fireTrigger = fireTriggerAt; 
        triggerTime = triggerAt;
    }

    public void CheckDrop(float completion)
    {
        if (triggered || completion < triggerTime)
            return;

        triggered = true;
        fireTrigger();
    }
}
