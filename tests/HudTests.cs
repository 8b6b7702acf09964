/*
 * Checks the HUD objects found by name: health and energy pips, stat texts, depth, the level 1
 * hint and the weapon panel. Each pip row has four Image objects named with the type, "Pip" and 1
 * to 4, and each is read by its sprite's name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static string[] Pips(string type)
    {
        return Enumerable.Range(1, 4).Select(i => GameObject.Find(type + "Pip" + i).GetComponent<Image>().sprite.name).ToArray();
    }

    [Fact]
    public void HudShowsPipsStatsDepthWeaponAndLevelHint()
    {
        Game.Boot();
        // Three of three hit points fill three pips, and the fourth slot shows none. With energy
        // at 2 of 3, the third pip is empty.
        Assert.Equal(new[] { "PipFull", "PipFull", "PipFull", "PipNone" }, Pips("Health"));
        Assert.Equal(new[] { "PipFull", "PipFull", "PipEmpty", "PipNone" }, Pips("Energy"));
        Assert.Equal("Actions: 1", Text("ActionsText"));
        Assert.Equal("Rescues: 0", Text("RescuesText"));
        Assert.Equal("Level 1", Text("DepthText"));
        Assert.True(GameObject.Find("Level1Hint").GetComponent<SpriteRenderer>().enabled);

        // Alpha2 selects the grenade launcher, whose panel shows 3 grenades.
        Game.Do("key Alpha2");
        Assert.Equal("Grenade Launcher", Text("WeaponTitle"));
        Assert.Equal("3 Grenades", Text("WeaponCost"));
        Assert.StartsWith("Lobs a grenade", Text("WeaponLongDesc"));
        Assert.Equal("Grenade Launcher picture", GameObject.Find("WeaponImage").GetComponent<Image>().sprite.name);

        // At level 2 the depth text changes and the level 1 hint is hidden.
        Game.Do("send GameController SkipToLevel 2");
        Assert.Equal("Level 2", Text("DepthText"));
        Assert.False(GameObject.Find("Level1Hint").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void HudFollowsCostAndEnergyDuringPlay()
    {
        Game.Boot();
        // One grenade fired at (3, 1) leaves 2.
        Game.Do("key Alpha2", "hover 3 1", "click 3 1");
        Assert.Equal("2 Grenades", Text("WeaponCost"));

        // After two O turns energy is 3, and the pips match it.
        Game.Do("key O", "key O");
        Assert.Equal(3, Game.Player.GetComponent<EnergyPack>().Energy);
        Assert.Equal(new[] { "PipFull", "PipFull", "PipFull", "PipNone" }, Pips("Energy"));
    }

    [Fact]
    public void WeaponPreviewShowsTheNewPlayersWeaponAfterALostRun()
    {
        Game.Boot();
        // Losing with the grenade launcher selected and then clicking Upgrade1 starts a new
        // player, and the preview shows that player's weapon, the pistol.
        Game.Do("key Alpha2", "send GameController LoseGame", "send Upgrade1 OnClick");
        Assert.Equal("Pistol", Text("WeaponTitle"));
    }
}
