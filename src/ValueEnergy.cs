/*
 * Handles ValueMoves by adding 10 to cells holding an energy pickup, or 5 to cells exactly
 * StepSize from one. After Evolve, it stops scoring if StopWhenEvolved is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids2;

public class ValueEnergy : MonoBehaviour
{
	public int StepSize = 1;
	public bool CheckStepAway = true;
	public bool StopWhenEvolved = true;
	public string DEBUG;

	bool evolved = false;

	void ValueMoves(List<CellValue> values)
	{
		if (evolved && StopWhenEvolved)
			return;

		foreach (CellValue c in values)
		{
			c.Value += ValuePoint(c.Point);
		}
	}

	int ValuePoint(GridPoint2 p)
	{
		if (ContainsEnergy(p))
			return 10;

		// Scores don't stack: a pickup cell next to another pickup still gets only 10.
		if (CheckStepAway && OneStepAway(p))
			return 5;

		return 0;
	}

	bool OneStepAway(GridPoint2 p)
	{
		var stepPoints = GameMap.GetPointsExactlyAtDistance(p, StepSize);
		foreach (var stepPoint in stepPoints)
		{
			if (ContainsEnergy(stepPoint))
				return true;
		}
		return false;
	}

	bool ContainsEnergy(GridPoint2 p)
	{
		return GameMap.Cell[p].Contains("EnergyPickup");
	}

	void Evolve() { evolved = true; }
}
