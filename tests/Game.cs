using System.IO;
using UnityEngine;
using Xunit;
using Gamelogic.Grids2;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the example's game for a test and drives it with the host's typed commands.
/// </summary>
public static class Game
{
    public static StringWriter Output;

    public static void Boot(int seed = 1)
    {
        Output = new StringWriter();
        Engine.Output = Output;
        Host.Boot(seed);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Assert.True(Host.Execute(command), command);
    }

    public static Actor Player { get { return GameController.Instance.Player; } }

    public static GameCell Cell(int x, int y)
    {
        return GameMap.Cell[new GridPoint2(x, y)];
    }

    /// <summary>
    /// Puts a copy of the prefab on the cell, as the level's spawners do.
    /// </summary>
    public static Transform Spawn(Transform prefab, int x, int y)
    {
        return SpawnActor.SpawnPrefabAt(prefab, new GridPoint2(x, y));
    }
}
