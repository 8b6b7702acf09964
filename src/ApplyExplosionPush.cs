/*
 * Handles ApplyEffect by forwarding the message's direction as a Push message to any actor in the
 * cell. From ActionExplode, that direction is the cell's offset from the blast center.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class ApplyExplosionPush : MonoBehaviour {

    private void ApplyEffect(MessageParamPair<GridPoint2, GridPoint2> param)
    {
        var pos = param.Value1;
        var dir = param.Value2;

        ApplyPush(pos, dir);
    }

    private void ApplyPush(GridPoint2 pos, GridPoint2 dir)
    {
        if (!GameMap.Cell[pos].HasActor())
            return;

        GameMap.Cell[pos].Actor.SendMessage("Push", dir, 
                                            SendMessageOptions.DontRequireReceiver);
    }
}
