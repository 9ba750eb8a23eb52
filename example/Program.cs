using System;
using UnityEngine;
using UnityGravityGE;

/// <summary>
/// Starts the game as the engine's player does: loads the scene named on the command line
/// (MainScene or StartScene) and runs frames until a script quits, or for the given number of
/// frames: dotnet run --project example -- MainScene [frames].
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "StartScene";
		int frames = args.Length > 1 ? int.Parse(args[1]) : 600;
		PlayerLoop loop = new PlayerLoop(scene);
		loop.Run(frames);
		if (Game.CurrentGame != null)
			Console.WriteLine("Game: " + Game.CurrentGame.CurrentState + ", turn " + Game.CurrentGame.TurnCount + ", " + Game.CurrentGame.CurrentPlayer.DisplayName + " to play.");
		Console.WriteLine("Ran " + loop.Frame + " frames; the scene is " + loop.SceneName + (Application.quitRequested ? "; the game quit." : "."));
		return 0;
	}
}
