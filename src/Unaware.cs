/*
 * Holds the actor idle with waits until the player comes within AggroRadius or a Notice message
 * arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using Gamelogic.Grids2;

public class Unaware : MonoBehaviour
{
	bool noticedSomething = false;
	bool active = false;
	Actor actor;

	public int AggroRadius = 3;

	void Start()
	{
		this.actor = GetComponent<Actor>();
	}

	void Notice()
	{
		noticedSomething = true;
	}

	public void PlanTurn(List<TurnAction> actions)
	{
		// Once active, it returns every turn without queuing a wait. Seeing the player skips the
		// wait at once.
		if (active || SeesPlayer())
		{
			active = true;
			return;
		}

		if (noticedSomething)
		{
			// A notice activates it, but the wait below is still queued this turn.
			active = true;
		}

		actions.Add(new ActionWait(999));
	}

	bool SeesPlayer()
	{
		return PointyHexPoint.HexNorm(CombatLib.Player.Location - actor.Location) <= AggroRadius;
	}
}
