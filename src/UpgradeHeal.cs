/*
 * Restores the player to full hit points and adds two energy, capped at the maximum.
 */
using UnityEngine;

public class UpgradeHeal : MonoBehaviour
{

    private void Upgrade()
    {
        CombatLib.Player.HitPoints = CombatLib.Player.MaxHitPoints;
        CombatLib.Player.GetComponent<EnergyPack>().AddEnergy(2);
    }

}
