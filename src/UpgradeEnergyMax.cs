/*
 * Raises both maximum and current energy by one, e.g. 2/3 becomes 3/4.
 */
using UnityEngine;

public class UpgradeEnergyMax : MonoBehaviour
{

    private void Upgrade()
    {
        var pack = CombatLib.Player.GetComponent<EnergyPack>();
        pack.MaxEnergy += 1;
        pack.Energy += 1;
    }

}
