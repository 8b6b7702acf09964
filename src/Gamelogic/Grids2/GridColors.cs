/*
 * Colors each grid cell's sprite from the colors list, indexed by a value each point computes from
 * the color function's parameters.
 */
using Gamelogic.Extensions;

namespace Gamelogic.Grids2
{
	using UnityEngine;

	public class GridColors : GridBehaviour<GridPoint2, TileCell>
	{
		public ColorFunction colorFunction;
		public System.Collections.Generic.List<Color> colors;

		/// <summary>
		/// Performs initialization that depends on the grid being initialized.
		/// </summary>
		public override void InitGrid()
		{
			var i = 0;

	        foreach (var p in Grid.Points)
	        {
		        i++;
		        var color = p.GetColor(colorFunction.x0, colorFunction.x1, colorFunction.y1);
		        var tile = Grid[p];

		        if (tile == null)
		        {
			        Debug.Log("   ! No cell found at point " + p);
			        continue;
		        }

		        var cell = tile.GetComponent<SpriteCell>();

		        if (cell == null)
		        {
			        // A tile lacking a SpriteCell stops the whole pass, leaving later points
			        // uncolored.
			        return;
		        }

		        // The computed index must lie within the colors list.
		        cell.Color = colors[color];
	        }
		}
	}
}
