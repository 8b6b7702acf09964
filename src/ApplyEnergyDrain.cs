/*
 * Handles ApplyEffect by asking the actor in the message's cell, if there is one, to consume one
 * "Energy" through a ConsumeResource message. Actors without that receiver are left as they are.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class ApplyEnergyDrain : MonoBehaviour {

    private void ApplyEffect(MessageParamPair<GridPoint2, GridPoint2> param)
    {
        var pos = param.Value1;

        Debug.Log("Applying energy drain at: " + pos);

        if (GameMap.Cell[pos].HasActor())
        {
            var consume = new ConsumeResource("Energy", 1);
            Debug.Log("Consuming 1 energy from " + GameMap.Cell[pos].Actor.name);
            GameMap.Cell[pos].Actor.SendMessage("ConsumeResource", consume,
                                                    SendMessageOptions.DontRequireReceiver);
        }
    }
}
