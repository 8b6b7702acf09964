/*
 * Keeps a lurker burrowed, queuing a wait with the Burrow animation each turn. Once the player
 * comes within hex distance 3, or an energy pickup lies within 2 cells, it queues one wait that
 * switches to Idle. After that it adds no more actions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids2;

struct Orientation
{
	public readonly double f0, f1, f2, f3;
	public readonly double b0, b1, b2, b3;
	public readonly double start_angle;

	public Orientation(double f0, double f1, double f2, double f3, double b0, double b1, double b2, double b3, double start_angle)
	{
		this.f0 = f0;
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;

		this.b0 = b0;
		this.b1 = b1;
		this.b2 = b2;
		this.b3 = b3;

		this.start_angle = start_angle;
	}
}

public class LurkerBurrow : MonoBehaviour
{
	Actor actor;
	bool burrowed = true;

	void Start()
	{
		this.actor = GetComponent<Actor>();
		SendMessage("Animate", "Burrow");
	}

	public void PlanTurn(List<TurnAction> actions)
	{
		// Unburrowing is one-way: from then on this component queues nothing.
		if (!burrowed)
			return;

		if (SeesPlayer() || SeesEnergy())
		{
			burrowed = false;
			actions.Add(new ActionWait(999, () => SendMessage("Animate", "Idle")));
		}
		else
		{
			actions.Add(new ActionWait(999, () => SendMessage("Animate", "Burrow")));
		}
	}

	bool SeesPlayer()
	{
		return PointyHexPoint.HexNorm(CombatLib.Player.Location - actor.Location) <= 3;
	}

	bool SeesEnergy()
	{
		var nearbyPoints = from p in GameMap.GetPointsWithinDistance(actor.Location, 2)
						   where GameMap.Cell[p].Contains("EnergyPickup")
						   select p;
		// Any pickup in range is enough, whatever the count.
		return nearbyPoints.Count() > 0;
	}
}
