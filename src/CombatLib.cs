/*
 * Static helpers for hex-grid combat: distances to the player, picking the nearest free cell,
 * turning a transform toward a point, and a line-of-sight field of view. Line of sight casts a
 * circle between two cell centres and tests each cell hit against a blocking rule. The cells hit
 * are cached per offset between the two points, so later checks with the same offset reuse them,
 * shifted by the start point, instead of casting again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids2;
using System;
using System.Diagnostics;

public class CombatLib
{
    private static Actor player = null;
    public static Actor Player
    {
        get
        {
            // The player is looked up by object name once and kept in a static field for later
            // calls.
            if (player == null)
            {
                player = GameObject.Find("Player(Clone)").GetComponent<Actor>();
            }
            return player;
        }
    }

    public static int GetDistanceToPlayer(GridPoint2 point)
    {
        // Hex norm of the offset between the player and the point, so the player's own cell gives
        // 0.
        return Gamelogic.Grids2.PointyHexPoint.HexNorm(CombatLib.Player.Location.Subtract(point));
    }
    /// <summary>
    /// The minimum is taken over the available points only; with none available the draw gets an
    /// empty list.
    /// </summary>
    public static GridPoint2 GetClosestToPlayer(IEnumerable<GridPoint2> points)
    {
        // The nullable cast lets Min return null instead of throwing when no point is available.
        int? closest = points.Where(p => GameMap.Available(p)).Min(p => (int?)GetDistanceToPlayer(p));

        // Every available point tied at the minimum distance is kept, so the random draw breaks
        // ties.
        List<GridPoint2> pointsClosestToPlayer = points.Where(p => GameMap.Available(p)).Where(p => GetDistanceToPlayer(p) == closest).ToList();
        return pointsClosestToPlayer.DrawFromAtRandom();
    }

    public static void RotateToFace(Transform subject, Vector2 target)
    {
        Vector2 dir = target - (Vector2)subject.position;
        if (dir.magnitude == 0)
        {
            return;
        }
        float x = dir.x;
        float y = dir.y;
        // Atan2(x, y) measures the angle clockwise from +y. Negating it gives the Z rotation that
        // points the transform's up axis at the target, e.g. a target straight to the right gives
        // -90 degrees.
        float angle = Mathf.Atan2(x, y) * -180 / Mathf.PI;
        subject.eulerAngles = new Vector3(0f, 0f, angle);
    }

    static Dictionary<GridPoint2, List<GridPoint2>> Distance_PointsToCheckCache = new Dictionary<GridPoint2, List<GridPoint2>>();
    static int cacheHits = 0;
    static int cacheMisses = 0;
    public static List<GridPoint2> GetFOV(Actor actor)
    {
        if (actor == null)
        {
            return new List<GridPoint2>();
        }

        // The counters are reset on each call, so the warning below reports hits and misses for
        // this field of view only.
        cacheHits = 0;
        cacheMisses = 0;
        Stopwatch s = new Stopwatch();
        s.Start();
        List<GridPoint2> retval = GameMap.instance.Grid.Points
                                    .Where(p => HasClearLOSCollider(actor.Location, p))
                                    .ToList();
        s.Stop();

        // Logs a warning when the scan takes more than 8 ms.
        if (s.ElapsedMilliseconds > 8)
        {
            UnityEngine.Debug.LogWarning("Slow Collider FOV!  Computed in " + s.ElapsedMilliseconds + "ms           hits: " + cacheHits + "   misses: " + cacheMisses);
        }
        return retval;
    }


    public static bool HasClearLOSCollider(GridPoint2 from, GridPoint2 to, Func<GameCell, bool> blockPredicate = null)
    {
        if (blockPredicate == null)
        {
            // By default a cell blocks only when it holds an actor whose BlocksLineOfSight is set.
            blockPredicate = (GameCell c) => (c.HasActor() && c.Actor.BlocksLineOfSight);
        }

        foreach (GameCell c in GetCellsToCheck(from, to))
        {
            // The start and end cells never block, so an actor standing on the target cell is
            // itself visible.
            if (c == null || c == GameMap.Cell[from] || c == GameMap.Cell[to])
            {
                continue;
            }
            if (blockPredicate(c))
            {
                return false;
            }
        }
        return true;
    }
    private static IEnumerable<GameCell> GetCellsToCheck(GridPoint2 from, GridPoint2 to)
    {
        GridPoint2 dist = to - from;
        if (Distance_PointsToCheckCache.ContainsKey(dist))
        {
            cacheHits++;
            // Cached offsets are stored relative to the start point, so adding from maps them back
            // onto this pair's cells.
            return Distance_PointsToCheckCache[dist].Select(p => GameMap.Cell[p + from]);
        }

        cacheMisses++;
        // On a miss the raw raycast result is used directly, and it may contain nulls for hit
        // objects without a GameCell; only the cached copy drops them.
        List<GameCell> retval = BuildCellsToCheckFromRaycast(from, to);
        AddToCache(from, to, retval);
        return retval;
    }


    private static List<GameCell> BuildCellsToCheckFromRaycast(GridPoint2 from, GridPoint2 to)
    {
        Vector2 pFrom = GameMap.Cell[from].transform.position;
        Vector2 pTo = GameMap.Cell[to].transform.position;
        Vector2 dir = pTo - pFrom;
        // The circle radius comes from the loop's aimPreviewLooseness, so a larger value makes
        // more cells count as lying in the way.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(pFrom, TurnBasedGameLoop.instance.aimPreviewLooseness, dir, dir.magnitude);
        return hits.Select(h => h.transform.GetComponent<GameCell>()).ToList();
    }

    private static void AddToCache(GridPoint2 from, GridPoint2 to, List<GameCell> cells)
    {
        GridPoint2 dist = to - from;
        // Each hit cell is stored as its grid position minus from, e.g. a hit at (5,2) cast from
        // (3,2) is cached as (2,0).
        Distance_PointsToCheckCache[dist] = cells.Where(c => c != null).Select(c => GameMap.WorldToGridPoint(c.transform.position) - from).ToList();
    }

}
