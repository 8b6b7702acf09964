/*
 * Small mutable data carriers passed as message arguments. TouchPickup sends a PickupOffer, and a
 * receiver such as TakePowerup sets Taken to tell the sender the offer was accepted. Granted on
 * ConsumeResource starts false.
 */
using UnityEngine;
using Gamelogic.Grids2;

public class CellValue
{
    public GridPoint2 Point;
    public int Value;

    public CellValue(GridPoint2 p, int val = 0)
    {
        Point = p;
        Value = val;
    }
}

public class ConsumeResource
{
    public string ResouceName;
    public int Amount;
    public bool Granted;

    public ConsumeResource(string name, int amount = 1)
    {
        this.Amount = amount;
        ResouceName = name;
    }

}

public class PickupOffer
{
    public string PickupType;
    public GameObject Pickup;
    public bool Taken = false;

    public PickupOffer(string type, GameObject pickup)
    {
        PickupType = type;
        Pickup = pickup;
    }

}
