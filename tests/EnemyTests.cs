/*
 * Checks enemy turns on the booted first level: when the rat and the lurker start to act, how the
 * lurker evolves, when the wizard winds up and fires, and which way actors face. Turns are
 * advanced with the O and Space keys. Distance is the pointy-hex norm of an actor's offset from
 * the player.
 */
using System;
using Gamelogic.Grids2;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    static int Distance(Actor a)
    {
        return PointyHexPoint.HexNorm(a.Location - Game.Player.Location);
    }

    /// <summary>
    /// Asserts that the transform's up direction, (-sin z, cos z), points at the target within
    /// 0.01. For example, a target straight to the right needs z = -90, which gives (1, 0).
    /// </summary>
    internal static void Faces(Transform t, Vector3 target)
    {
        var dir = ((Vector2)(target - t.position)).normalized;
        var angle = t.eulerAngles.z * Math.PI / 180;
        Assert.Equal(dir.x, -Math.Sin(angle), 0.01);
        Assert.Equal(dir.y, Math.Cos(angle), 0.01);
    }

    [Fact]
    public void RatWaitsUntilThePlayerIsNearThenHuntsThem()
    {
        Game.Boot();
        var rat = Game.Cell(3, 2).Actor;

        // After one turn the rat on (3, 2), five cells from the player, has not moved.
        Game.Do("key O");
        Assert.Equal(new GridPoint2(3, 2), rat.Location);

        // On the next turn it closes to distance 2, and the map's cell holds it at its new place.
        Game.Do("key O");
        Assert.Equal(2, Distance(rat));
        Assert.Same(rat, GameMap.Cell[rat.Location].Actor);
    }

    [Fact]
    public void LurkerWakesForNearbyEnergyThenEatsItAndEvolvesOnce()
    {
        Game.Boot();
        var lurker = Game.Cell(5, 2).Actor;
        Game.Spawn(Prefabs.EnergyPickup, 4, 2);

        Game.Do("key Space");
        Assert.Equal(new GridPoint2(5, 2), lurker.Location);
        // On the first turn the lurker stays put and shows its idle sprite.
        Assert.Equal("Idle1", lurker.GetComponent<SpriteRenderer>().sprite.name);

        Game.Do("key Space");
        // On the second turn it steps onto the pickup and eats it, raising its hit points to 3 and
        // its scale to 1.65.
        Assert.Equal(new GridPoint2(4, 2), lurker.Location);
        Assert.False(Game.Cell(4, 2).HasContents());
        Assert.Equal(3, lurker.MaxHitPoints);
        Assert.Equal(3, lurker.HitPoints);
        Assert.Equal(1.65f, lurker.transform.localScale.x, 3);
        // A second Evolve changes neither value. Splitting the output on the sound gives 2 parts,
        // so the sound played once.
        lurker.SendMessage("Evolve");
        Assert.Equal(3, lurker.MaxHitPoints);
        Assert.Equal(1.65f, lurker.transform.localScale.x, 3);
        Assert.Equal(2, Game.Output.ToString().Split("Sound: EnemyEvolve").Length);
    }

    [Fact]
    public void WizardWindsUpOnlyInSightThenShoots()
    {
        Game.Boot();
        Game.Spawn(Prefabs.Wizard, 0, 4);
        Game.Do("key Space");
        // A wizard on (0, 4) makes no wind-up sound after a turn.
        Assert.DoesNotContain("WizardWindUp", Game.Output.ToString());

        var wizard = Game.Spawn(Prefabs.Wizard, 3, 0).GetComponent<Actor>();
        Game.Do("key Space");
        // The wizard on (3, 0) winds up without moving or dealing damage, then fires on the next
        // turn.
        Assert.Contains("Sound: WizardWindUp", Game.Output.ToString());
        Assert.Equal(3, Game.Player.HitPoints);
        Assert.Equal(new GridPoint2(3, 0), wizard.Location);

        Game.Do("key Space");
        Assert.Equal(2, Game.Player.HitPoints);
    }

    [Fact]
    public void RatFacesThePlayerAndThePlayerFacesTheMouse()
    {
        Game.Boot();
        Game.Do("key O", "hover 0 4");
        Faces(Game.Cell(3, 2).Actor.transform, Game.Player.transform.position);
        Faces(Game.Player.transform, Game.Cell(0, 4).transform.position);
    }
}
