/*
 * Moves a transform in a straight line from start to end over the render duration, with a vertical
 * parabolic hop of the given height on top.
 */
using UnityEngine;

public class SmoothMovement : Render 
{
    public SmoothMovement(Transform toMove, Vector2 start, Vector2 end, 
                          float time = .25f, 
                          float nextRenderDelay = -1,
                          float height = 0) : base ()
    {
        renderDuration = time;
        mover = toMove;
        startPoint = start;
        endPoint = end;
        this.nextRenderDelay = nextRenderDelay;
        this.height = height;
    }

    public override void RenderProgress(float progressFactor)
    {
        if (mover == null)
            return;

        // The hop is height × (1 − (2p − 1)²), which is 0 at p = 0 and 1 and peaks at p = 0.5. For
        // example, height 0.065 at p = 0.25 gives 0.04875.
        Vector2 jump = new Vector2(0, height * (-Mathf.Pow(2 * progressFactor - 1, 2) + 1));

        mover.position = jump + startPoint + ((endPoint - startPoint) * progressFactor);
    }

    private Transform mover;
    private Vector2 startPoint;
    private Vector2 endPoint;
    private float height;
}
