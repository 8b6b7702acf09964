using UnityEngine;
using System.Collections.Generic;
using Gamelogic.Grids2;

public class ValueHuntingPlayer : MonoBehaviour
{
	/// <summary>
	/// Subtracts each cell's hex distance to the player, so a cell 2 away scores -2 and nearer
	/// cells rank higher.
	/// </summary>
	void ValueMoves(List<CellValue> values)
	{
		foreach (CellValue c in values)
		{
			c.Value += -PointyHexPoint.HexNorm(CombatLib.Player.Location - c.Point);
		}
	}
}
