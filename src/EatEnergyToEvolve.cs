/*
 * Accepts only pickup offers whose type is exactly "Powerup,Energy", marking them taken and
 * sending Evolve.
 */
using UnityEngine;

public class EatEnergyToEvolve : MonoBehaviour {

    private void Pickup(PickupOffer offer)
    {
        if (offer.PickupType == "Powerup,Energy")
        {

            offer.Taken = true;
            gameObject.SendMessage("Evolve");
        }
    }
}
