/*
 * Builds the scenes in code and registers them with the engine under the names GameController
 * loads: LevelScreen and Level1 to Level9999. Register must run after Prefabs.Make, since its
 * spawners and levels use the prefabs, and before Boot opens the first scene. Each level scene is
 * rebuilt from scratch on load: the turn loop, the map, spawners from the layout for its depth,
 * and the HUD and panels Host reads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the editor would hold, built in code: the boot scene, the level screen and the
/// levels.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every sound name Prefabs sets on a unit or weapon has an entry here; Boot gives each one a
    /// single clip of the same name.
    /// </summary>
    public static readonly string[] SoundNames =
    {
        "PlayerFootstep", "ErrorBeep", "PlayerPickupEnergy", "EnemyEvolve", "PlayerHurt", "PlayerDeath",
        "EnemyHurt", "EnemyDeath", "PistolFire", "PlasmaFire", "GrenadeFire", "RifleFire", "Leap",
        "WizardFire", "WizardWindUp", "Explosion"
    };

    /// <summary>
    /// What each level holds, by cell: odd levels share one layout, even levels the other.
    /// </summary>
    static (Transform, int, int)[] Layout(int depth)
    {
        // Depths 1, 3, 5 and so on get this layout, and 2, 4, 6 get the other; all coordinates lie
        // on the 6 by 5 map.
        if (depth % 2 == 1)
            return new[]
            {
                (Prefabs.Wall, 0, 2), (Prefabs.Wall, 0, 3), (Prefabs.Rat, 3, 2), (Prefabs.Lurker, 5, 2),
                (Prefabs.EnergyPickup, 2, 0), (Prefabs.EnergyPickup, 4, 0), (Prefabs.WeaponPickup, 1, 2),
                (Prefabs.Exit, 5, 4), (Prefabs.WarpExit, 3, 4)
            };
        return new[]
        {
            (Prefabs.Wall, 2, 1), (Prefabs.Wall, 2, 2), (Prefabs.Wizard, 4, 2), (Prefabs.Bat, 1, 4),
            (Prefabs.EnergyPickup, 0, 3), (Prefabs.EnergyPickup, 3, 0), (Prefabs.Exit, 5, 4)
        };
    }

    /// <summary>
    /// Made once in Register and handed to each level's turn-loop panel.
    /// </summary>
    static Transform spawnRat, spawnBat, spawnWizard, playerWave;

    public static void Register()
    {
        // Placed at cells (5, 0), (5, 1), (4, 4) and (0, 1).
        spawnRat = Spawner(Engine.CreatePrefab("SpawnRat"), Prefabs.Rat, 5, 0).transform;
        spawnBat = Spawner(Engine.CreatePrefab("SpawnBat"), Prefabs.Bat, 5, 1).transform;
        spawnWizard = Spawner(Engine.CreatePrefab("SpawnWizard"), Prefabs.Wizard, 4, 4).transform;
        playerWave = Spawner(Engine.CreatePrefab("PlayerWave"), Prefabs.Player, 0, 1).transform;

        Engine.RegisterScene("LevelScreen", LevelScreen);
        for (int n = 1; n <= Prefabs.Deepest; n++)
        {
            // The copy is needed because all the lambdas share the single loop variable n, which
            // ends at 10000; without it every scene would build Level(10000).
            int depth = n;
            Engine.RegisterScene("Level" + n, () => Level(depth));
        }
    }

    /// <summary>
    /// The first scene, which the engine opens at start: the game controller with the sounds and
    /// the camera under it, and the upgrade library.
    /// </summary>
    public static void Boot()
    {
        // GameController's own Start keeps it across loads, makes the player and loads Level1.
        var controller = new GameObject("GameController");
        controller.AddComponent<GameController>().PlayerPrefab = Prefabs.Player;
        // The library gets its own copy of the list, so changes to it leave Prefabs.Offers as
        // built.
        new GameObject("UpgradeLibrary").AddComponent<UpgradeLibrary>().Offers = new List<UpgradeOffer>(Prefabs.Offers);
        var sounds = Prefabs.Child(controller, "RenderSounds").AddComponent<RenderSounds>();
        sounds.Sounds = SoundNames.Select(n => new SoundEntry { Name = n, Sounds = new List<AudioClip> { new AudioClip { name = n } } }).ToList();
        // The camera sits under the controller, which survives scene loads, so the camera Host
        // reads through Camera.main stays too.
        Prefabs.Child(controller, "Main Camera").AddComponent<Camera>();
    }

    static void LevelScreen()
    {
        var title = Label(null, "Title");
        var description = Label(null, "Description");
        // Three buttons share one title label and one description label.
        for (int i = 1; i <= 3; i++)
        {
            var button = new GameObject("Upgrade" + i).AddComponent<UpgradeButton>();
            button.Title = title;
            button.LongDesc = description;
            button.Icon = button.gameObject.AddComponent<Image>();
        }
        new GameObject("Depth").AddComponent<DepthLabel>().DepthText = Label(null, "DepthText");
    }

    static void Level(int depth)
    {
        var loop = new GameObject("TurnLoop");
        loop.AddComponent<TurnBasedGameLoop>();
        loop.AddComponent<Scoreboard>();
        loop.AddComponent<RegisterPlayer>();
        // Each level gets a fresh map, whose GameMap sets the player start at (0, 0).
        Object.Instantiate(Prefabs.Map);
        foreach (var (prefab, x, y) in Layout(depth))
            Spawner(new GameObject("Spawn " + prefab.name), prefab, x, y);

        var info = new GameObject("CellInfo");
        var cellInfo = info.AddComponent<CellInfo>();
        cellInfo.ActorLabel = Label(info, "CellLabel");
        cellInfo.CellHighlight = Prefabs.Child(info, "Highlight").transform;

        foreach (var type in new[] { HudPip.PipTypes.Health, HudPip.PipTypes.Energy })
        {
            // Four pips for each of health and energy, numbered 1 to 4, e.g. HealthPip1.
            for (int i = 1; i <= 4; i++)
            {
                var pip = new GameObject(type + "Pip" + i);
                pip.AddComponent<Image>();
                var hudPip = pip.AddComponent<HudPip>();
                hudPip.Number = i;
                hudPip.PipType = type;
                hudPip.Full = Prefabs.Art("PipFull");
                hudPip.Empty = Prefabs.Art("PipEmpty");
                hudPip.None = Prefabs.Art("PipNone");
            }
        }

        var stats = new GameObject("Stats").AddComponent<UITextFields>();
        stats.ActionsText = Label(stats.gameObject, "ActionsText");
        stats.RescuesText = Label(stats.gameObject, "RescuesText");
        new GameObject("Depth").AddComponent<DepthLabel>().DepthText = Label(null, "DepthText");

        var preview = new GameObject("WeaponPreview").AddComponent<WeaponPreview>();
        preview.WeaponTitle = Label(preview.gameObject, "WeaponTitle");
        preview.WeaponCost = Label(preview.gameObject, "WeaponCost");
        preview.WeaponLongDesc = Label(preview.gameObject, "WeaponLongDesc");
        preview.WeaponImage = Prefabs.Child(preview.gameObject, "WeaponImage").AddComponent<Image>();

        var hint = new GameObject("Level1Hint");
        // The hint's text is its sprite name, which is what Host prints while the hint's renderer
        // is enabled.
        hint.AddComponent<SpriteRenderer>().sprite = Prefabs.Art("Move with I O L K J U, bump with Q W E A S D");
        hint.AddComponent<UIShowForLevel>().LevelToShowOn = 1;

        var panel = new GameObject("TurnLoopPanel").AddComponent<UITurnLoopParameters>();
        panel.SpeedLabel = Label(panel.gameObject, "SpeedLabel");
        panel.ProjectileSpeedLabel = Label(panel.gameObject, "ProjectileSpeedLabel");
        panel.SpawnRatPrefab = spawnRat;
        panel.SpawnBatPrefab = spawnBat;
        panel.SpawnWizardPrefab = spawnWizard;
        panel.PlayerWavePrefab = playerWave;
    }

    static GameObject Spawner(GameObject spawner, Transform prefab, int x, int y)
    {
        spawner.AddComponent<SpawnActor>().Prefab = prefab;
        // CellPosition needs the map prefab, so this works only after Prefabs.Make.
        spawner.transform.position = Prefabs.CellPosition(x, y);
        return spawner;
    }

    static Text Label(GameObject parent, string name)
    {
        // With no parent, the label becomes a root object.
        return (parent == null ? new GameObject(name) : Prefabs.Child(parent, name)).AddComponent<Text>();
    }
}
