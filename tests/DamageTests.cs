/*
 * Drives the first level with typed commands and direct TakeDamage calls, then checks what damage
 * leaves behind: pickups, splatters, sounds, hit points and depth. Each test calls Game.Boot
 * first, which gives a fresh output writer and boots the host with seed 1. After a direct
 * TakeDamage call, Host.Settle runs before the asserts read any result.
 */
using Xunit;

public class DamageTests
{
    [Fact]
    public void PistolKillsTheRatAndTheLastEnemysDeathDescends()
    {
        Game.Boot();
        var lurker = Game.Cell(5, 2).Actor;

        // Two clicks on the rat's cell fire twice. Depth stays 1 because the lurker on (5, 2) is
        // still alive.
        Game.Do("click 3 2", "click 3 2");

        Assert.False(Game.Cell(3, 2).HasActor());
        Assert.True(Game.Cell(3, 2).Contains("EnergyPickup"));
        Assert.Contains("Sound: EnemyHurt", Game.Output.ToString());
        Assert.Contains("Sound: EnemyDeath", Game.Output.ToString());
        Assert.Equal(1, GameController.CurrentDepth);
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Splatter>().Length);

        // The lurker is the last enemy left, so its death moves play to depth 2 and the level
        // screen.
        lurker.TakeDamage(2);
        Host.Settle();

        Assert.Equal(2, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isInLevelScreen());
    }

    [Fact]
    public void ShotAtACrateLeavesItWhole()
    {
        Game.Boot();
        var crate = Game.Cell(0, 2).Actor;

        Game.Do("click 0 2");

        // One shot leaves the crate's single hit point and the same object on its cell, though the
        // fire sound plays.
        Assert.Equal(1, crate.HitPoints);
        Assert.Same(crate, Game.Cell(0, 2).Actor);
        Assert.Contains("Sound: PistolFire", Game.Output.ToString());
    }

    [Fact]
    public void PlayerDeathStartsANewRun()
    {
        Game.Boot();
        var player = Game.Player;
        // Starting from depth 2 makes the drop back to depth 1 after death observable.
        Game.Do("send GameController SkipToLevel 2");
        player.TakeDamage(1);
        Host.Settle();
        Assert.Contains("Sound: PlayerHurt", Game.Output.ToString());

        player.TakeDamage(5);
        Host.Settle();

        Assert.Equal(0, player.HitPoints);
        Assert.Contains("Sound: PlayerDeath", Game.Output.ToString());
        // The old player compares equal to null once its run ends, while Game.Player is a fresh
        // actor with full health.
        Assert.True(player == null && Game.Player != null);
        Assert.Equal(3, Game.Player.HitPoints);
        Assert.Equal(1, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isInLevelScreen());
    }
}
