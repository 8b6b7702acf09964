/*
 * UI handlers that write settings straight into the TurnBasedGameLoop singleton and refresh their
 * labels, spawn enemy prefabs, and spawn or kill the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITurnLoopParameters : MonoBehaviour {

    public Text SpeedLabel = null;
    public Text ProjectileSpeedLabel = null;
    public Transform SpawnRatPrefab = null;
    public Transform SpawnBatPrefab = null;
    public Transform SpawnWizardPrefab = null;
    public Transform PlayerWavePrefab = null;

    public void SetInputCancelsRender(bool val)
    {
        TurnBasedGameLoop.instance.InputCancelsRender = val;
    }

    public void SetSimultaneousTurns(bool val)
    {
        TurnBasedGameLoop.instance.SimultaneousTurns = val;
    }

    public void SetAIWaitsForPlayerRender(bool val)
    {
        TurnBasedGameLoop.instance.AIWaitsForPlayerRender = val;
    }

    public void SetMovementRenderTime(float val)
    {
        TurnBasedGameLoop.instance.MovementRenderTime = val;
        // The value is in seconds and shown in milliseconds, so 0.25 reads as "250ms".
        SpeedLabel.text = "Animation Time\n" + Mathf.Round(val*1000)+"ms";
    }

    public void SetProjectileSpeed(float val)
    {
        float AdjustmentHackfactor = .3f; // Code assumes things move fast, force value to human speed
        // A slider value of 10 sets ProjectileSpeed to 3, while the label still reads "10
        // tiles/sec".
        float adjustedVal = val * AdjustmentHackfactor;
        TurnBasedGameLoop.instance.ProjectileSpeed = adjustedVal;
        ProjectileSpeedLabel.text = "Projectile Speed\n" + Mathf.RoundToInt(val) + " tiles/sec";
    }

    public void SpawnRat()
    {
        Instantiate(SpawnRatPrefab);
    }

    public void SpawnBat()
    {
        Instantiate(SpawnBatPrefab);
    }

    public void SpawnWizard()
    {
        Instantiate(SpawnWizardPrefab);
    }

    public void SetPlayerAlive(bool val)
    {
        if (val)
        {
            SpawnPlayer();
        }
        else
        {
            DestroyPlayer();
        }
    }

    public void LaunchDiscuss()
    {
		// Web builds open the link through JavaScript run in the page; other platforms use
		// OpenURL.
		if (Application.isWebPlayer || Application.platform == RuntimePlatform.WebGLPlayer)
		{ 
			Application.ExternalEval("window.open(\"https://twitter.com/intent/user?screen_name=exampledev\")"); 
		}
		else
		{ 
			Application.OpenURL("https://twitter.com/intent/user?screen_name=exampledev"); 
		};
    }

    private void SpawnPlayer()
    {
        Instantiate(PlayerWavePrefab);
    }

    private void DestroyPlayer()
    {
        // Finds the player by its exact clone name and does nothing if it is absent.
        var player = GameObject.Find("Player(Clone)");
        if (player == null) return;
        player.GetComponent<Actor>().Die();
    }
}
