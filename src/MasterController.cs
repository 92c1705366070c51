using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MasterController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the controller.
	/// </summary>
	public static MasterController instance;

    StateMachineManager stateMachineManager;

	StateMachine stateMachine;

    InputManager inputManager;

    /// <summary>
    /// List of Keyboard options that are registered for the Input Manager
    /// </summary>
    KeyCode[] keybinds = { KeyCode.Escape, KeyCode.A, KeyCode.D, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftControl, KeyCode.RightControl, KeyCode.Space, KeyCode.UpArrow, KeyCode.E };

    public delegate void UpdateHandler();
    public event UpdateHandler OnUpdate;

	/// <summary>
	/// Runs before any Start, so the state machine manager and input exist before the game is
	/// initialized.
	/// </summary>
	void Awake()
	{
		Initialize();
	}

	public void Restart()
	{
		Application.LoadLevel("Scene1");
	}

	public void Stop()
	{
		Application.Quit();
	}

	/// <summary>
	/// Start runs after every Awake, so the canvas is already registered in GameInfo by then.
	/// </summary>
	void Start()
	{
		InitializeGame();
		StartGame();
	}

    /// <summary>
    /// Initializes important variables for the game to run
    /// </summary>
	void Initialize()
	{
		instance = this;

        stateMachineManager = new StateMachineManager(this);

        SetKeybinds();
		
	}

    void SetKeybinds()
    {
        inputManager = new InputManager();

        for (int i = 0; i < keybinds.Length; ++i)
        {
            inputManager.BindKey(keybinds[i]);
        }
    }

    /// <summary>
    /// This will initialize levels, managers and other crucial components for the game to run
    /// </summary>
	void InitializeGame()
	{
        GameInfo.bGameInProgress = true;

        // Prefabs and biomes are built only once; after a scene reload the static treeObject is
        // already set and this is skipped.
        if (PrefabManager.treeObject == null)
        {
            new PrefabManager();
            new BiomeManager(BiomeStyle.Grass);
        }

        // These managers are created again on every start, including after Restart reloads the
        // scene.
        new LevelManager();

        new CountryManager();

        new MenuManager();

        stateMachine = new StateMachine(this);
	}

    /// <summary>
    /// Hooks up the score display and starts the music
    /// </summary>
    void StartGame()
    {
        // Needs an object named ScoreDisplay with a Text component in the scene; otherwise this
        // line throws.
        GameInfo.scoreDisplay = GameObject.Find("ScoreDisplay").GetComponent<Text>();
        MusicManager.PlayMusic();
    }

    void Update()
    {
        // The null check covers frames where nothing has subscribed yet.
        if (OnUpdate != null)
            OnUpdate();

        // Subscribers to OnUpdate run before key input is handled each frame.
        if (inputManager != null)
            inputManager.Update();
    }
}
