using UnityEngine;

/// <summary>
/// Starts the game and runs its levels: keeps itself and the player across scene loads, moves
/// between the levels and the level screen where upgrades are picked, and starts a new run when
/// the player dies.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public static int CurrentDepth = 1;

    public Transform PlayerPrefab;

    public Actor Player { get; private set; }

    private bool gameRunning;
    private bool inLevelScreen;

    public int LevelNum
    {
        get { return CurrentDepth; }
    }

    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        CurrentDepth = 1;
        MakePlayer();
        StartLevel();
    }

    public bool isGameRunning()
    {
        return gameRunning;
    }

    public bool isInLevelScreen()
    {
        return inLevelScreen;
    }

    /// <summary>
    /// The level counts as running once its scene has loaded.
    /// </summary>
    public void StartLevel()
    {
        inLevelScreen = false;
        Application.LoadLevel("Level" + CurrentDepth);
    }

    void OnLevelWasLoaded()
    {
        gameRunning = !inLevelScreen;
    }

    public void Descend()
    {
        CurrentDepth++;
        ShowLevelScreen();
    }

    public void SkipToLevel(int level)
    {
        CurrentDepth = level;
        StartLevel();
    }

    /// <summary>
    /// The dead player goes and a new run starts at depth 1 with a new player.
    /// </summary>
    public void LoseGame()
    {
        Destroy(Player.gameObject);
        CurrentDepth = 1;
        MakePlayer();
        ShowLevelScreen();
    }

    private void ShowLevelScreen()
    {
        gameRunning = false;
        inLevelScreen = true;
        Application.LoadLevel("LevelScreen");
    }

    private void MakePlayer()
    {
        Player = Instantiate(PlayerPrefab).GetComponent<Actor>();
        DontDestroyOnLoad(Player);
    }
}
