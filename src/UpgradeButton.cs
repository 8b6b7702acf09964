using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Shows one upgrade offer on a button. Unless RandomOffer is off, Start draws a random offer from
/// the library. Hovering shows its title and description, and clicking applies it and starts the
/// next level.
/// </summary>
public class UpgradeButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Text Title;
    public Text LongDesc;
    public Image Icon;

    public UpgradeOffer Offer;
    private UpgradeOffer offerPrefab;

    public bool RandomOffer = true;

    void Start()
    {
        if (RandomOffer)
        {
            offerPrefab = UpgradeLibrary.instance.GetValidOffer();
            // A copy is used while the prefab reference is kept, because OnClick removes the
            // prefab itself from the library's Offers so it is not drawn again.
            Offer = Instantiate(offerPrefab);
        }
        Icon.sprite = Offer.Icon;
    }

    public void OnClick()
    {
        Offer.PerformUpgrade();

        // A hand-assigned offer leaves offerPrefab null, so nothing is removed.
        if (offerPrefab != null)
        {
            UpgradeLibrary.instance.Offers.Remove(offerPrefab);
        }

        GameController.Instance.StartLevel();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Title.text = Offer.Title;
        LongDesc.text = Offer.LongDescription;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Title.text = string.Empty;
        LongDesc.text = string.Empty;
    }

}
