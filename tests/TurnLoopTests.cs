/*
 * Checks the turn loop and its actor list. A player action updates the grid at once, but the other
 * actors act and TurnCount rises only after the action's render settles. In TurnLoopActorList, an
 * actor with a lower TurnOrderPriority is served before actors that arrived earlier, and the rest
 * follow arrival order.
 */
using UnityEngine;
using Xunit;
using Gamelogic.Grids2;

public class TurnLoopTests
{
    [Fact]
    public void PlayerMoveLetsTheOthersActAfterItsRenderAndCountsTheTurn()
    {
        Game.Boot();
        var loop = TurnBasedGameLoop.instance;
        var turns = loop.TurnCount;
        var rat = Game.Cell(3, 2).Actor;

        Engine.PressKey(KeyCode.I);
        // After one frame the player already occupies (0, 1), but the turn has not been counted
        // yet. Host.Settle runs until the render ends and the turn completes.
        Engine.RunFrame();
        Assert.Same(Game.Player, Game.Cell(0, 1).Actor);
        Assert.Equal(turns, loop.TurnCount);
        Host.Settle();
        Assert.Equal(turns + 1, loop.TurnCount);
        Assert.Equal(1, Scoreboard.instance.ActionsRemaining);

        Game.Do("key O");
        Assert.NotEqual(new GridPoint2(3, 2), rat.Location);
        // The private turnActorList field is read by reflection so its actor count can be watched.
        var order = (ITurnLoopActorList)typeof(TurnBasedGameLoop).GetField("turnActorList",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(loop);
        var count = order.ActorCount;
        // The destroyed rat is gone from the turn order after the next turn. The Space press is
        // the third counted turn since the start.
        Object.Destroy(rat.gameObject);
        Game.Do("key Space");
        Assert.Equal(count - 1, order.ActorCount);
        Assert.Equal(turns + 3, loop.TurnCount);
    }

    [Fact]
    public void TurnOrderFollowsPriorityAndArrival()
    {
        Game.Boot();
        var list = new TurnLoopActorList();
        var p = Game.Player;
        var a = Game.Spawn(Prefabs.Rat, 5, 0).GetComponent<Actor>();
        var b = Game.Spawn(Prefabs.Rat, 5, 1).GetComponent<Actor>();
        var c = Game.Spawn(Prefabs.Rat, 4, 1).GetComponent<Actor>();
        c.TurnOrderPriority = -1;
        list.AddActor(p);
        list.AddActor(a);
        list.AddActor(b);
        // The player was added first, so it comes up first.
        Assert.Same(p, list.GetNextActor());
        list.AddActor(c);

        // c was added later with priority -1, yet it goes next, then a, b and the player in
        // arrival order. After c is removed, the cycle continues with a, and three actors remain.
        Assert.Same(c, list.GetNextActor());
        Assert.Same(a, list.GetNextActor());
        Assert.Same(b, list.GetNextActor());
        Assert.Same(p, list.GetNextActor());
        list.RemoveActor(c);
        Assert.Same(a, list.GetNextActor());
        Assert.Equal(3, list.ActorCount);

        // Removing the only actor and then adding another leaves the list able to return the new
        // one.
        var lone = new TurnLoopActorList();
        lone.AddActor(p);
        lone.RemoveActor(p);
        lone.AddActor(a);
        Assert.Same(a, lone.GetNextActor());
    }
}
