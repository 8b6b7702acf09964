/*
 * Instantiates an equipment prefab, keeps it across scene loads and adds it to the player's
 * Inventory.
 */
using UnityEngine;

public class UpgradeEquip : MonoBehaviour
{
    public Transform EquipmentPrefab;

    void Upgrade()
    {
        var equip = Instantiate(EquipmentPrefab);
        DontDestroyOnLoad(equip);
        CombatLib.Player.GetComponent<Inventory>().AddEquipment(equip);
    }

}
