/*
 * Accepts any pickup offer whose type text contains Powerup, marks it taken so the sender can
 * react, and tells the pickup to apply itself to this object.
 */
using UnityEngine;

public class TakePowerup : MonoBehaviour
{

    void Pickup(PickupOffer offer)
    {
        if (offer.PickupType.Contains("Powerup"))
        {
            offer.Taken = true;
            offer.Pickup.SendMessage("ApplyPickup", this.gameObject);
        }
    }
}
