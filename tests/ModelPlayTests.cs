/*
 * Exercises model play directly, without menus. Collision3D is called with every coordinate and
 * velocity passed by ref, and the values are compared afterwards. Two PlanetSim bodies collide
 * from either side. MainScene is run until a tournament game exists, then F10 is pressed and the
 * log file in the persistent data path is read.
 */
using System.IO;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>The model's play: collisions between bodies and the debug log of a game.</summary>
public class ModelPlayTests
{
	[Theory]
	[InlineData(3.0, -1.0)] // the spheres already overlap
	[InlineData(12.0, 1.0)] // apart, with the same velocity
	public void ACollisionThatIsNotAppliedLeavesBothBodiesAsTheyWere(double x2, double vx2)
	{
		double x1 = 2, y1 = 3, z1 = 0, y2 = 3, z2 = 0, vx1 = 1, vy1 = 0.5, vz1 = 0, vy2 = 0.5, vz2 = 0;
		// The snapshot uses the same order as the array in the assertion, so Assert.Equal compares
		// each position and velocity component pair by pair.
		double[] before = { x1, y1, z1, x2, y2, z2, vx1, vy1, vz1, vx2, vy2, vz2 };

		PhysicsHelper.Collision3D(1, 1, 1, 1, 1, ref x1, ref y1, ref z1, ref x2, ref y2, ref z2,
			ref vx1, ref vy1, ref vz1, ref vx2, ref vy2, ref vz2, out _);

		Assert.Equal(before, new[] { x1, y1, z1, x2, y2, z2, vx1, vy1, vz1, vx2, vy2, vz2 });
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AGasGiantHeavierThanAStarAbsorbsItWhicheverSideHandlesTheCollision(bool starSide)
	{
		PlanetSim star = new PlanetSim(5) { PlanetType = PlanetModel.PlanetTypes.Star, Mass = 1 };
		PlanetSim giant = new PlanetSim(10) { PlanetType = PlanetModel.PlanetTypes.GasGiant, Mass = 100 };
		star.TeleportTo(6, 0, 0);

		// The theory runs both orders, so the outcome must not depend on whose CollideWith is
		// called.
		if (starSide) star.CollideWith(giant);
		else giant.CollideWith(star);

		Assert.Equal(CelestialObject.State.Dead, star.CurrentState);
		Assert.Equal(CelestialObject.State.Alive, giant.CurrentState);
	}

	[Fact]
	public void F10WritesTheLogOfAQuickPlayTournamentWhichHasNoLevelScore()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		UnityGameManager.MenuGameSettings.SetValueOfIndex(11, 3); // the main menu's "easy" preset
		loop.Run(20);
		// The log is only checked once the game left by those frames is a tournament.
		Assert.Equal(GameSettings.GameTypes.Tournament, Game.CurrentGame.GameSettings.GameMode);

		Harness.Press(loop, KeyCode.F10);

		Assert.Contains("STATS", File.ReadAllText(Path.Combine(Application.persistentDataPath, GameModel.LogFileName)));
	}
}
