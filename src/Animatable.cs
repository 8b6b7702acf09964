/*
 * Plays named sprite cycles on the object's SpriteRenderer, selected by an Animate message.
 * Animate switches to a cycle and shows its first frame, and Update moves to the next frame once
 * FrameDuration has passed, wrapping at the end. Unknown or empty cycles fall back to Idle. Idle
 * also gets a random phase offset per object, so many idle objects do not switch frames in step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class AnimationCycle
{
    public string AnimationName;
    public List<Sprite> Sprites;
    public float FrameDuration;
}

public class Animatable : MonoBehaviour
{
    public bool StartIdle = true;
    public List<AnimationCycle> Animations;

    public string DEBUG;

    private SpriteRenderer Rend
    {
        get
        {
            if (rend == null)
                rend = GetComponent<SpriteRenderer>();

            return rend;
        }
    }

    private void Start()
    {
        offset = Random.Range(0f, .99f);

        if (StartIdle)
            Animate("Idle");
    }

    private void Animate(string anim)
    {
        AnimationCycle c = 
            Animations.Where(v => v.AnimationName == anim)
                      .FirstOrDefault();

        // Asking for the cycle already playing leaves it untouched, so repeated Animate messages
        // do not restart it. When nothing is playing yet and the name is unknown, both sides are
        // null and this returns without falling back.
        if (c == currCycle)
            return;

        if (c == null || c.Sprites.Count == 0)
        {
            // The recursion ends because Idle never calls itself again. If Idle is missing too,
            // nothing changes.
            if (anim != "Idle")
                Animate("Idle");

            return;
        }

        DEBUG = anim;
        currCycle = c;
        this.Rend.sprite = c.Sprites[0];
        currIdx = 0;
        lastSwitch = Time.time;

        if (anim == "Idle")
            lastSwitch -= offset * currCycle.FrameDuration;
    }

    private void Update()
    {
        CheckFrameChange();
    }

    private void CheckFrameChange()
    {
        // A cycle with a single frame never advances.
        if (currCycle == null || currCycle.Sprites.Count < 2)
            return;

        if (Time.time >= lastSwitch + currCycle.FrameDuration)
            AdvanceFrame();
    }

    private void AdvanceFrame()
    {
        if (currCycle == null || currCycle.Sprites.Count == 0)
            return;

        currIdx = (currIdx + 1) % currCycle.Sprites.Count;
        this.Rend.sprite = currCycle.Sprites[currIdx];
        lastSwitch = Time.time;
    }

    private AnimationCycle currCycle;
    private int currIdx;
    private SpriteRenderer rend;
    private float offset;
    private float lastSwitch;
}
