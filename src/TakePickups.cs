/*
 * Claims an offered pickup and has it apply itself to this object.
 */
using UnityEngine;

public class TakePickups : MonoBehaviour {
	
    void Pickup(PickupOffer offer){
        offer.Taken = true;
        offer.Pickup.SendMessage("ApplyPickup", this.gameObject);
    }
}
