/*
 * Sends the player onward when the player's actor touches this exit, and ignores other objects. A
 * WarpOverride of -1 means descend to the next level; any other value skips to that level number.
 * In both cases the level change runs from a trigger on an empty render queued on the render
 * pipeline, not at once.
 */
using UnityEngine;

public class TouchExit : MonoBehaviour
{
    public int WarpOverride = -1;
    private void Touch(GameObject target)
    {
        var a = target.GetComponent<Actor>();
        if (a != null && a.IsPlayer)
        {
            if (WarpOverride == -1)
            {
                Descend();
            }
            else
            {
                Warp();
            }
        }
    }
    private void Descend()
    {
        Debug.Log("Touch exit building render");
        Render render = new EmptyRender(0.1f, -1f);
        render.AddTrigger(new RenderTrigger(delegate
        {
            GameController.Instance.Descend();
        }, 1f));
        RenderPipeline.Render(render);
    }
    private void Warp()
    {
        Render render = new EmptyRender(0.1f, -1f);
        render.AddTrigger(new RenderTrigger(delegate
        {
            GameController.Instance.SkipToLevel(WarpOverride);
        }, 1f));
        RenderPipeline.Render(render);
    }
}
