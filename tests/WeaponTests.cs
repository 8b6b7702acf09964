/*
 * Checks the player's weapons through keys and clicks. It covers which weapon each number key
 * selects and what each shot costs in energy, grenades or reloads. Refused shots beep and spend no
 * turn. Cost reads the WeaponCost label, which shows the selected weapon's remaining ammunition or
 * reload state.
 */
using Xunit;

public class WeaponTests
{
    static string Cost()
    {
        return UnityEngine.GameObject.Find("WeaponCost").GetComponent<UnityEngine.UI.Text>().text;
    }

    [Fact]
    public void PistolShootsFreeAndLauncherSpendsAGrenade()
    {
        Game.Boot();

        // The default pistol shot hits the rat at (3, 2). Alpha2 then selects the grenade
        // launcher, and its shot at (1, 2) leaves 2 grenades and 2 energy.
        Game.Do("click 3 2", "key Alpha2", "click 1 2");

        Assert.Equal(1, Game.Cell(3, 2).Actor.HitPoints);
        Assert.Equal(2, Game.Player.GetComponent<EnergyPack>().Energy);
        Assert.Contains("Sound: PistolFire", Game.Output.ToString());
        Assert.Contains("Sound: GrenadeFire", Game.Output.ToString());
        Assert.Equal("2 Grenades", Cost());
    }

    [Fact]
    public void LauncherWithoutAmmoBeepsAndSpendsNoTurn()
    {
        Game.Boot();
        // Three launcher shots use up the grenades, so the fourth click is refused: it beeps and
        // TurnCount does not move.
        Game.Do("key Alpha2", "click 4 0", "click 4 0", "click 4 0");
        var turns = TurnBasedGameLoop.instance.TurnCount;

        Game.Do("click 4 0");

        Assert.Equal(turns, TurnBasedGameLoop.instance.TurnCount);
        Assert.Contains("Sound: ErrorBeep", Game.Output.ToString());
        Assert.Equal("0 Grenades", Cost());
    }

    [Fact]
    public void BurstRifleHitsThreeCellsThenSpendsATurnReloading()
    {
        Game.Boot();
        Game.Spawn(Prefabs.Rat, 3, 1);
        // Alpha3 selects the burst rifle. One shot at (2, 1) damages both the spawned rat at (3,
        // 1) and the rat at (3, 2), and leaves the rifle needing a reload.
        Game.Do("key Alpha3", "click 2 1");
        var rats = new[] { Game.Cell(3, 2).Actor, Game.Cell(3, 1).Actor };
        Assert.All(rats, r => Assert.Equal(1, r.HitPoints));
        Assert.Equal("Needs Reload", Cost());
        var turns = TurnBasedGameLoop.instance.TurnCount;

        // Clicking while empty reloads instead of firing: it takes one turn and damages no one.
        Game.Do("click 2 1");

        Assert.Equal(turns + 1, TurnBasedGameLoop.instance.TurnCount);
        Assert.All(rats, r => Assert.Equal(1, r.HitPoints));
        Assert.Equal("Infinite Ammo", Cost());

        // After another shot and a skip to level 2, the rifle shows Infinite Ammo, so the new
        // level starts it loaded. The next shot empties it again.
        Game.Do("click 2 1", "send GameController SkipToLevel 2");
        Assert.Equal("Infinite Ammo", Cost());
        Game.Do("click 1 0");
        Assert.Equal("Needs Reload", Cost());
    }

    [Fact]
    public void PlasmaPistolSpendsEnergyAndIsRefusedWhenShort()
    {
        Game.Boot();
        var energy = Game.Player.GetComponent<EnergyPack>();
        // The plasma pistol is added straight to the inventory, and adding 5 energy tops it up to
        // the cap of 3.
        Game.Player.GetComponent<Inventory>().AddEquipment((UnityEngine.Transform)UnityEngine.Object.Instantiate(Prefabs.PlasmaPistol));
        energy.AddEnergy(5);
        Assert.Equal(3, energy.Energy);

        Game.Do("key Alpha5", "click 3 2");
        Assert.Equal(2, energy.Energy);
        energy.Energy = 0;
        // With no energy, the second shot is refused with a beep and the rat keeps its 1 hit
        // point.
        Game.Do("click 3 2");

        Assert.Equal(0, energy.Energy);
        Assert.Equal(1, Game.Cell(3, 2).Actor.HitPoints);
        Assert.Contains("Sound: ErrorBeep", Game.Output.ToString());
    }

    [Fact]
    public void LeapPackSpendsEnergyThenReselectsThePreviousItem()
    {
        Game.Boot();
        var energy = Game.Player.GetComponent<EnergyPack>();

        // The grenade launcher is selected first so the leap pack has a previous item to go back
        // to. Leaping to (2, 2) leaves 1 energy and reselects the launcher.
        Game.Do("key Alpha2", "key Alpha4", "click 2 2");

        Assert.Equal(new Gamelogic.Grids2.GridPoint2(2, 2), Game.Player.Location);
        Assert.Equal(1, energy.Energy);
        Assert.Equal("GrenadeLauncher", Game.Player.GetComponent<Inventory>().SelectedItem.name);

        energy.Energy = 0;
        // With no energy the leap fails, so the player stays at (2, 2) and the leap pack stays
        // selected.
        Game.Do("key Alpha4", "click 2 0");

        Assert.Equal(new Gamelogic.Grids2.GridPoint2(2, 2), Game.Player.Location);
        Assert.Equal("LeapPack", Game.Player.GetComponent<Inventory>().SelectedItem.name);
    }
}
