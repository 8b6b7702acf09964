/*
 * Turns a left click on an aimable map cell into the selected item's action for the next turn. The
 * click stores the cell, sets the triggered flag and asks the game loop to apply player input.
 * PlanTurn then asks Inventory for the trigger action once and adds it when it is not null. Turn
 * start, turn end and impact-preview messages are forwarded to the Inventory.
 */
using System;
using UnityEngine;
using Gamelogic.Grids2;
using System.Collections.Generic;

public class InventoryInput : MonoBehaviour
{
    private GridPoint2 queuedTriggerLocation;
    bool triggered;
    Inventory inventory;
    private Inventory Inventory
    {
        get
        {
            if (this.inventory == null)
            {
                // The Inventory is looked up on first use and cached.
                this.inventory = transform.GetComponent<Inventory>();
            }
            return this.inventory;
        }
    }

    void Update()
    {
        if (!GameController.Instance.isGameRunning())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            GridPoint2 clickPoint = GameMap.GetGridPointUnderMouse();
            if (GameMap.Contains(clickPoint) && GameMap.Cell[clickPoint].IsAimable)
                    {
                queuedTriggerLocation = clickPoint;
                this.triggered = true;
                TurnBasedGameLoop.instance.ApplyPlayerInput();
            }
        }
    }

    void PlanTurn(List<TurnAction> actions)
    {

        if (!this.triggered)
            return;

        // The flag is cleared before the action is built, so a null action still uses up the
        // click.
        this.triggered = false;
        TurnAction action = this.Inventory.SelectedItem_GetTriggerAction(this.queuedTriggerLocation);
        if (action != null)
        {
            actions.Add(action);
        }
    }

    void StartTurn()
    {
        this.Inventory.SelectedItem_PaintAimPreview();
    }
    void EndTurn()
    {
        this.Inventory.SelectedItem_PaintAimPreview();
    }

    void PaintImpactPreview(GridPoint2 point)
    {
        this.Inventory.SelectedItem_PaintImpactPreview(point);
    }
}
