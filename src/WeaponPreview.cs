/*
 * Shows the selected inventory item in the weapon panel. Its texts and image are switched whenever
 * the selection changes, and the cost text is refreshed every frame, so ammo and reload changes
 * show at once.
 */
using UnityEngine;

using UnityEngine.UI;

public class WeaponPreview : MonoBehaviour
{
    public Text WeaponTitle;
    public Text WeaponCost;
    public Text WeaponLongDesc;
    public Image WeaponImage;

    private Transform weapon;

    private static Inventory inventory = null;
    /// <summary>
    /// The inventory is static and is found once through the object named "Player(Clone)", so all
    /// previews share it.
    /// </summary>
    public static Inventory Inventory
    {
        get
        {
            if (inventory == null)
            {
                var player = GameObject.Find("Player(Clone)");
                inventory = player.GetComponent<Inventory>();
            }
            return inventory;
        }
    }

    private WeaponUIDetails details;

    void Update()
    {
        if (weapon != Inventory.SelectedItem)
            SwitchWeapon();
        if (details != null)
        {
            // Cost is copied every frame because weapons rewrite it when they fire or reload.
            WeaponCost.text = details.Cost;
        }
    }

    private void SwitchWeapon()
    {
        weapon = Inventory.SelectedItem;
        
        // With nothing selected, the previous texts and details stay as they were.
        if (weapon == null)
            return;

        details = weapon.GetComponent<WeaponUIDetails>();
        if (details != null)
        {
            WeaponImage.sprite = details.Sprite;
            WeaponTitle.text = details.Title;
            WeaponCost.text = details.Cost;
            WeaponLongDesc.text = details.LongDescription;
        }
        else
        {
            // Items without WeaponUIDetails show only their object name.
            WeaponImage.sprite = null;
            WeaponTitle.text = weapon.name;
            WeaponCost.text = string.Empty;
            WeaponLongDesc.text = string.Empty;
        }
    }
}
