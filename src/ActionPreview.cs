/*
 * Repaints the impact preview under the mouse only when the hovered cell, the player's cell or the
 * selected item changes. Each refresh clears every cell's highlight. Then, if the hovered cell is
 * on the map, aimable and not the player's own cell, it sends PaintImpactPreview to the player
 * object, where InventoryInput defines a handler of that name that passes it on to the selected
 * item.
 */
using UnityEngine;
using Gamelogic.Grids2;
using System;

public class ActionPreview : MonoBehaviour
{
    Actor player;
    Inventory playerInv;
    GridPoint2 lastMousePos;
    GridPoint2 lastPlayerPos;
    Transform lastSelectedItem;

    // Use this for initialization
    void Start()
    {
        // Starting value for the change check in Update; whenever the mouse's cell differs from
        // it, the preview repaints.
        this.lastMousePos = new GridPoint2(-9999, -9999);
        player = this.transform.root.GetComponent<Actor>();
        playerInv = player.GetComponent<Inventory>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameController.Instance.isGameRunning())
        {
            return;
        }
        GridPoint2 p = MouseGridPoint();

        if (lastMousePos == p && lastPlayerPos == player.Location && lastSelectedItem == playerInv.SelectedItem)
        {
            return;
        }
        lastMousePos = p;
        lastPlayerPos = player.Location;
        lastSelectedItem = playerInv.SelectedItem;

        // Highlights are cleared even when nothing new is painted, so moving onto an invalid cell
        // removes the old preview.
        ClearHighLight();
        if (GameMap.Contains(p) && p != player.Location && GameMap.Cell[p].IsAimable)
        {
            player.SendMessage("PaintImpactPreview", p, SendMessageOptions.DontRequireReceiver);
        }
    }

    GridPoint2 MouseGridPoint()
    {
        return GameMap.WorldToGridPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    private void ClearHighLight()
    {
        foreach (GridPoint2 point in GameMap.instance.Grid.Points)
        {
            GameMap.Cell[point].HighLight = false;
        }
    }
		
		

}
