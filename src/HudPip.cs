/*
 * Drives one HUD pip image. Each frame its Number is compared with the player's current and
 * maximum health, shield or energy to pick a Full, Empty or None sprite. The player comes from
 * CombatLib.Player, and the player's EnergyPack is looked up on first use and cached.
 */
using UnityEngine;

using UnityEngine.UI;

public class HudPip : MonoBehaviour
{
    public enum PipTypes
    {
        Health,
        Shield,
        Energy,
    }

    public int Number;

    public Sprite None;
    public Sprite Empty;
    public Sprite Full;

    public PipTypes PipType;

    private Image image;

    private Image Image
    {
        get
        {
            if (image == null)
                image = transform.GetComponent<Image>();
            return image;
        }
    }

    private EnergyPack epack;

    private EnergyPack Epack
    {
        get
        {
            if (epack == null)
                epack = CombatLib.Player.GetComponent<EnergyPack>();
            return epack;
        }
    }

    void Update()
    {
        // Example: with health 2 of 4, pips 1 and 2 show Full, pips 3 and 4 show Empty, and pip 5
        // shows None.
        if (GetCurr() >= Number)
            Image.sprite = Full;
        else if (GetMax() >= Number)
            Image.sprite = Empty;
        else
            Image.sprite = None;
    }

    int GetCurr()
    {
        switch (PipType)
        {
        case PipTypes.Health:
            return CombatLib.Player.HitPoints;
        // Shield has current 0 and maximum 1, so pip 1 shows Empty and higher pips show None.
        case PipTypes.Shield:
            return 0;
        case PipTypes.Energy:
            return Epack.Energy;
        default:
            return 0;
        }
    }

    int GetMax()
    {
        switch (PipType)
        {
        case PipTypes.Health:
            return CombatLib.Player.MaxHitPoints;
        case PipTypes.Shield:
            return 1;
        case PipTypes.Energy:
            return Epack.MaxEnergy;
        default:
            return 0;
        }
    }

}
