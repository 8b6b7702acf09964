/*
 * Contract for the roster of actors that the turn loop cycles through in turn order.
 */
using UnityEngine;

public interface ITurnLoopActorList
{
    int ActorCount { get; }
    TurnActor GetNextActor();
    void AddActor(TurnActor actor);
    void RemoveActor(TurnActor actor);
    bool StartsNewTurn(TurnActor actor);
}
