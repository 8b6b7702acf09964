using UnityEngine;

using Gamelogic.Grids2;

public class Actor : TurnActor
{
    
    /// <summary>
    /// The grid coordinates of the cell where the actor wants to be.
    /// Not truly the actors position, the real position is located at 
    /// the transform. The two should be equal once all actions have been 
    /// carried out in the Planning and Excuting phases, but during those phases,
    /// etc., the actor can't know which actions will succeed, so the location can
    /// be an overly optimistic estimate.
    /// </summary>
    public GridPoint2 Location;

    /// <summary>
    /// Indicates whether or not the player can attack this actor.
    /// </summary>
    public bool CanBeAttacked = true;

    /// <summary>
    /// If true, the actor wins if and only if it kills the player (and loses if the
    /// player kills it. If false, the player wins if and only iff it kills
    /// the actor.
    /// </summary>
    public bool KillToWin = true;

    /// <summary>
    /// Indicates if the actor is a player or not. Default is false.
    /// </summary>
    public bool IsPlayer;

    /// <summary>
    /// Answers if the actor is a wall (not the same as blocking line of 
    /// sight, since the player does.
    /// </summary>
    public bool IsWall;

    /// <summary>
    /// Answers if the actor blocks LOS (line of sight). True by default. 
    /// </summary>
    public bool BlocksLineOfSight = true;

    /// <summary>
    /// Answers if an actor is invulnerable or not. Invulnerable actors cannot
    /// die, and cannot take damage.
    /// </summary>
    public bool Invulnerable;
    
    public bool BlocksBeam;

	public bool HumanToRescue;
    public int HitPoints;
    public int MaxHitPoints;

    public string HurtSoundName;
	public string DeathSoundName;

    public int MeleeDamage = 0;
    
    /// <summary>
    /// For instant motion, use 0.
    /// For slow motion, use a big number, eg. 0.9
    /// </summary> 
    public float MovementRenderSpeed = .15f;

    public float MovementHopSize = .065f;
    public float HurtTime = .01f;

    /// <summary>
    /// Causes actor to take damange. If hitpoints reach zero, the actor
    /// will die and be removed from the game.
    /// </summary>
    public void TakeDamage(int amount)
    {
        if (Invulnerable)
            return;

        // The damage render is queued before HitPoints drops, so its check sees the old value. A
        // killing hit still queues the hurt sound.
        RenderDamage();
        HitPoints = Mathf.Max(0, HitPoints - amount);
        BroadcastMessage("TookDamage", SendMessageOptions.DontRequireReceiver);

        if (HitPoints <= 0)
            Die();
    }

    private void RenderDamage()
    {
        Render dam = new EmptyRender(.2f, HurtTime);
        dam.AddTrigger(new RenderTrigger(() => 
                       SendMessage("Animate", "Hurt", 
                                   SendMessageOptions.DontRequireReceiver), 
                       0.02f));

        if (this.HitPoints > 0)
        {
            dam.AddTrigger(new RenderTrigger(() =>
                            { 
                                // Checked again when the trigger fires, so a unit killed before
                                // then does not go back to idle.
                                if (this.HitPoints > 0) 
                                    SendMessage("Animate", "Idle", 
                                                SendMessageOptions.DontRequireReceiver); 
                            }, 
                           0.99f));
            dam.AddTrigger(new RenderTrigger(() =>
                                             RenderSounds.PlaySound(HurtSoundName), 
                           0.04f));
        }

        RenderPipeline.Render(dam);
    }

    /// <summary>
    /// Forces the actor to die, 
    /// </summary>
    public void Die()
    {
        dead = true;
        GameMap.Cell[Location].RemoveActor();
        
        gameObject.SendMessage("Died", SendMessageOptions.DontRequireReceiver);

        // The player's death render lasts 1.5, others only 0.015.
        var t = IsPlayer ? 1.5f : 0.015f;

        Render ded = new EmptyRender(t);
        ded.AddTrigger(new RenderTrigger(() => SendMessage("Animate", "Hurt", 
                                                           SendMessageOptions.DontRequireReceiver), 
                                         0.02f));

        ded.AddTrigger(new RenderTrigger(() => RenderSounds.PlaySound(DeathSoundName), 
                                         0.04f));

        ded.AddTrigger(new RenderTrigger(() => RenderDeath(), 0.99f));
        RenderPipeline.Render(ded);
    }

    public bool IsDead()
    {
        return dead;
    }

    /// <summary>
    /// Runs at the end of the death render: the player's death loses the game, any other unit is
    /// destroyed and a victory check follows.
    /// </summary>
    public void RenderDeath()
    {
        if (IsPlayer)
            GameController.Instance.LoseGame();
        else
        {
            Destroy(gameObject);
            VictoryCheck.CheckForVictory();
        }
    }

    /// <summary>
    /// Dead actors are skipped in turns while their death render is still pending.
    /// </summary>
    protected override bool ShouldSkip()
    {
        DEBUG = Location.X + " " + Location.Y;
        return dead;
    }

    private bool dead = false;

    public string DEBUG = string.Empty;
}
