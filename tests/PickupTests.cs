/*
 * Covers grid pickups and the EnergyPack that holds energy. Walking onto energy or a weapon pickup
 * takes it, fading pickups vanish after a few turns, other actors take only what they can use, and
 * exits change the depth. Sounds and errors are read back as text from Game.Output.
 */
using Gamelogic.Grids2;
using UnityEngine;
using Xunit;

public class PickupTests
{
    static EnergyPack Pack(Component c)
    {
        return c.GetComponent<EnergyPack>();
    }

    [Fact]
    public void WalkingOntoEnergyTakesIt()
    {
        Game.Boot();

        // Two steps east reach (2, 0), where the energy is taken. The cell is left empty, the
        // pickup sound is logged, and a PickupFX clone is spawned.
        Game.Do("key O", "key O");

        Assert.Equal(new GridPoint2(2, 0), Game.Player.Location);
        Assert.Equal(3, Pack(Game.Player).Energy);
        Assert.Empty(Game.Cell(2, 0).GetContents());
        Assert.Contains("Sound: PlayerPickupEnergy", Game.Output.ToString());
        Assert.NotNull(GameObject.Find("PickupFX(Clone)"));
    }

    [Fact]
    public void EnergyPackClampsAndSpendsOnlyWholeAmounts()
    {
        Game.Boot();
        var pack = Pack(Game.Player);
        // Energy is capped at the pack's maximum, 3 here, so adding 5 leaves it at 3.
        pack.AddEnergy(5);
        Assert.Equal(3, pack.Energy);
        // A request is granted only for a resource the pack holds, and only when the whole amount
        // is there. With 3 held, 4 Energy is refused, Ammo is refused, and 3 Energy is granted,
        // which leaves 0.
        foreach (var (name, amount, granted) in new[] { ("Energy", 4, false), ("Ammo", 1, false), ("Energy", 3, true) })
        {
            var ask = new ConsumeResource(name, amount);
            Game.Player.SendMessage("ConsumeResource", ask);
            Assert.Equal(granted, ask.Granted);
        }
        Assert.Equal(0, pack.Energy);
    }

    [Fact]
    public void FadingPickupVanishesAfterItsLifetime()
    {
        Game.Boot();
        Game.Spawn(Prefabs.FadingEnergy, 2, 1);

        // The fading pickup survives four waits and is gone after the fifth.
        Game.Do("key Space", "key Space", "key Space", "key Space");
        Assert.True(Game.Cell(2, 1).Contains("EnergyPickup"));

        Game.Do("key Space");
        Assert.Empty(Game.Cell(2, 1).GetContents());
    }

    [Fact]
    public void OthersTakeOnlyWhatTheyCanAndNeverTheExit()
    {
        Game.Boot();
        // The bats are placed on the energy pickup at (2, 0), the weapon pickup at (1, 2) and the
        // exit at (5, 4).
        var bat = Game.Spawn(Prefabs.Bat, 2, 0);
        Game.Spawn(Prefabs.Bat, 1, 2);
        Game.Spawn(Prefabs.Bat, 5, 4);
        // After 30 frames only the energy is gone, taken by the bat on (2, 0), whose pack now
        // reads 3. The weapon and the exit stay, and the depth does not change.
        Game.Do("frames 30");

        Assert.Empty(Game.Cell(2, 0).GetContents());
        Assert.Equal(3, Pack(bat).Energy);
        Assert.True(Game.Cell(1, 2).Contains("WeaponPickup"));
        Assert.True(Game.Cell(5, 4).Contains("Exit"));
        Assert.Equal(1, GameController.CurrentDepth);
        Assert.DoesNotContain("Error", Game.Output.ToString());
    }

    [Fact]
    public void WeaponPickupArmsThePlayersGun()
    {
        Game.Boot();

        // East and then two steps north reach the weapon pickup at (1, 2). Taking it sets the gun
        // to fire three BulletImpact projectiles with shotgun spread.
        Game.Do("key O", "key I", "key I");

        var gun = Game.Player.GetComponent<SimpleGun>();
        Assert.Same(Prefabs.BulletImpact, gun.ProjectilePrefab);
        Assert.Equal(3, gun.BulletsPerShot);
        Assert.True(gun.ShotgunSpread);
        Assert.False(Game.Cell(1, 2).HasContents());
    }

    [Fact]
    public void ExitDescendsAndWarpExitLoadsItsLevel()
    {
        Game.Boot();
        // A plain exit raises the depth to 2 and opens the level screen.
        Game.Spawn(Prefabs.Exit, 1, 0);
        Game.Do("key O");
        Assert.Equal(2, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isInLevelScreen());
        Assert.DoesNotContain("Error", Game.Output.ToString());

        // Booting again starts over from depth 1. The warp exit loads level 2 straight away and
        // keeps the game running.
        Game.Boot();
        Game.Spawn(Prefabs.WarpExit, 1, 0);
        Game.Do("key O");
        Assert.Equal(2, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isGameRunning());
        Assert.Equal("Wizard(Clone)", Game.Cell(4, 2).Actor.name);
        Assert.DoesNotContain("Error", Game.Output.ToString());
    }
}
