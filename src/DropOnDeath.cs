/*
 * When the actor's Died message arrives, spawns DropPrefab, if one is set, at the actor's last
 * grid Location.
 */
using UnityEngine;

public class DropOnDeath : MonoBehaviour {

    public Transform DropPrefab;
    private Actor actor;

    private void Start()
    {
        actor = GetComponent<Actor>();
    }

    private void Died()
    {
        if (DropPrefab == null)
            return;

        SpawnActor.SpawnPrefabAt(DropPrefab, actor.Location);
    }
}
