/*
 * When applied as a pickup, sends AddEnergy with an amount of 1 to the object that collected it.
 */
using UnityEngine;

public class PickupEnergy : MonoBehaviour {

    void ApplyPickup(GameObject getter)
    {
        getter.SendMessage("AddEnergy", 1);
    }
}
