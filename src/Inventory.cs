/*
 * Holds the carried items and tracks which one is selected, plus the one selected before it. While
 * the game runs, Update reads number keys 1 to 6, selects the first item if none is selected, then
 * sends ProcessInput to the selected item every frame. Preview painting and trigger requests from
 * other components are forwarded to the selected item as messages, and all of them do nothing when
 * no item is selected.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Gamelogic.Grids2;
using System.Linq;

public class Inventory : MonoBehaviour
{
    public Transform SelectedItem
    {
        get { return this.selectedItem; }
    }

    Transform selectedItem;
    Transform previouslySelectedItem;

    public List<Transform> Items;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update ()
    {
        if (!GameController.Instance.isGameRunning())
        {
            return;
        }
        CheckInventoryInputs();

        // Selection falls back to the first item whenever it is null and any item exists.
        if (this.selectedItem == null && Items.Count > 0)
        {
            SwitchToItemNum(0);
        }
        if (this.selectedItem != null)
        {
            this.selectedItem.SendMessage("ProcessInput", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SelectedItem_PaintAimPreview()
    {
        if (this.selectedItem != null)
        {
            this.selectedItem.SendMessage("PaintAimPreview", SendMessageOptions.DontRequireReceiver);
        }

    }

    public void SelectedItem_PaintImpactPreview(GridPoint2 point)
    {
        if (this.selectedItem != null)
        {
            this.selectedItem.SendMessage("PaintImpactPreview", point, SendMessageOptions.DontRequireReceiver);
        }

    }
    public TurnAction SelectedItem_GetTriggerAction(GridPoint2 atPoint)
    {
        // Value1 starts null and is returned as it stands after the Trigger message, so with no
        // selection, or no handler that fills it, the result is null.
        MessageParamPair<TurnAction, GridPoint2> message = new MessageParamPair<TurnAction, GridPoint2>(null, atPoint);
        if (this.selectedItem != null)
        {
            this.selectedItem.SendMessage("Trigger", message, SendMessageOptions.DontRequireReceiver);

        }
        return message.Value1;
    }
    public void AddEquipment(Transform equip)
    {
        // The item is reparented under this object and appended; an item at index 2 is selected by
        // key 3, and the keys cover indices 0 to 5.
        equip.parent = this.transform;

        Items.Add(equip);
    }

    public void SwitchToPreviousItem()
    {
        // With no previous selection this does nothing, since SwitchToItem ignores null.
        SwitchToItem(previouslySelectedItem);
    }


    private void CheckInventoryInputs()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            SwitchToItemNum(0);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            SwitchToItemNum(1);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            SwitchToItemNum(2);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            SwitchToItemNum(3);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            SwitchToItemNum(4);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            SwitchToItemNum(5);
        }
    }

    private void SwitchToItemNum(int i)
    {
        // Indices outside the list are ignored, such as key 4 with only two items.
        if (i>= 0 && i < Items.Count)
        {
            SwitchToItem(Items[i]);
        }
    }

    private void SwitchToItem(Transform item)
    {
        if (item == null)
        {
            return;
        }
        // The previous item is overwritten only on an actual change, so reselecting the current
        // item keeps the earlier one for SwitchToPreviousItem.
        if (item != selectedItem)
        {
            this.previouslySelectedItem = this.selectedItem;
        }
        this.selectedItem = item;
        // Every selection, including reselecting the same item, asks the item to repaint its aim
        // preview.
        this.selectedItem.SendMessage("PaintAimPreview", SendMessageOptions.DontRequireReceiver);

    }
}
