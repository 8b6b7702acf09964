/*
 * When the ApplyPickup message arrives, hands this pickup's projectile and firing options to the
 * getter's SimpleGun.
 */
using UnityEngine;

public class WeaponPickup : MonoBehaviour {

    public Transform ProjectilePrefab;
    public bool OneShotLimit = false;
    public bool GrantsExtraTurn = false;
    public bool ShotgunSpread = false;
    public int BulletsPerShot = 1;
    void ApplyPickup(GameObject getter){
        SimpleGun getterGun =  getter.GetComponent<SimpleGun>();
        // A getter without a SimpleGun, or an unset prefab, leaves the gun unchanged.
        if(getterGun != null && ProjectilePrefab != null){
            getterGun.PickupNewWeapon(ProjectilePrefab, OneShotLimit, BulletsPerShot, GrantsExtraTurn, ShotgunSpread);
        }
    }
}
