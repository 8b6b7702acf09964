/*
 * Checks the text of the CellLabel object while the mouse hovers over map cells, and the ordering
 * rules of Description on its own. Hovering shows the actor's description and HP first, then
 * anything lying on the cell. Leaving the map blanks the label and removes the Highlight object.
 * The last test needs no booted game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DescriptionTests
{
    static string Label()
    {
        return GameObject.Find("CellLabel").GetComponent<Text>().text;
    }

    [Fact]
    public void HoveringACellDescribesItsActorThenWhatLiesThere()
    {
        Game.Boot();
        Game.Do("hover 0 0");
        Assert.Equal("You, the delver.\nHP 3/3\nEnergy 2/3", Label());

        Game.Do("hover 2 0");
        Assert.Equal("Energy cell: +1 energy\n", Label());
        Assert.Equal(Game.Cell(2, 0).transform.position, GameObject.Find("Highlight").transform.position);

        Game.Spawn(Prefabs.Rat, 2, 0);
        Game.Do("hover 2 0");
        // With a rat spawned on the pickup's cell, the rat's text and HP come first and the
        // pickup's line follows.
        Assert.Equal("A rat. It hunts you once it notices you.\nHP 2/2\nEnergy cell: +1 energy\n", Label());
    }

    [Fact]
    public void LabelClearsOffTheMapAndFallsBackToTheName()
    {
        Game.Boot();
        // An empty description falls back to the object's name, here that of a cloned prefab.
        Game.Cell(0, 2).Actor.GetComponent<Describable>().Description = "";
        Game.Do("hover 0 2");
        Assert.Equal("Wall(Clone)\nHP 1/1", Label());

        // (100, 100) lies off the map, so the next frame clears the label.
        Engine.MoveMouse(new Vector3(100, 100, 0));
        Engine.RunFrame();
        Assert.Equal("", Label());
        Assert.Null(GameObject.Find("Highlight"));
    }

    [Fact]
    public void EnemiesDescribeTheirState()
    {
        Game.Boot();
        Game.Spawn(Prefabs.EnergyPickup, 4, 2);
        Game.Spawn(Prefabs.Wizard, 3, 0);
        // After one turn the wizard in sight is winding up, and its label also lists move values
        // from its cell.
        Game.Do("key Space", "hover 3 0");
        Assert.Contains("\n<color=orange>Ready to shoot!</color>", Label());
        Assert.Contains("Move Values from (3, 0):", Label());

        // After a second turn the lurker from (5, 2) has moved onto (4, 2) and eaten the pickup,
        // so that cell's label reports the evolution.
        Game.Do("key Space", "hover 4 2");
        Assert.Contains("\n<color=orange><b>Evolved</b></color> (ate energy)", Label());
    }

    [Fact]
    public void MainTextComesFirstAndEqualPrioritiesKeepTheirOrder()
    {
        var d = new Description();
        d.AddExtra("\nE1");
        d.AddText("P5", 5);
        d.AddMain("M1");
        d.AddExtra("E2");
        d.AddMain("M2\n");
        // Plain text joins the parts in the order main, priority, extras: "M1" + "M2\n" + "P5" +
        // "\nE1" + "E2".
        Assert.Equal("M1M2\nP5\nE1E2", d.GetText());
        // With true, each part gains a newline unless it already ends in one, so "M2\n" stays as
        // it is and "\nE1" becomes "\nE1\n".
        Assert.Equal("M1\nM2\nP5\n\nE1\nE2\n", d.GetText(true));
    }
}
