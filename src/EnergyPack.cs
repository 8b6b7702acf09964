/*
 * Holds the player's energy, caps additions at MaxEnergy, and answers "ConsumeResource" and
 * "Describe" messages.
 */
using UnityEngine;

public class EnergyPack : MonoBehaviour
{
    public int MaxEnergy = 3;
    public int Energy = 2;

    public void AddEnergy(int amount)
    {
        Debug.Log("Energy pack adding " + amount + " energy");
        // Example: with Energy 2 and MaxEnergy 3, adding 2 gives 3.
        Energy = Mathf.Min(Energy + amount, MaxEnergy);
        RenderPipeline.RenderSound("PlayerPickupEnergy", .01f);
    }

    void ConsumeResource(ConsumeResource ask)
    {
        // Requests for other resources, or for more than the current Energy, take nothing and are
        // not granted.
        if (ask.ResouceName == "Energy")
        {
            if (Energy >= ask.Amount)
            {
                Energy -= ask.Amount;
                ask.Granted = true;
            }
        }
    }

    void Describe(Description d)
    {
        d.AddExtra("\nEnergy " + Energy + "/" + MaxEnergy);
    }
}
