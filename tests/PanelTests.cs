/*
 * Drives TurnLoopPanel through messages. The panel spawns a rat, a bat and a wizard at fixed
 * cells, tunes the loop's render time, projectile speed and turn mode, opens an external link, and
 * toggles the player. Label texts are read back by GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void PanelSpawnsTunesTheLoopLinksAndKillsThePlayer()
    {
        Game.Boot();
        Game.Do("send TurnLoopPanel SpawnRat", "send TurnLoopPanel SpawnBat", "send TurnLoopPanel SpawnWizard");
        Assert.Equal("Rat(Clone)", Game.Cell(5, 0).Actor.name);
        Assert.Equal("Bat(Clone)", Game.Cell(5, 1).Actor.name);
        Assert.Equal("Wizard(Clone)", Game.Cell(4, 4).Actor.name);

        // Sending 20 as the projectile speed stores 6 in ProjectileSpeed, while the label shows
        // the 20 that was sent.
        Game.Do("send TurnLoopPanel SetMovementRenderTime 0.2", "send TurnLoopPanel SetProjectileSpeed 20");
        Game.Do("send TurnLoopPanel SetSimultaneousTurns false", "send TurnLoopPanel LaunchDiscuss");
        var loop = TurnBasedGameLoop.instance;
        Assert.Equal(0.2f, loop.MovementRenderTime);
        Assert.Equal(6f, loop.ProjectileSpeed, 3);
        Assert.False(loop.SimultaneousTurns);
        // A render time of 0.2 seconds is shown as 200ms.
        Assert.Equal("Animation Time\n200ms", Text("SpeedLabel"));
        Assert.Equal("Projectile Speed\n20 tiles/sec", Text("ProjectileSpeedLabel"));
        Assert.Contains("Open URL: https://twitter.com/intent/user?screen_name=exampledev", Game.Output.ToString());

        // Turning the player on spawns a new player at (0, 1). Turning it off destroys that player
        // and opens the level screen.
        Game.Do("send TurnLoopPanel SetPlayerAlive true");
        Assert.Equal("Player(Clone)", Game.Cell(0, 1).Actor.name);
        var player = Game.Player;
        Game.Do("send TurnLoopPanel SetPlayerAlive false");
        Assert.True(player == null);
        Assert.True(GameController.Instance.isInLevelScreen());
    }
}
