/*
 * Drives a booted game with scripted keys, hovers and clicks, and checks how the selected
 * inventory item marks aimable cells and previews its impact, and how crates affect line of sight
 * and field of view. Each test calls Game.Boot first, so the assertions rely on the booted layout,
 * with a rat at (3, 2) and crates at (0, 2) and (0, 3).
 */
using System.Collections.Generic;
using Gamelogic.Grids2;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void KeysSelectTheItemThatMarksAimableCellsAndHoverPreviewsItsImpact()
    {
        Game.Boot();
        // TurnCount is taken before any input so the end of the test can show that the click hit
        // the rat without advancing the turn counter.
        var turns = TurnBasedGameLoop.instance.TurnCount;
        Assert.True(Game.Cell(3, 2).IsAimable);
        Assert.False(Game.Cell(0, 3).IsAimable);
        var aimable = new List<GridPoint2>();
        // The selected item answers GetAimableCells by filling the passed list, which has to agree
        // with each cell's IsAimable flag checked above.
        Game.Player.GetComponent<Inventory>().SelectedItem.SendMessage("GetAimableCells", aimable);
        Assert.Contains(new GridPoint2(3, 2), aimable);
        Assert.DoesNotContain(new GridPoint2(0, 3), aimable);

        // Alpha2 then Alpha6 change the selection, so (0, 3) becomes aimable and (3, 2) does not.
        // Hovering (1, 1) highlights it together with (2, 0) and (0, 2), but not (3, 0).
        Game.Do("key Alpha2", "key Alpha6", "hover 1 1");

        Assert.True(Game.Cell(0, 3).IsAimable);
        Assert.False(Game.Cell(3, 2).IsAimable || Game.Cell(0, 0).IsAimable);
        Assert.True(Game.Cell(1, 1).HighLight && Game.Cell(2, 0).HighLight && Game.Cell(0, 2).HighLight);
        Assert.False(Game.Cell(3, 0).HighLight);

        // After the click, (3, 2) is no longer highlighted, the rat there is left with 2 hit
        // points, and TurnCount still equals the value taken at the start.
        Game.Do("hover 3 2", "click 3 2");

        Assert.False(Game.Cell(3, 2).HighLight);
        Assert.Equal(turns, TurnBasedGameLoop.instance.TurnCount);
        Assert.Equal(2, Game.Cell(3, 2).Actor.HitPoints);
    }

    [Fact]
    public void CratesBlockLineOfSightButNotTheCellsTheyStandOn()
    {
        Game.Boot();
        var from = new GridPoint2(0, 0);

        // From (0, 0), the crate's cell (0, 2) is visible but the cell behind it, (0, 3), is not,
        // and looking back from (0, 4) fails as well.
        Assert.True(CombatLib.HasClearLOSCollider(from, new GridPoint2(0, 2)));
        Assert.False(CombatLib.HasClearLOSCollider(from, new GridPoint2(0, 3)));
        Assert.True(CombatLib.HasClearLOSCollider(new GridPoint2(1, 0), new GridPoint2(1, 3)));
        Assert.False(CombatLib.HasClearLOSCollider(new GridPoint2(0, 4), from));
        Assert.DoesNotContain(new GridPoint2(0, 4), CombatLib.GetFOV(Game.Player));
        // Clearing BlocksLineOfSight on both crates is what brings (0, 4) into the player's field
        // of view.
        Game.Cell(0, 2).Actor.BlocksLineOfSight = false;
        Game.Cell(0, 3).Actor.BlocksLineOfSight = false;
        Assert.Contains(new GridPoint2(0, 4), CombatLib.GetFOV(Game.Player));
    }
}
