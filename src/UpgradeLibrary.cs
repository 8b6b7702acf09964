/*
 * Keeps the pool of upgrade offers, which survives scene loads and is reached through the static
 * instance, and draws random offers that fit the current depth.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class UpgradeLibrary : MonoBehaviour
{

    public List<UpgradeOffer> Offers;
    private List<UpgradeOffer> alreadyOffered = new List<UpgradeOffer>();

    private List<UpgradeOffer> originalList = new List<UpgradeOffer>();

    public static UpgradeLibrary instance;

    void Start()
    {
        originalList.AddRange(Offers);
        DontDestroyOnLoad(transform);
        instance = this;
    }

    public UpgradeOffer GetValidOffer()
    {
        // Candidates are offers not yet drawn since the last level load whose EarliestLevel to
        // LatestLevel range holds the current depth; the default EarliestLevel 2 keeps an offer
        // out at depth 1.
        var offer = Offers.Where(p => !(alreadyOffered.Contains(p)))
            .Where(o => GameController.CurrentDepth >= o.EarliestLevel)
            .Where(q => GameController.CurrentDepth <= q.LatestLevel)
            .ToList()
            .DrawFromAtRandom();
        // Recording the pick stops later buttons from drawing the same offer.
        alreadyOffered.Add(offer);
        return offer;
    }

    void OnLevelWasLoaded()
    {
        // Back at depth 1 on a level screen, the pool is refilled from the copy made in Start,
        // undoing the removals of earlier picks.
        if (GameController.CurrentDepth == 1 && GameController.Instance.isInLevelScreen())
        {
            Offers.Clear();
            Offers.AddRange(originalList);
        }
        alreadyOffered.Clear();
    }

}
