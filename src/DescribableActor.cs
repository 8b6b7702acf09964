/*
 * Adds the actor's hit points as an extra line, e.g. "\nHP 3/5", reading the Actor on this object,
 * which is looked up once and then cached.
 */
using UnityEngine;

public class DescribableActor : MonoBehaviour
{
    private Actor actor;

    private Actor Actor
    {
        get
        {
            if (actor == null)
                actor = transform.GetComponent<Actor>();
            return actor;
        }
    }

    void Describe(Description d)
    {
        d.AddExtra("\nHP " + Actor.HitPoints + "/" + Actor.MaxHitPoints);
    }

}
