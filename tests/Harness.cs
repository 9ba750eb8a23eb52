using System;
using System.IO;
using System.Reflection;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

// The game keeps its state in statics, so tests that play scenes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for a test, as a new run would: its own folder for saved
/// preferences, new statics, no input held, the clock at zero. Then loads a scene.
/// </summary>
public static class Harness
{
	public static PlayerLoop Start(string scene)
	{
		NewRun(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		return new PlayerLoop(scene);
	}

	/// <summary>MainScene started on a campaign level, as the sector's Start button leaves it, and run past Return's debounce time.</summary>
	public static PlayerLoop StartLevel(string level)
	{
		PlayerLoop loop = Start("MainScene");
		UnityGameManager.SetCampaign(level);
		loop.Run(20);
		WaitForThinking();
		return loop;
	}

	/// <summary>A new run of the program on the preferences kept in folder.</summary>
	public static void NewRun(string folder)
	{
		WaitForThinking();
		Game.FinalizeCurrentGame();
		Application.persistentDataPath = folder;
		PlayerPrefs.Load();
		Renew(typeof(CampaignProgress));
		Renew(typeof(Campaign));
		AppManager.GameOptions = new GameOptions();
		UnityGameManager.MenuGameSettings = new GameSettings();
		UnityGameManager.FirstLoad = true;
		InputControl.Instance = null;
		Input.Reset();
		Time.time = 0;
		Application.quitRequested = false;
		Application.levelToLoad = null;
	}

	/// <summary>
	/// Waits for the computer's think thread, which copies the current system while the main
	/// thread goes on, so that a test changes the system, or starts a new run, only after it.
	/// </summary>
	public static void WaitForThinking()
	{
		while (Game.CurrentGame != null && Game.CurrentGame.IsThinking())
		{
			System.Threading.Thread.Sleep(1);
		}
	}

	/// <summary>Replaces a singleton's instance with a new one, as a new process would make.</summary>
	static void Renew(Type singleton)
	{
		object fresh = Activator.CreateInstance(singleton, true);
		singleton.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, fresh);
	}

	/// <summary>A click on an object: the pointer over it and the button pressed for one frame, then released.</summary>
	public static void Click(PlayerLoop loop, GameObject target)
	{
		loop.Pointer = target;
		Input.SetMouseButton(0, true);
		loop.RunFrame();
		Input.SetMouseButton(0, false);
		loop.RunFrame();
	}

	/// <summary>A key held for one frame, once the computer has thought, so that the frames a test then counts are the game's own.</summary>
	public static void Press(PlayerLoop loop, KeyCode key)
	{
		WaitForThinking();
		Input.SetKey(key, true);
		loop.RunFrame();
		Input.SetKey(key, false);
	}
}
