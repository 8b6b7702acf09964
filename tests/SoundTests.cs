/*
 * Checks the sounds, sprite animations and short effects that play alongside moves. Sprites runs
 * the given number of frames and collects every sprite name the given objects' SpriteRenderers
 * show, so tests can assert which animation frames appeared at some point.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundTests
{
    static HashSet<string> Sprites(int frames, params Component[] things)
    {
        var seen = new HashSet<string>();
        for (int i = 0; i < frames; i++)
        {
            Engine.RunFrame();
            foreach (var thing in things)
                seen.Add(thing.GetComponent<SpriteRenderer>().sprite.name);
        }
        return seen;
    }

    [Fact]
    public void MovesPlaySoundsAndAnimateAndEffectsPopAway()
    {
        Game.Boot();
        var rat = Game.Spawn(Prefabs.Rat, 2, 1);
        Engine.PressKey(KeyCode.I);
        // Over 60 frames after the key, the player shows move and idle frames. The rat shows
        // RatMoving before settling on RatIdle, and the footstep sound is logged.
        var seen = Sprites(60, Game.Player, rat);
        Assert.Superset(new HashSet<string> { "Move1", "Idle1", "Idle2", "RatMoving" }, seen);
        Assert.Equal("RatIdle", rat.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("Sound: PlayerFootstep", Game.Output.ToString());

        // The impact effect grows past scale 1.1 within six frames and is destroyed ten frames
        // later.
        var fx = Game.Spawn(Prefabs.BulletImpact, 5, 0);
        Game.Do("frames 6");
        Assert.True(fx.localScale.x > 1.1f);
        Game.Do("frames 10");
        Assert.True(fx == null);

        Game.Do("send GameController SkipToLevel 2");
        // At depth 2, a bat's sprite alternates between exactly these two frames.
        var bat = GameObject.Find("Bat(Clone)").transform;
        Assert.Equal(new HashSet<string> { "BatUp", "BatDown" }, Sprites(40, bat));
    }

    [Fact]
    public void AnimationWithoutACycleFallsBackToIdle()
    {
        Game.Boot();
        var sprite = Game.Player.GetComponent<SpriteRenderer>();
        // Hurt has frames, so its first one shows. Burrow has no cycle on the player, so the
        // sprite falls back to an idle frame.
        Game.Do("send Player(Clone) Animate Hurt");
        Assert.Equal("Hurt1", sprite.sprite.name);
        Game.Do("send Player(Clone) Animate Burrow");
        Assert.StartsWith("Idle", sprite.sprite.name);
    }

    [Fact]
    public void BurrowedLurkerShowsItsBurrowCycleFromTheStart()
    {
        Game.Boot();
        // The actor at (5, 2) starts burrowed and shows its first burrow frame as soon as the
        // level boots.
        Assert.Equal("Burrow1", Game.Cell(5, 2).Actor.GetComponent<SpriteRenderer>().sprite.name);
    }
}
