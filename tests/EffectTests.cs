/*
 * Checks area, projectile, knockback and chained actions on the booted first level. Grenades are
 * fired through typed commands. The other effects are handed straight to
 * TurnBasedGameLoop.ExecuteActionImmediate, and Host.Settle lets them finish before the asserts.
 * The chain test shows that part of a chain runs at once and the rest only after settling.
 */
using System.Collections.Generic;
using Gamelogic.Grids2;
using Xunit;

public class EffectTests
{
    [Fact]
    public void GrenadeBlastPushesAndHurtsEveryCellAroundItsImpact()
    {
        Game.Boot();

        // Alpha2 selects the grenade launcher. A grenade aimed at (0, 3) empties (0, 2), while
        // walls remain on (0, 1) and (0, 3).
        Game.Do("key Alpha2", "click 0 3");

        Assert.True(Game.Cell(0, 1).Actor.IsWall && Game.Cell(0, 3).Actor.IsWall);
        Assert.False(Game.Cell(0, 2).HasActor());

        // A blast at (1, 0) reaches the player on (0, 0) and costs one of its three hit points.
        Game.Do("click 1 0");

        Assert.Equal(2, Game.Player.HitPoints);
        Assert.True(Game.Cell(0, 1).Actor.IsWall);
    }

    [Fact]
    public void ExplosionHurtsAndPushesAwayFromItsCenter()
    {
        Game.Boot();
        var center = new GridPoint2(0, 1);

        // Cells within distance 1 of (0, 1) take the blast. The player loses one hit point, and
        // walls end up on (0, 3) and (0, 4), away from the centre.
        TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionExplode(center, GameMap.GetPointsWithinDistance(center, 1), "Blast", "Explosion"));
        Host.Settle();

        Assert.Equal(2, Game.Player.HitPoints);
        Assert.True(Game.Cell(0, 3).Actor.IsWall && Game.Cell(0, 4).Actor.IsWall);
        Assert.Contains("Sound: Explosion", Game.Output.ToString());
    }

    [Fact]
    public void DrainBoltHurtsAndDrainsEnergy()
    {
        Game.Boot();
        var rat = Game.Cell(3, 2).Actor;

        // The bolt from the rat to (0, 0) takes one hit point and one energy, bringing energy from
        // 2 down to 1.
        TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionAttackProjectile(rat, new GridPoint2(0, 0), Prefabs.DrainBolt, "WizardFire"));
        Host.Settle();

        Assert.Equal(2, Game.Player.HitPoints);
        Assert.Equal(1, Game.Player.GetComponent<EnergyPack>().Energy);
    }

    [Fact]
    public void KnockbackSlidesUntilTheFirstCellThatIsNotFree()
    {
        Game.Boot();
        var rat = Game.Cell(3, 2).Actor;
        var cells = new List<GridPoint2> { new GridPoint2(0, 0), rat.Location };

        // Strength 3 towards the south-east. The player stays on (0, 0), while the rat slides from
        // (3, 2) through (4, 1) to (5, 0), and its transform follows the move.
        TurnBasedGameLoop.instance.ExecuteActionImmediate(new ActionAttackKnockback(3, cells, FlatHexPoints.SouthEast));
        Host.Settle();

        Assert.Equal(new GridPoint2(0, 0), Game.Player.Location);
        Assert.Same(rat, Game.Cell(5, 0).Actor);
        Assert.False(Game.Cell(4, 1).HasActor() || Game.Cell(3, 2).HasActor());
        Assert.Equal(Game.Cell(5, 0).transform.position, rat.transform.position);
    }

    [Fact]
    public void ChainRunsFollowupsInOrderUntilOneAborts()
    {
        Game.Boot();
        var log = "";
        var chain = new CodeAction(() => { log += "a"; return ActionResult.SuccessOnlyAffectedSelf; });
        chain.AppendToChain(new ActionWait(0, () => log += "w"));
        chain.AppendToChain(new CodeAction(() => { log += "b"; return ActionResult.Abort; }));
        chain.AppendToChain(new CodeAction(() => { log += "c"; return ActionResult.SuccessOnlyAffectedSelf; }));

        TurnBasedGameLoop.instance.ExecuteActionImmediate(chain);
        // Right after execution only a and b have run. The wait's callback is still pending, and
        // b's abort keeps c from ever running.
        Assert.Equal("ab", log);
        Host.Settle();

        // Settling runs the wait's callback, after b.
        Assert.Equal("abw", log);
        var none = new CodeAction(null);
        none.Perform();
        // A CodeAction with no function aborts when performed.
        Assert.Equal(ActionResult.Abort, none.Result);
    }
}
