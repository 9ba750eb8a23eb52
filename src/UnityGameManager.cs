/*
 * A MonoBehaviour that starts a game and drives it every frame. On Start, only an instance whose
 * InstanceName is "MainScene" calls StartGame. StartGame forces demo mode if the licence check
 * fails, tints a random skybox, builds the game canvas and makes sure the campaign has a level. It
 * then applies MenuGameSettings, starts a new game and generates its system. Update reapplies
 * graphics settings whenever AppManager.GameOptions.GraphicsLevel differs from the last level
 * applied, and displays the game. FixedUpdate advances the game according to its state. The
 * hasStartedGame flag gates every call to Game.CurrentGame.
 */
using UnityEngine;
using UnityGravityGE;
using CylaTro;

public class UnityGameManager : MonoBehaviour
{
    /// <summary>
    /// Only "MainScene" starts a game in Start and lets UpdateGraphicsLevel touch the grid objects
    /// and, for levels 2 to 6, the camera clear flags.
    /// </summary>
    public string InstanceName = "MainScene";

    /// <summary>
    /// Menu game settings that have been adjusted through the UI
    /// </summary>
    public static GameSettings MenuGameSettings = new GameSettings();

    public static bool FirstLoad = true;

    void Start()
    {
        if (InstanceName == "MainScene")
        {
            StartGame();
        }
    }

    /// <summary>
    /// StartGame reads the level set here back through Campaign.Current().GetCurrentLevel(), so a
    /// level set before StartGame replaces the built-in default.
    /// </summary>
    public static void SetCampaign(string name)
    {
        Campaign.Current().SetCurrentLevelTo(name);
    }

    /// <summary>
    /// These three are dereferenced only when InstanceName is "MainScene", so other scenes can
    /// leave them unassigned.
    /// </summary>
    public GameObject MeshGrid;
    public GameObject TextureGrid;
    public GameObject GridParticles;
    /// <summary>
    /// Must hold at least one material: Random.Range(0, 0) returns 0, and indexing an empty array
    /// throws in StartGame.
    /// </summary>
    public Material[] skyboxMats;
    /// <summary>
    /// Starts at -1, which no level has, so the level in force is applied when a scene starts.
    /// </summary>
    private int graphicsLevelWas = -1;

    /// <summary>
    /// Comparing every frame means a level changed in the options is applied on the next frame, and
    /// -1 forces one application on the first frame.
    /// </summary>
    void Update()
    {
        if (graphicsLevelWas != AppManager.GameOptions.GraphicsLevel)
        {
            UpdateGraphicsLevel();
        }

        // Game.CurrentGame exists only after StartGame, so display waits for the flag.
        if (hasStartedGame)
        {
            //Display the current state of the game
            Game.CurrentGame.Display();
        }
    }

    /// <summary>
    /// The Thinking check comes before the state is read again, so if CheckThinking switches the
    /// state to Simulating, a simulation tick runs in the same fixed step.
    /// </summary>
    void FixedUpdate()
    {

        //Decide whether the game should do something on this fixed update
        if (hasStartedGame && Game.CurrentGame.CurrentState  == GameModel.GameState.Thinking)
        {
            Game.CurrentGame.CheckThinking();
        }

        //Simulate the game world
        if (hasStartedGame && Game.CurrentGame.CurrentState == GameModel.GameState.Simulating)
        {
            //Do this FixedUpdate
            Game.CurrentGame.SimulationTick();
        }
        else if (hasStartedGame && Game.CurrentGame.CurrentState == GameModel.GameState.Upkeep)
        {
            // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep, so upkeep
            // advances by that step and not by the render frame time.
            Game.CurrentGame.DoUpkeep(Time.deltaTime, Time.time);
        }
    }

    /// <summary>
    /// Per instance; it blocks a second StartGame and keeps Update and FixedUpdate from touching
    /// Game.CurrentGame before it exists.
    /// </summary>
    private bool hasStartedGame = false;

    //Sets up and starts a new game for the player
    public void StartGame()
    {

        //Validate Option
        if (!AppManager.IsValidLicense())
        {
            // This runs before the started check, so even a repeated call can switch demo mode on;
            // nothing here switches it off.
            AppManager.GameOptions.IsDemoMode = true;
        }

        if (hasStartedGame)
        {
            //We already started game, get out
            return;
        }
        Debug.Log("UnityGameMamager.StartGame:");

        //Begin game
        hasStartedGame = true;

        Debug.Log("UnityGameMamager.StartGame: Setting up skybox");

        //Set skybox
        int index = Random.Range(0, skyboxMats.Length);
        RenderSettings.skybox = skyboxMats[index];
        Color randomColour = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
        // The tint moves from grey toward the random colour by at most 0.6, so it keeps at least
        // 40% grey. For example, a random colour of (1,0,0) with t = 0.5 gives 0.5 + (1 - 0.5) *
        // 0.5 = 0.75 for red and 0.5 + (0 - 0.5) * 0.5 = 0.25 for green and blue.
        Color tint = Color.Lerp(Color.grey, randomColour, Random.Range(0f, .6f));
        // The colour is written to the chosen material object itself, the same one held in
        // skyboxMats.
        RenderSettings.skybox.SetColor("_Tint", tint);

        Debug.Log("UnityGameMamager.StartGame: Setup game canvas");

        //Create game canvas
        GameObject gcHolder = GameObject.Find("GameCanvasHolder");
        GameCanvas tGameCanvasScript =
            ((GameCanvas)gcHolder.GetComponent(typeof(GameCanvas)));
        GameCanvasLink link = tGameCanvasScript.CreateGameCanvas();

        //Set the campaign level to hard coded default if we don't have one
        if (Campaign.Current().GetCurrentLevel() == null)
        {
            Debug.Log("UnityGameMamager.StartGame: Set campaign level");

            // Used only when the campaign has no current level yet.
            SetCampaign("MammothSchool.12");


            //In demo mode always start on this level
            if (AppManager.GameOptions.IsDemoMode)
            {
                // This overwrites the level just set, so demo mode always lands on this level when
                // no level was chosen.
                SetCampaign("TargetPractice.2");
            }
        }

        //Set the GameSettings to match that of the campaign level
        string levelName = Campaign.Current().GetCurrentLevel().Name;
        string eventSetName = Campaign.Current().GetCurrentLevel().SingleEventSet;
        string layoutName = Campaign.Current().GetCurrentLevel().LayoutName;

        Debug.Log("UnityGameMamager.StartGame: levelName=" + levelName);
        Debug.Log("UnityGameMamager.StartGame: eventSetName=" + eventSetName);
        Debug.Log("UnityGameMamager.StartGame: layoutName=" + layoutName);

        Debug.Log("UnityGameMamager.StartGame: Apply game type");

        //Apply the game type
        MenuGameSettings.ApplyGameType();

        Debug.Log("UnityGameMamager.StartGame: Start the game");

        //Start the game
        Game.StartNewGame(MenuGameSettings, link);

        Debug.Log("UnityGameMamager.StartGame: Generate System");

        //Generate the system
        Game.CurrentGame.GenerateSystem(MenuGameSettings);

        Debug.Log("UnityGameMamager.StartGame: Done");

    }

    /// <summary>
    /// Maps GraphicsLevel 0 to 6 onto a Unity quality level and on which grid object is active. For
    /// example, level 1 picks Fastest with the mesh grid, while levels 5 and 6 also enable grid
    /// particles. A value outside 0 to 6 matches no case and changes nothing, but it is still
    /// recorded, so it is not retried every frame.
    /// </summary>
    private void UpdateGraphicsLevel()
    {
        switch (AppManager.GameOptions.GraphicsLevel)
        {
            case 0:
                QualitySettings.currentLevel = QualityLevel.Beautiful;
                // For levels 0 and 1, the solid-colour background is set in every scene, not only
                // "MainScene".
                Camera.main.clearFlags = CameraClearFlags.Color;
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(false); }
                break;

            case 1:
                // This is the only level that shows the mesh grid instead of the texture grid.
                QualitySettings.currentLevel = QualityLevel.Fastest;
                Camera.main.clearFlags = CameraClearFlags.Color;
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(false); }
                break;

            case 2:
                QualitySettings.currentLevel = QualityLevel.Fast;
                // From level 2 up, the skybox background is used, but only in "MainScene".
                if (InstanceName == "MainScene")
                { Camera.main.clearFlags = CameraClearFlags.Skybox; }
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(false); }
                break;

            case 3:
                QualitySettings.currentLevel = QualityLevel.Simple;
                if (InstanceName == "MainScene")
                { Camera.main.clearFlags = CameraClearFlags.Skybox; }
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(false); }
                break;

            case 4:
                QualitySettings.currentLevel = QualityLevel.Good;
				if (InstanceName == "MainScene")
                { Camera.main.clearFlags = CameraClearFlags.Skybox; }
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(false); }
                break;

            case 5:
                QualitySettings.currentLevel = QualityLevel.Beautiful;
                if (InstanceName == "MainScene")
                { Camera.main.clearFlags = CameraClearFlags.Skybox; }
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                // Only levels 5 and 6 turn on grid particles.
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(true); }
                break;

            case 6:
                QualitySettings.currentLevel = QualityLevel.Fantastic;
                if (InstanceName == "MainScene")
                { Camera.main.clearFlags = CameraClearFlags.Skybox; }
                if (InstanceName == "MainScene")
                { MeshGrid.SetActive(false); }
                if (InstanceName == "MainScene")
                { TextureGrid.SetActive(true); }
                if (InstanceName == "MainScene")
                { GridParticles.SetActive(true); }
                break;
        }
        // Recording the applied value stops Update from calling this again until the option
        // changes.
        graphicsLevelWas = AppManager.GameOptions.GraphicsLevel;
    }
}
