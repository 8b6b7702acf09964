/*
 * Turns key presses into a queued grid direction that a subclass converts into a turn action.
 * Update checks every binding each frame. A press stores the direction, sets the triggered flag
 * and asks the game loop to apply player input. PlanTurn later uses the flag once, adding one
 * action for the Actor on the parent object.
 */
using System;
using System.Collections.Generic;
using Gamelogic.Grids2;
using UnityEngine;

[Serializable]
public class KeyDirectionBinding
{
    public KeyCode PressKey;
    public KeyCode HoldKey;
    public Vector2 Direction;
}

public abstract class ActionInput : MonoBehaviour
{

	public List<KeyDirectionBinding> bindings;
	  bool triggered;
	GridPoint2 queuedDirection;
	
	public abstract TurnAction BuildAction(Actor actor, GridPoint2 direction);

    private void Update()
	{

		foreach (KeyDirectionBinding bind in this.bindings)
        {
            this.CheckBinding(bind);
        }
    }
    

    private void CheckBinding(KeyDirectionBinding bind)
	{
        //Do nothing if a hold key is required, but not being held
        if (NotHoldingRequiredHoldKey(bind))
        {
            return;
        }

        if(Input.GetKeyDown(bind.PressKey))
        {
            this.triggered = true;
            // Direction components are truncated to ints, so (1, -1) stays (1, -1) but 0.9 becomes
            // 0. If two bindings fire in the same frame, the later one in the list wins.
            this.queuedDirection = new GridPoint2((int)bind.Direction.x, (int)bind.Direction.y);
            TurnBasedGameLoop.instance.ApplyPlayerInput();
        }
    }
    private bool NotHoldingRequiredHoldKey(KeyDirectionBinding bind)
    {
        // KeyCode.None means no hold key is needed, so a binding without one still fires while
        // another binding's hold key is held.
        return bind.HoldKey != KeyCode.None && ! Input.GetKey(bind.HoldKey);

    }



	public void PlanTurn(List<TurnAction> actions)
	{
		Actor actor = this.transform.parent.GetComponent<Actor>();
		// With no Actor on the parent the flag stays set, so the queued direction is kept for a
		// later call.
		if(!triggered || actor == null)
			return;

		this.triggered = false;
        actions.Add(BuildAction(actor, queuedDirection));
    }
}
