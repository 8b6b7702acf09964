/*
 * Spawns a named effect prefab on every on-map cell of an area around a center and plays a sound.
 * Perform only queues a short EmptyRender whose triggers call DoExplode and play the sound, so the
 * effects appear during rendering, not when Perform runs. Each spawned object gets an ApplyEffect
 * message with its cell and its offset from the center, which the Apply* components read as
 * position and push direction.
 */
using UnityEngine;
using System.Collections.Generic;

using Gamelogic.Grids2;

public class ActionExplode : TurnAction
{
    public ActionExplode(GridPoint2 center, List<GridPoint2> attackArea, 
                         string smashPrefabName,
                         string explodeSoundName) : base ()
    {
        this.center = center;
        cells = attackArea;
        Priority = 2000;
        smashName = smashPrefabName;
        soundName = explodeSoundName;
    }

    public override void Perform()
    {
        Debug.Log(" ActionExplode Performing");
        AddRender();

        Result = ActionResult.SuccessOthersAffected;
    }

    private void AddRender()
    {
        // The render lasts a fifth of the loop's MovementRenderTime. Both triggers are added
        // without a progress value.
        Render r = new EmptyRender(TurnBasedGameLoop.instance.MovementRenderTime * 0.2f, -1);
        r.AddTrigger(new RenderTrigger(DoExplode));
        r.AddTrigger(new RenderTrigger(() => RenderSounds.PlaySound(soundName)));

        RenderPipeline.Render(r);
    }

    private void DoExplode()
    {
        foreach (var cell in cells)
            ExplodePoint(cell);
    }

    private void ExplodePoint(GridPoint2 p)
    {
        if (!GameMap.Contains(p))
            return;

        // For example, center (2,2) and cell (3,2) give offset (1,0), while the center cell itself
        // gives (0,0), which Pushable treats as no push.
        var impactParams = new MessageParamPair<GridPoint2, GridPoint2>(p, p - center);
        GameObject spawned = Object.Instantiate(Resources.Load(smashName)) as GameObject;
        spawned.transform.position = GameMap.Cell[p].transform.position;
        // This SendMessage does not pass DontRequireReceiver, so the loaded prefab is expected to
        // have an ApplyEffect receiver.
        spawned.SendMessage("ApplyEffect", impactParams);
    }
    
    private List<GridPoint2> cells;
    private string smashName;
    private string soundName;
    private GridPoint2 center;
}
