/*
 * Stores five shot settings as public fields; PickupNewWeapon overwrites all five in one call, so
 * no value from the previous weapon survives a pickup, and before any pickup or inspector value
 * BulletsPerShot is 1 and the three flags false.
 */
using UnityEngine;

/// <summary>
/// The gun's projectile and shot settings, which a weapon pickup replaces.
/// </summary>
public class SimpleGun : MonoBehaviour
{
    public Transform ProjectilePrefab;
    public bool OneShotLimit;
    public int BulletsPerShot = 1;
    public bool GrantsExtraTurn;
    public bool ShotgunSpread;

    public void PickupNewWeapon(Transform projectilePrefab, bool oneShotLimit, int bulletsPerShot,
                                bool grantsExtraTurn, bool shotgunSpread)
    {
        ProjectilePrefab = projectilePrefab;
        OneShotLimit = oneShotLimit;
        BulletsPerShot = bulletsPerShot;
        GrantsExtraTurn = grantsExtraTurn;
        ShotgunSpread = shotgunSpread;
    }
}
