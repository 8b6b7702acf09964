using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Gamelogic.Grids2;

/// <summary>
/// One cell of the map: at most one actor, any number of things lying in it, and the highlight
/// and aim marks of the previews.
/// </summary>
public class GameCell : SpriteCell
{
    public Actor Actor { get; private set; }

    public bool HighLight { get; set; }

    public bool IsAimable { get; set; }

    private List<Transform> contents = new List<Transform>();

    public bool HasActor()
    {
        return Actor != null;
    }

    /// <summary>
    /// Each thing lying in the cell is touched by the actor entering it.
    /// </summary>
    public void SetActor(Actor actor)
    {
        Actor = actor;
        foreach (var thing in contents.ToList())
        {
            if (thing != null)
                thing.SendMessage("Touch", actor.gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void RemoveActor()
    {
        Actor = null;
    }

    public void AddContents(Transform thing)
    {
        contents.Add(thing);
    }

    public void RemoveContents(Transform thing)
    {
        contents.Remove(thing);
    }

    public bool HasContents()
    {
        return contents.Any(c => c != null);
    }

    public IEnumerable<Transform> GetContents()
    {
        return contents;
    }

    /// <summary>
    /// True when a thing in the cell is a copy of the named prefab, e.g. "EnergyPickup(Clone)"
    /// for "EnergyPickup".
    /// </summary>
    public bool Contains(string name)
    {
        return contents.Any(c => c != null && (c.name == name || c.name == name + "(Clone)"));
    }
}
