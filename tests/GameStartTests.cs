/*
 * Checks that MainScene, started on a fresh run with no saved preferences and run five frames,
 * opens the demo's first level with the first player's turn awaiting input, every planet and
 * collectable shown at its model position, and each ship's graphic at its ship's position.
 */
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Job 1: MainScene starts a game.</summary>
public class GameStartTests
{
	[Fact]
	public void MainSceneStartsTheDemoLevelWithItsSystemShownAndTheFirstTurnBegun()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(5);

		// No licence: demo mode, and the demo's first level.
		Assert.False(AppManager.IsValidLicense());
		Assert.True(AppManager.GameOptions.IsDemoMode);
		Assert.Equal("TargetPractice.2", Campaign.Current().GetCurrentLevel().Name);

		Game game = Game.CurrentGame;
		Assert.Equal(GameModel.GameState.Inputing, game.CurrentState);
		Assert.Same(game.Players[0], game.CurrentPlayer);
		Assert.NotNull(game.CurrentShip);

		StarSystemModel system = game.CurrentSystem;
		Assert.NotEmpty(system.Ships);
		Assert.NotEmpty(system.Planets);
		Assert.NotEmpty(system.Collectables);
		var shown = Scene.AllObjects().Select(o => o.transform.position).ToList();
		foreach (CelestialObject body in system.Planets.Cast<CelestialObject>().Concat(system.Collectables))
			Assert.Contains(new Vector3((float)body.X, (float)body.Y, (float)body.Z), shown);
		foreach (Ship ship in system.Ships)
		{
			Assert.True(ship.displayGraphic);
			// Ships are checked in X and Y only, to three decimal places, while planets and
			// collectables need an exact match in all three axes.
			Assert.Equal((float)ship.X, ship.displayGraphic.transform.position.x, 3);
			Assert.Equal((float)ship.Y, ship.displayGraphic.transform.position.y, 3);
		}
	}
}
