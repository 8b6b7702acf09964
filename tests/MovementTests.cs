/*
 * Checks grid movement driven by keys and by direct actions. Keys move, attack or wait, and
 * bumping crates pushes them. ActionMove and ActionAttackKnockback stop at the map edge or at a
 * blocked cell. The tests rely on the booted layout, with the player at (0, 0), crates at (0, 2)
 * and (0, 3), and y = 4 as the last row.
 */
using System.Collections.Generic;
using Xunit;
using Gamelogic.Grids2;

public class MovementTests
{
    static Actor Rat(int x, int y)
    {
        return Game.Spawn(Prefabs.Rat, x, y).GetComponent<Actor>();
    }

    [Fact]
    public void KeysMoveHitAndWait()
    {
        Game.Boot();
        Game.Do("key I");
        Assert.Same(Game.Player, Game.Cell(0, 1).Actor);
        var rat = Rat(1, 1);

        // O is aimed at the rat's cell, so the player stays put and the rat loses a hit point.
        // Keypad3 hits it again, down to 0.
        Game.Do("key O");
        Assert.Equal(new GridPoint2(0, 1), Game.Player.Location);
        Assert.Equal(1, rat.HitPoints);
        Game.Do("key Keypad3");
        Assert.Equal(0, rat.HitPoints);
        var turns = TurnBasedGameLoop.instance.TurnCount;
        // Space waits: TurnCount goes up by one and the player stays in place.
        Game.Do("key Space");
        Assert.Equal(turns + 1, TurnBasedGameLoop.instance.TurnCount);
        Assert.Equal(new GridPoint2(0, 1), Game.Player.Location);
    }

    [Fact]
    public void BumpsMoveHitAndPunchCrates()
    {
        Game.Boot();
        // W takes the same northward step as I.
        Game.Do("key W");
        Assert.Same(Game.Player, Game.Cell(0, 1).Actor);
        var rat = Rat(1, 1);

        // E bumps the rat at (1, 1) and deals one point of damage without moving the player.
        Game.Do("key E");
        Assert.Equal(1, rat.HitPoints);
        // Bumping the crate keeps the player at (0, 1) and pushes the crate away, so (0, 2) ends
        // up empty while (0, 3) and (0, 4) hold walls.
        Game.Do("key W");
        Assert.Equal(new GridPoint2(0, 1), Game.Player.Location);
        Assert.True(Game.Cell(0, 3).Actor.IsWall);
        Assert.True(Game.Cell(0, 4).Actor.IsWall);
        Assert.False(Game.Cell(0, 2).HasActor());
    }

    [Fact]
    public void PushedCratesShoveEachOtherUpToTheMapsEdge()
    {
        Game.Boot();
        var near = Game.Cell(0, 2).Actor;
        var far = Game.Cell(0, 3).Actor;

        // Two steps north push the near crate into the far one, which moves up to (0, 4), the last
        // row.
        Game.Do("key I", "key I");
        Assert.Equal(new GridPoint2(0, 3), near.Location);
        Assert.Equal(new GridPoint2(0, 4), far.Location);
        // At the edge there is no room for further pushes, so both crates stay and the player
        // stops at (0, 2). No exception appears in the log.
        Game.Do("key I", "key I");
        Assert.Same(near, Game.Cell(0, 3).Actor);
        Assert.Same(far, Game.Cell(0, 4).Actor);
        Assert.Equal(new GridPoint2(0, 2), Game.Player.Location);
        Assert.DoesNotContain("Exception", Game.Output.ToString());
    }

    [Fact]
    public void MoveAbortsOffTheMapAndOntoAnActor()
    {
        Game.Boot();
        var player = Game.Player;
        var loop = TurnBasedGameLoop.instance;

        // The first target lies off the map and the second holds a crate, so both moves abort and
        // leave the player and its cell unchanged. The render pipeline still ends up finished.
        loop.ExecuteActionImmediate(new ActionMove(player, player.Location, new GridPoint2(0, -1)));
        loop.ExecuteActionImmediate(new ActionMove(player, player.Location, new GridPoint2(0, 2)));
        Assert.Equal(new GridPoint2(0, 0), player.Location);
        Assert.Same(player, Game.Cell(0, 0).Actor);
        Assert.True(Game.Cell(0, 2).Actor.IsWall);
        Assert.True(loop.GetComponent<RenderPipeline>().Finished());
    }

    [Fact]
    public void KnockbackStopsBeforeABlockedCellOrTheMapsEdge()
    {
        Game.Boot();
        var rat = Game.Cell(3, 2).Actor;
        var cells = new List<GridPoint2> { new GridPoint2(0, 0), new GridPoint2(3, 2) };

        // A knockback of 3 to the north on (0, 0) and (3, 2) stops the player at (0, 1), just
        // before the crate at (0, 2). The rat stops at (3, 4) on the last row.
        TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionAttackKnockback(3, cells, FlatHexPoints.North));
        Assert.Same(Game.Player, Game.Cell(0, 1).Actor);
        Assert.Equal(new GridPoint2(0, 1), Game.Player.Location);
        Assert.Same(rat, Game.Cell(3, 4).Actor);
        Assert.Equal(new GridPoint2(3, 4), rat.Location);
    }
}
