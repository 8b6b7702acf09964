/*
 * Handles the ApplyEffect message sent to spawned effect prefabs by dealing Amount damage, 1 by
 * default, to any actor standing in the message's cell.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class ApplyDamage : MonoBehaviour {

    public int Amount = 1;

    private void ApplyEffect(MessageParamPair<GridPoint2, GridPoint2> param)
    {
        var pos = param.Value1;
        var dir = param.Value2;

        Damage(pos, dir);
    }

    private void Damage(GridPoint2 pos, GridPoint2 dir)
    {
        if (!GameMap.Cell[pos].HasActor())
            return;

        GameMap.Cell[pos].Actor.TakeDamage(Amount);
    }
}
