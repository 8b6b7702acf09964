/*
 * Tests the level screen between depths. Descending stops play and shows three upgrade buttons,
 * named Upgrade1 to Upgrade3, whose offers can be hovered and clicked. Picking an offer resumes
 * play at the next depth with the upgrade applied. The helpers find buttons and UI texts by
 * GameObject name. Offers come from UpgradeLibrary, which loses each picked offer and refills on a
 * new run, and LoseGame resets the depth to 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    static UpgradeButton[] Buttons()
    {
        // The buttons are looked up again on every call, so the result reflects whatever offers
        // the screen shows at that moment.
        return Enumerable.Range(1, 3).Select(i => GameObject.Find("Upgrade" + i).GetComponent<UpgradeButton>()).ToArray();
    }

    static string[] Shown()
    {
        // Titles are sorted so tests can compare the shown offers without depending on which
        // button holds which offer.
        return Buttons().Select(b => b.Offer.Title).OrderBy(t => t).ToArray();
    }

    static string Button(string title)
    {
        // Returns the button's GameObject name, which is the name used in send commands. First
        // throws if no button offers the title.
        return Buttons().First(b => b.Offer.Title == title).name;
    }

    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void DescendOffersUpgradesAndPickingOneStartsTheLevelWithIt()
    {
        Game.Boot();
        var game = GameController.Instance;
        Assert.True(game.isGameRunning());
        Assert.Equal(1, GameController.CurrentDepth);
        Assert.Equal("Rat(Clone)", Game.Cell(3, 2).Actor.name);

        // Descend leaves the running state and opens the level screen for depth 2, as DepthText
        // shows.
        Game.Do("send GameController Descend");
        Assert.True(game.isInLevelScreen());
        Assert.False(game.isGameRunning());
        Assert.Equal("Level 2", Text("DepthText"));
        var battery = Button("Bigger Battery");
        Assert.Equal("Bigger Battery icon", GameObject.Find(battery).GetComponent<Image>().sprite.name);
        // Pointer enter fills the Title and Description texts with the offer, and pointer exit
        // empties Title again.
        Game.Do("send " + battery + " OnPointerEnter");
        Assert.Equal("Bigger Battery", Text("Title"));
        Assert.StartsWith("One more energy", Text("Description"));
        Game.Do("send " + battery + " OnPointerExit");
        Assert.Equal("", Text("Title"));

        // Clicking resumes play at depth 2, with a wizard at (4, 2) and the player back at (0, 0).
        // Bigger Battery raised MaxEnergy to 4 while Energy reads 3.
        Game.Do("send " + battery + " OnClick");
        Assert.True(game.isGameRunning());
        Assert.Equal("Wizard(Clone)", Game.Cell(4, 2).Actor.name);
        Assert.Same(Game.Player, Game.Cell(0, 0).Actor);
        var pack = Game.Player.GetComponent<EnergyPack>();
        Assert.Equal((3, 4), (pack.Energy, pack.MaxEnergy));
    }

    [Fact]
    public void OffersFollowDepthRangeLeaveWhenPickedAndRefillOnANewRun()
    {
        Game.Boot();
        Game.Do("send GameController Descend");
        // Right after boot, the depth-2 screen shows exactly these three offers.
        Assert.Equal(new[] { "Bigger Battery", "Patch Up", "Plasma Pistol" }, Shown());

        // Picking Bigger Battery removes it from the library, so the count is one below the full
        // prefab list, and another offer such as Medkit can show up.
        Game.Do("send " + Button("Bigger Battery") + " OnClick", "send GameController Descend");
        Assert.Equal(Prefabs.Offers.Count - 1, UpgradeLibrary.instance.Offers.Count);
        Assert.Contains("Medkit", Shown());

        // LoseGame starts a new run. The library holds every offer again, and the first choice
        // includes Spiked Knuckles instead of Plasma Pistol.
        Game.Do("send GameController LoseGame");
        Assert.Equal(new[] { "Bigger Battery", "Patch Up", "Spiked Knuckles" }, Shown());
        Assert.Equal(Prefabs.Offers.Count, UpgradeLibrary.instance.Offers.Count);
    }

    [Fact]
    public void UpgradesHealEquipAndArmThePlayerForTheRun()
    {
        Game.Boot();
        // LoseGame comes first so the run starts on the level screen, whose offers include Spiked
        // Knuckles.
        Game.Do("send GameController LoseGame");
        Game.Do("send " + Button("Spiked Knuckles") + " OnClick", "send GameController Descend");
        Game.Do("send " + Button("Plasma Pistol") + " OnClick", "send GameController Descend");
        // Hit points are lowered to 1 so Patch Up's healing shows: it brings them back to 3.
        Game.Player.HitPoints = 1;
        // Alpha5 selects the slot that, after these picks, shows the Plasma Pistol title.
        Game.Do("send " + Button("Patch Up") + " OnClick", "key Alpha5");

        Assert.Equal(3, Game.Player.HitPoints);
        Assert.Equal(3, Game.Player.GetComponent<EnergyPack>().Energy);
        Assert.Equal("Plasma Pistol", Text("WeaponTitle"));
        // Spiked Knuckles is instantiated as a child of the player's transform.
        Assert.Same(Game.Player.transform, GameObject.Find("SpikedKnuckles(Clone)").transform.parent);
    }

    [Fact]
    public void WarpSkipsTheScreenAndLosingStartsANewRun()
    {
        Game.Boot();
        var player = Game.Player;
        // SkipToLevel loads depth 2 directly without the level screen, so the game keeps running.
        Game.Do("send GameController SkipToLevel 2");
        Assert.Equal(2, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isGameRunning());
        Assert.Equal("Wizard(Clone)", Game.Cell(4, 2).Actor.name);

        Game.Do("send GameController LoseGame");
        // Unity's overloaded == reports the destroyed player as null. A new player exists
        // afterwards, and it holds the only Inventory in the scene.
        Assert.True(player == null);
        Assert.Equal(1, GameController.CurrentDepth);
        Assert.True(GameController.Instance.isInLevelScreen());
        Assert.Same(Game.Player.GetComponent<Inventory>(), Object.FindObjectsOfType<Inventory>().Single());
    }
}
