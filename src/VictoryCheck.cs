/*
 * Descends to the next level only when no actor on the grid is marked KillToWin.
 */
using UnityEngine;

public class VictoryCheck : MonoBehaviour {

    public static void CheckForVictory(){
        foreach(GameCell cell in (GameMap.instance.Grid.Cells)){
            if(!cell.HasActor()) continue;
            if(cell.Actor.KillToWin) return;
        }
        GameController.Instance.Descend();
    }
}
