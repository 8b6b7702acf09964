/*
 * Instantiates an item prefab, keeps it across scene loads and parents it under the player.
 */
using UnityEngine;

public class UpgradeItem : MonoBehaviour
{
    public Transform ItemPrefab;

    void Upgrade()
    {
        var item = Instantiate(ItemPrefab);
        DontDestroyOnLoad(item);
        item.parent = CombatLib.Player.transform;
    }

}
