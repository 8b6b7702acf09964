using Xunit;

public class TurnLoopTests
{
    [Fact]
    public void PlayerMoveLetsTheOthersActAndCountsTheTurn()
    {
        Game.Boot();
        var turns = TurnBasedGameLoop.instance.TurnCount;

        Game.Do("key I");

        Assert.Equal(new Gamelogic.Grids2.GridPoint2(0, 1), Game.Player.Location);
        Assert.Same(Game.Player, Game.Cell(0, 1).Actor);
        Assert.Equal(turns + 1, TurnBasedGameLoop.instance.TurnCount);
        Assert.Equal(1, Scoreboard.instance.ActionsRemaining);
    }
}
