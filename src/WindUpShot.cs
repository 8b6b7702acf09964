/*
 * Plans a two-turn ranged attack. On a turn with clear line of sight to the player, it winds up (a
 * priority-10 wait, the WindUp animation and a sound) and remembers the player's cell. On the next
 * turn it fires at the player if still in sight. If not, it fires at the remembered cell when
 * CancelOnLOSBreak is off and that cell is in sight, and otherwise drops the wind-up. Describe
 * adds a ready line while wound up.
 */
using UnityEngine;

using System.Collections.Generic;

using Gamelogic.Grids2;

public class WindUpShot : MonoBehaviour
{
    private void Start()
    {
        actor = GetComponent<Actor>();
    }

    public void PlanTurn(List<TurnAction> actions){

        if (actor == null)
            return;

        // Line of sight is computed once per plan and decides both whether to shoot and where to
        // aim.
        bool los = CombatLib.HasClearLOSCollider(actor.Location,
                                                 CombatLib.Player.Location);
    
        // Firing clears woundUp, so every shot needs a fresh wind-up turn. Being wound up without
        // a shot falls through: it winds up again if in sight, or resets otherwise.
        if (woundUp && (los || CanShootWithoutLOS()))
        {
            actions.Add(ShootAction(los));
            woundUp = false;
            actor.SendMessage("Animate", "Idle", SendMessageOptions.DontRequireReceiver);
            return;
        }
        
        if (los)
        {
            actions.Add(WindUpAction());
            woundUp = true;
            actor.SendMessage("Animate", "WindUp", SendMessageOptions.DontRequireReceiver);
            RenderSounds.PlaySound(WindUpSoundName);
            // The remembered cell is the fallback target when line of sight breaks before the
            // shot.
            spottedAt = CombatLib.Player.Location;
        }
        else
        {
            woundUp = false;
            actor.SendMessage("Animate", "Idle", SendMessageOptions.DontRequireReceiver);
        }
    }

    private bool CanShootWithoutLOS()
    {
        return !CancelOnLOSBreak 
            && CombatLib.HasClearLOSCollider(actor.Location, spottedAt);
    }

    private TurnAction WindUpAction()
    {
        return new ActionWait(10);
    }

    private TurnAction ShootAction(bool los)
    {
        return new ActionAttackProjectile(actor, 
                                          los ? CombatLib.Player.Location : spottedAt, 
                                          ImpactPrefab, 
                                          FireSoundName);
    }

    void Describe(Description d)
    {
        if (woundUp)
        {
            d.AddExtra("\n<color=orange>Ready to shoot!</color>");
        }

    }
    
    public Transform ImpactPrefab;
    public string FireSoundName;
    public string WindUpSoundName;

    public bool CancelOnLOSBreak = true;

    private bool woundUp = false; 
    private GridPoint2 spottedAt;

    // cached refs 
    private Actor actor;

}
