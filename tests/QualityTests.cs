using System.Linq;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Job 11: the graphics level switches the scene's grid and sky and each body's detail.</summary>
public class QualityTests
{
	static T[] Shown<T>() where T : Component
	{
		return Scene.AllObjects().SelectMany(o => o.GetComponents<T>()).ToArray();
	}

	[Fact]
	public void RaisingAndLoweringTheGraphicsLevelSwitchesGridSkyAndEveryBodysDetail()
	{
		// A level with a star, a planet, a ship and collectables, started as the sector board does,
		// after level 0 was chosen on the master options board.
		PlayerLoop loop = Harness.Start("StartScene");
		AppManager.GameOptions.GraphicsLevel = 0;
		UnityGameManager.SetCampaign("MammothSchool.1");
		Application.LoadLevel("MainScene");
		loop.Run(5);
		UnityGameManager manager = Shown<UnityGameManager>().Single();
		Assert.NotEmpty(Shown<PlanetQuality>());
		Assert.NotEmpty(Shown<SunQuality>());
		Assert.NotEmpty(Shown<ShipQuality>());
		Assert.NotEmpty(Shown<CollectableQuality>());
		Assert.All(Shown<ShipWobble>(), w => Assert.False(w.enabled));
		int bodies = Game.CurrentGame.CurrentSystem.Planets.Count + Game.CurrentGame.CurrentSystem.Collectables.Count + Game.CurrentGame.CurrentSystem.Ships.Count;

		// level, grid shown (mesh, texture, particles), camera clears to, planet clouds and ring,
		// surface material, ship controllers, star layers shown, collectable glow and particles, debug spheres.
		var levels = new (int, bool, bool, bool, CameraClearFlags, bool, bool, string, bool, int, bool, bool, int)[]
		{
			(0, false, true, false, CameraClearFlags.Color, true, true, "BasicMat", true, 5, true, true, bodies),
			(3, false, true, false, CameraClearFlags.Skybox, false, true, "MedMat", true, 3, true, false, 0),
			(5, false, true, true, CameraClearFlags.Skybox, true, true, "AdvMat", true, 5, true, true, 0),
			(1, true, false, false, CameraClearFlags.Color, false, false, "BasicMat", false, 1, false, false, 0),
			(0, false, true, false, CameraClearFlags.Color, true, true, "BasicMat", true, 5, true, true, bodies),
			(3, false, true, false, CameraClearFlags.Skybox, false, true, "MedMat", true, 3, true, false, 0),
		};
		foreach (var (level, mesh, texture, particles, sky, clouds, ring, mat, controllers, flares, glow, sparks, spheres) in levels)
		{
			AppManager.GameOptions.GraphicsLevel = level;
			loop.Run(1);
			Assert.Equal((mesh, texture, particles, sky), (manager.MeshGrid.activeInHierarchy, manager.TextureGrid.activeInHierarchy, manager.GridParticles.activeInHierarchy, Camera.main.clearFlags));
			foreach (PlanetQuality p in Shown<PlanetQuality>())
				Assert.Equal((clouds, ring, mat), (p.Clouds.activeInHierarchy, p.Ring.activeInHierarchy, p.Surface.renderer.sharedMaterial.name));
			foreach (ShipQuality s in Shown<ShipQuality>())
			{
				Assert.Equal(controllers, s.ControllerLeft.activeInHierarchy && s.ControllerRight.activeInHierarchy && s.SaucerBottom.activeInHierarchy);
				Assert.Equal(mat == "AdvMat" ? "MedMat" : mat, s.SaucerMain.renderer.sharedMaterial.name);
			}
			foreach (SunQuality star in Shown<SunQuality>())
				Assert.Equal(flares, new[] { star.ParticleHolderLarge, star.ParticleHolderMed, star.ParticleHolderMedFlow, star.ParticleHolderSmall, star.ParticleHolderSmallFlow }.Count(h => h.activeInHierarchy));
			foreach (CollectableQuality c in Shown<CollectableQuality>())
				Assert.Equal((glow, sparks), (c.Glow.activeInHierarchy, c.Particles.activeInHierarchy));
			Assert.Equal(spheres, Scene.AllObjects().Count(o => o.name.StartsWith("debugSphere")));
		}
	}
}
