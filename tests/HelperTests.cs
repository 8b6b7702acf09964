/*
 * Checks CombatLib's field of view, distance, closest-cell and facing helpers on the booted first
 * level, then two list extensions on their own.
 */
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids2;
using UnityEngine;
using Xunit;

public class HelperTests
{
    static GridPoint2 P(int x, int y)
    {
        return new GridPoint2(x, y);
    }

    [Fact]
    public void FieldOfViewHidesCellsBehindCratesOnly()
    {
        Game.Boot();
        var fov = CombatLib.GetFOV(Game.Player);

        // The crate on (0, 2) is seen but hides (0, 3) behind it. The rat on (3, 2) sees 30 cells,
        // and a null actor sees none.
        Assert.Contains(P(0, 2), fov);
        Assert.DoesNotContain(P(0, 3), fov);
        Assert.Equal(30, CombatLib.GetFOV(Game.Cell(3, 2).Actor).Count);
        Assert.Empty(CombatLib.GetFOV(null));

        var stray = new GameObject("Stray");
        stray.AddComponent<CircleCollider2D>();
        stray.transform.position = Game.Cell(1, 1).transform.position;
        ((System.Collections.IDictionary)typeof(CombatLib).GetField("Distance_PointsToCheckCache",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        // A stray collider on (1, 1) does not hide (2, 2). The private distance cache is emptied
        // through reflection first, so this call works from fresh data.
        Assert.Contains(P(2, 2), CombatLib.GetFOV(Game.Player));
    }

    [Fact]
    public void ClosestToPlayerDrawsFromFreeCellsAtTheLeastDistance()
    {
        Game.Boot();
        Assert.Equal(5, CombatLib.GetDistanceToPlayer(P(3, 2)));
        var points = new[] { P(0, 2), P(3, 0), P(1, 1), P(5, 0), P(4, 1) };
        // (0, 2) is nearest but the crate fills it, so the draw comes from free points at the
        // least distance. Four equal results show (1, 1) is the only such point.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(P(1, 1), CombatLib.GetClosestToPlayer(points));
        }
        // With only the crate's cell and (3, 0) to choose from, the free (3, 0) wins.
        Assert.Equal(P(3, 0), CombatLib.GetClosestToPlayer(new[] { P(0, 2), P(3, 0) }));
    }

    [Fact]
    public void RotateToFaceTurnsTowardsTheTargetButNotOntoItself()
    {
        Game.Boot();
        var t = Game.Player.transform;
        var target = Game.Cell(2, 3).transform.position;
        CombatLib.RotateToFace(t, target);
        EnemyTests.Faces(t, target);
        // Facing its own position leaves the previous rotation unchanged.
        CombatLib.RotateToFace(t, t.position);
        EnemyTests.Faces(t, target);
    }

    [Fact]
    public void DrawAndTakeUntilIncluding()
    {
        // An empty list draws null. TakeUntilIncluding keeps items up to and including the first
        // match, here {1, 2}. It keeps all items when none match, and nothing from an empty input.
        Assert.Null(new List<string>().DrawFromAtRandom());
        Assert.Equal("a", new List<string> { "a" }.DrawFromAtRandom());
        var list = new[] { 1, 2, 3, 2 };
        Assert.Equal(new[] { 1, 2 }, list.TakeUntilIncluding(i => i == 2));
        Assert.Equal(list, list.TakeUntilIncluding(i => i == 9));
        Assert.Empty(new int[0].TakeUntilIncluding(i => true));
    }
}
