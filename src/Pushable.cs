/*
 * Responds to Push messages by moving the actor one cell in the pushed direction. If the next cell
 * is free, it runs an immediate ActionMove. If the cell is on the map but taken, it first pushes
 * the occupant the same way, then moves in only if that occupant has left. A zero direction does
 * nothing. In a row of pushable actors, the farthest one moves first and each one behind follows.
 */
using UnityEngine;
using Gamelogic.Grids2;

public class Pushable : MonoBehaviour {

    private void Start()
    {
        // The Actor is looked up among the children of the root object, so this component and the
        // Actor need not be on the same object.
        actor = transform.root.GetComponentInChildren<Actor>();
    }

    private void Push(GridPoint2 dir)
    {
        Debug.Log(actor.name + " being pushed!");

        if (dir == GridPoint2.Zero)
            return; // pushing against a wall

        var next = actor.Location + dir;

        if (GameMap.Available(next))
            MoveForPush(next);
        else
            PushWhateversInTheWay(next, dir);
    }

    private void PushWhateversInTheWay(GridPoint2 dest, GridPoint2 dir)
    {
        if (!GameMap.Contains(dest))
            return;

        Debug.Log(actor.name + " can't slide for push, re-pushing whatever is in the way: " + GameMap.Cell[dest].Actor.name);

        GameMap.Cell[dest].Actor.SendMessage("Push", dir, 
                                             SendMessageOptions.DontRequireReceiver);

        // The map is checked again because the occupant may have no Push receiver or may itself be
        // blocked.
        if (!GameMap.Cell[dest].HasActor())
            MoveForPush(dest);
    }

    private void MoveForPush(GridPoint2 to)
    {
        Debug.Log(actor.name + " executing movie for push");
        // Passing false for renderDelay gives the move a 0.025 next-render delay, so chained
        // pushes render close together.
        var act = new ActionMove(actor, actor.Location, to, 1f, false);
        TurnBasedGameLoop.instance.ExecuteActionImmediate(act);
    }
    
    private Actor actor;
}
