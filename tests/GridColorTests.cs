/*
 * Checks every map cell's colour against the palette entry at (X - Y) mod 3.
 */
using Xunit;

public class GridColorTests
{
    [Fact]
    public void EveryCellTakesItsColourFromTheColourFunction()
    {
        Game.Boot();
        foreach (var p in GameMap.instance.Grid.Points)
        {
            // Adding 3 keeps the index non-negative: for (0, 2), -2 % 3 is -2, which becomes 1.
            Assert.Equal(Prefabs.Palette[((p.X - p.Y) % 3 + 3) % 3], GameMap.Cell[p].Color);
        }
    }
}
