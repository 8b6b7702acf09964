/*
 * When destroyed, removes this object's TurnActor from the turn loop.
 */
using UnityEngine;

public class TurnRegister : MonoBehaviour {

	void Start () {
	}
	
	void OnDestroy()
	{
		TurnBasedGameLoop.instance.RemoveActorFromGame(GetComponent<TurnActor>());
	}

}
