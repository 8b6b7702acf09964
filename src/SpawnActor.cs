using UnityEngine;

using Gamelogic.Grids2;

/// <summary>
/// Puts copies of prefabs on map cells. As a component it spawns its Prefab at the cell under its
/// own position on Start.
/// </summary>
public class SpawnActor : MonoBehaviour
{
    public Transform Prefab;

    void Start()
    {
        SpawnPrefabAt(Prefab, GameMap.WorldToGridPoint(transform.position));
    }

    /// <summary>
    /// An actor copy takes the point as its Location and the cell's actor slot; contents register
    /// themselves through RegisterAsContents.
    /// </summary>
    public static Transform SpawnPrefabAt(Transform prefab, GridPoint2 point)
    {
        var spawned = (Transform)Instantiate(prefab, GameMap.Cell[point].transform.position, Quaternion.identity);

        var actor = spawned.GetComponent<Actor>();
        if (actor != null)
        {
            actor.Location = point;
            GameMap.Cell[point].SetActor(actor);
        }

        spawned.SendMessage("RegisterAsContents", point, SendMessageOptions.DontRequireReceiver);
        return spawned;
    }
}
