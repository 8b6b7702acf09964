/*
 * Records the cell this object was registered into and removes it from that same cell's contents
 * when the object is destroyed.
 */
using UnityEngine;
using Gamelogic.Grids2;

public class CellContents : MonoBehaviour
{
    private GridPoint2 pos;
    private void RegisterAsContents(GridPoint2 p)
    {
        pos = p;
        GameMap.Cell[pos].AddContents(transform);
    }
    private void OnDestroy()
    {
        GameMap.Cell[pos].RemoveContents(transform);
    }
}
