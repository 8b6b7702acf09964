/*
 * Moves a transform out from a start point toward an end point and back over the render's
 * duration. At the halfway mark it spawns the smash prefab 80% of the way along the line.
 */
using UnityEngine;

public class MeleeAttackRender :  Render
{
    public MeleeAttackRender(Transform toMove, Vector2 start, Vector2 end, 
                             float time = .25f,
                             string smashPrefabName = "SmashRed") : base ()
    {
        renderDuration = time;
        // The next render may start once 60% of this one has passed.
        nextRenderDelay = renderDuration * .6f;
        mover = toMove;
        startPoint = start;
        endPoint = end;

        AddTrigger(new RenderTrigger(() => {
            Object.Instantiate(Resources.Load(smashPrefabName), 
                               startPoint + ((endPoint - startPoint) * .8f),
                               Quaternion.identity);
        }, 0.5f));

        mover.position = startPoint;
    }

    public override void RenderProgress(float progressFactor)
    {
        if (mover == null)
            return;

        // yes, it's a trinagle wave
        var p = 0.5f - Mathf.Abs(0.5f - progressFactor);

        mover.position = startPoint + ((endPoint - startPoint) * p);
    }

    private Transform mover;
    private Vector2 startPoint;
    private Vector2 endPoint;
}
