/*
 * On Start, finds the spawned object named exactly "Player(Clone)" and adds its TurnActor to the
 * turn loop. It logs an error and stops if either is missing. TurnActor skips self-registration
 * for that name, so this is how the player joins the loop.
 */
using UnityEngine;

public class RegisterPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		var player = GameObject.Find("Player(Clone)");
		if (player == null)
		{
			Debug.LogError("RegisterPlayer cannot find player gameobject named Player(Clone)");
			return;
		}
		var turnActor = player.GetComponent<TurnActor>();
		if (turnActor == null)
		{
			Debug.LogError("RegisterPlayer cannot find TurnActor on player " + player.name);
			return;
		}
		TurnBasedGameLoop.instance.AddActorToGame(turnActor);
	}
	
}
