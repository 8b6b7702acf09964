/*
 * Describes one upgrade for the UI, and applies it by sending "Upgrade" to the Upgrade components
 * on its own game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeOffer : MonoBehaviour
{

    public string Title;
    [TextAreaAttribute(5, 10)]
    public string LongDescription;
    public Sprite Icon;
    public int EarliestLevel = 2;
    public int LatestLevel = 9999;

    public void PerformUpgrade()
    {
        gameObject.SendMessage("Upgrade");
    }

}
