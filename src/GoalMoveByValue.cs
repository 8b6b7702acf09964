/*
 * Chooses the actor's move each turn. It collects the available cells at exactly MoveDistance and
 * gives each a value of 0. It then broadcasts "ValueMoves" to the actor's GameObject so components
 * such as ValueEnergy and ValueHuntingPlayer can add scores. Finally it queues a move to a
 * top-scoring cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GoalMoveByValue : MonoBehaviour
{
	public int MoveDistance;
	Actor actor;
	public bool ShowDebugInfo;
	public string DEBUG;

	void Start()
	{
		this.actor = GetComponent<Actor>();
	}

	public void PlanTurn(List<TurnAction> actions)
	{
		var possibleMoves = (from p in GameMap.GetPointsExactlyAtDistance(actor.Location, MoveDistance)
							 where GameMap.Available(p)
							 select p);

		List<CellValue> valuedMoves = new List<CellValue>((from p in possibleMoves
														   select new CellValue(p, 0)));

		// The receivers change the CellValue objects in place, so this call must come before
		// FindBestMove reads the values.
		actor.SendMessage("ValueMoves", valuedMoves);
		CellValue bestMove = FindBestMove(valuedMoves);
		CreateDebugInfo(valuedMoves);

		// The result is null when no cell was available, and then no move is queued.
		if (bestMove != null)
		{
			actions.Add(new ActionMove(actor, actor.Location, bestMove.Point, 1f, true));
		}
	}

	static CellValue FindBestMove(List<CellValue> valuedMoves)
	{
		if (valuedMoves.Count == 0)
			return null;

		int bestValue = valuedMoves.Max(p => p.Value);
		var betterMoves = (from v in valuedMoves
						   where v.Value == bestValue
						   select v).ToList();
		// Ties are broken at random: values [3,5,5] pick one of the two cells scoring 5.
		return ListHelper.DrawFromAtRandom(betterMoves);
	}

	void CreateDebugInfo(List<CellValue> valuedMoves)
	{
		if (!ShowDebugInfo)
			return;

		DEBUG = "\nMove Values from " + actor.Location + ": ";
		foreach (CellValue v in valuedMoves)
		{
			DEBUG += "  [" + v.Point + "=" + v.Value + "]";
		}
	}

	void Describe(Description d)
	{
		if (ShowDebugInfo)
			d.AddExtra(DEBUG);
	}
}
