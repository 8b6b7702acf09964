/*
 * Checks RenderPipeline, which animates actions after the game state has already changed. Renders
 * play over several frames, and new input skips a running render to its end. Renders queued
 * together play one after another, and each trigger fires when its render reaches the trigger's
 * progress fraction.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RenderTests
{
    [Fact]
    public void MoveRenderPlaysOverFramesAndNewInputSkipsItToTheEnd()
    {
        Game.Boot();
        var player = Game.Player.transform;

        Game.Do("key I");
        // Game.Do lets the move finish, so the transform already sits at the target cell's y.
        Assert.Equal(Game.Cell(0, 1).transform.position.y, player.position.y);
        // One key and two frames start the move to (1, 1) but leave the player short of 90 percent
        // of the way in x.
        Engine.PressKey(KeyCode.O);
        Engine.RunFrame();
        Engine.RunFrame();
        Assert.InRange(player.position.x, 0.01f, 0.9f * Game.Cell(1, 1).transform.position.x);
        // A new key press skips the running move render to its end, so two frames later the player
        // sits exactly on (1, 1).
        Engine.PressKey(KeyCode.Space);
        Engine.RunFrame();
        Engine.RunFrame();
        Assert.Equal(Game.Cell(1, 1).transform.position, player.position);
    }

    [Fact]
    public void RendersOfOneSubTurnPlayInSequenceAndTriggersFireAtTheirProgress()
    {
        Game.Boot();
        var pipeline = TurnBasedGameLoop.instance.GetComponent<RenderPipeline>();
        var start = Time.time;
        var fired = new List<float>();
        // Each render lasts 0.1 s. The first fires at half its length, about 0.05 s. The second
        // fires at its own start, which comes only after the first ends, about 0.1 s. The upper
        // bounds allow roughly one frame of slack.
        var first = new EmptyRender(0.1f);
        first.AddTrigger(new RenderTrigger(() => fired.Add(Time.time - start), 0.5f));
        var second = new EmptyRender(0.1f);
        second.AddTrigger(new RenderTrigger(() => fired.Add(Time.time - start), 0f));

        pipeline.AddRender(first);
        pipeline.AddRender(second);
        Host.Settle();

        Assert.Equal(2, fired.Count);
        Assert.InRange(fired[0], 0.049f, 0.067f);
        Assert.InRange(fired[1], 0.1f, 0.117f);
    }

    [Fact]
    public void CatchUpSkipsToTheEndAndFiresTheTriggersOfRendersTheyQueue()
    {
        Game.Boot();
        var pipeline = TurnBasedGameLoop.instance.GetComponent<RenderPipeline>();
        var fired = new List<string>();
        // At 0.9 progress, the outer trigger queues an inner render. CatchUpWithGame has to fire
        // that trigger and then also finish the newly queued inner render and fire its trigger,
        // leaving the pipeline finished.
        var outer = new EmptyRender(1f);
        outer.AddTrigger(new RenderTrigger(() =>
        {
            fired.Add("outer");
            var inner = new EmptyRender(1f);
            inner.AddTrigger(new RenderTrigger(() => fired.Add("inner")));
            pipeline.AddRender(inner);
        }, 0.9f));
        pipeline.AddRender(outer);
        // One frame starts the outer render before catching up.
        Engine.RunFrame();

        pipeline.CatchUpWithGame();
        Assert.Equal(new[] { "outer", "inner" }, fired);
        Assert.True(pipeline.Finished());
    }
}
