/*
 * Reads six hex-direction keys, queues one bump direction and hands it to components on this
 * object and its children when the turn is planned. A queued bump stays set, and ApplyPlayerInput
 * is requested every frame, until PlanTurn broadcasts it under MessageString together with the
 * action list and resets it to None. BumpMove.PlanForMoveBump takes this parameter pair.
 */
using Gamelogic.Grids2;
using System.Collections.Generic;
using UnityEngine;

public class BumpInput : MonoBehaviour
{

    /// <summary>
    /// Name of the method invoked on this object and its children by the broadcast in PlanTurn.
    /// </summary>
    public string MessageString;

   public KeyCode BindingNorth = KeyCode.W;
   public KeyCode BindingNorthEast = KeyCode.E;
   public KeyCode BindingNorthWest = KeyCode.Q;

   public KeyCode BindingSouth = KeyCode.S;
    public KeyCode BindingSouthEast = KeyCode.D;
    public KeyCode BindingSouthWest = KeyCode.A;


    /// <summary>
    /// GridPoint2.None marks that nothing is queued.
    /// </summary>
    private GridPoint2 queuedBump = GridPoint2.None;

    void Update()
    {
        // Only one direction is taken per frame; when several keys go down together, the first in
        // the order N, NE, NW, S, SE, SW wins.
        if(Input.GetKeyDown(this.BindingNorth))
        {
            queuedBump = FlatHexPoints.North;

        }else if (Input.GetKeyDown(this.BindingNorthEast))
        {
            queuedBump = FlatHexPoints.NorthEast;
        }
        else if (Input.GetKeyDown(this.BindingNorthWest))
        {
            queuedBump = FlatHexPoints.NorthWest;
        }
        else if (Input.GetKeyDown(this.BindingSouth))
        {
            queuedBump = FlatHexPoints.South;
        }
        else if (Input.GetKeyDown(this.BindingSouthEast))
        {
            queuedBump = FlatHexPoints.SouthEast;
        }
        else if (Input.GetKeyDown(this.BindingSouthWest))
        {
            queuedBump = FlatHexPoints.SouthWest;
        }


        if (queuedBump != GridPoint2.None)
        {
            TurnBasedGameLoop.instance.ApplyPlayerInput();

        }
    }

    public void PlanTurn(List<TurnAction> actions)
    {
        if (this.queuedBump != GridPoint2.None)
        {

            MessageParamPair<GridPoint2, List<TurnAction>> bumpParams = new MessageParamPair<GridPoint2, List<TurnAction>>(queuedBump, actions);
            this.gameObject.BroadcastMessage(MessageString, bumpParams);
            queuedBump = GridPoint2.None;
        }
    }

   


}
