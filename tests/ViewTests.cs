/*
 * Runs scenes frame by frame and checks what the views do: the menu hero and camera, the HUD with
 * no game, a turret beam's highlight and pick, the move-mode camera, debug spheres at graphics
 * level 0, and a hand-built ship's quality level. The local StartLevel calls StartGame itself and
 * may make every player human before the first 20 frames run.
 */
using System;
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>The scene scripts and views: the menu camera, the game camera, the HUD and the ships', collectables' and quality parts' graphics.</summary>
public class ViewTests
{
	static GameObject Named(string name)
	{
		// First throws when no object has the name, so a renamed scene object fails the test at
		// this point.
		return Scene.AllObjects().First(o => o.name == name);
	}

	static Vector3 At(CelestialObject body)
	{
		return new Vector3((float)body.X, (float)body.Y, (float)body.Z);
	}

	/// <summary>MainScene on a campaign level; before its first frame the players are set up and more may be made human, as in a hot-seat game.</summary>
	static PlayerLoop StartLevel(string level, bool allHuman)
	{
		PlayerLoop loop = Harness.Start("MainScene");
		UnityGameManager.SetCampaign(level);
		Named("GameManager").GetComponent<UnityGameManager>().StartGame();
		// The |= keeps human players human and, when allHuman is set, makes the computer players
		// human too.
		foreach (Player p in Game.CurrentGame.Players) p.IsHuman |= allHuman;
		loop.Run(20);
		return loop;
	}

	[Fact]
	public void TheMenuHeroStaysWhenAMoveIsRefusedAndAnInstantMoveTakesItsOwnOffsets()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		MenuManagement menu = Named("MenuManager").GetComponent<MenuManagement>();
		Transform hero = Named("Hero").transform, camera = Camera.main.transform;

		// The intro is refused while flying to the campaign: hero and camera both arrive there.
		Harness.Click(loop, Named("Campaign"));
		Harness.Click(loop, Named("Intro"));
		Assert.True(loop.RunUntil(() => menu.GetMenuLocation() == "Campaign", 100));
		// The extra 60 frames let the flight finish before the hero's position is compared within
		// 0.01.
		loop.Run(60);
		Assert.True(Vector3.Distance(Named("CampaignLocation").transform.position, hero.position) < 0.01f);

		// An instant move back to the start puts the camera 5 back, 3 down and 2 left of the hero.
		MainMenuItem back = Named("Back").GetComponent<MainMenuItem>();
		// A flight time of zero makes the move immediate, so the location and camera are checked
		// straight after the click with no frames run.
		back.flightTime = 0;
		back.NewDistanceBack = 5;
		back.NewDisplaceVector = new Vector2(2, 3);
		Harness.Click(loop, back.gameObject);
		Assert.Equal("Start", menu.GetMenuLocation());
		// NewDisplaceVector's x is taken against camera.right and its y against camera.up.
		// Precision 3 compares the distance with 0 to three decimal places.
		Assert.Equal(0f, Vector3.Distance(hero.position - 5 * camera.forward - 3 * camera.up - 2 * camera.right, camera.position), 3);
	}

	[Fact]
	public void TheHudRunsFramesAndKeysWithoutAGame()
	{
		// A game manager under another name starts no game, as StartScene's does.
		PlayerLoop loop = Harness.Start("MainScene");
		Named("GameManager").GetComponent<UnityGameManager>().InstanceName = "NoGame";
		loop.Run(5);
		Harness.Press(loop, KeyCode.F12);
		loop.Run(5);
		Assert.Null(Game.CurrentGame);
		Assert.False(InputControl.Instance.TitleGui.enabled);
	}

	[Fact]
	public void AHumanTurretsBeamLightsAndPicksItInItsOwnersTurn()
	{
		PlayerLoop loop = StartLevel("MammothSchool.5", true);
		Game game = Game.CurrentGame;
		Ship turret = game.CurrentSystem.Ships.Cast<Ship>().First(s => s.ShipType == ShipModel.ShipTypes.Turret);
		Harness.Press(loop, KeyCode.Return);
		// Because every player is human, the loop waits until it is the turret owner's turn in
		// ZoomOut mode, then runs 20 frames more.
		Assert.True(loop.RunUntil(() => game.CurrentPlayer == turret.OwningPlayer && game.CurrentInputMode == Game.InputMode.ZoomOut, 400));
		loop.Run(20);

		// Hovering alone must turn the graphic yellow before the click picks the turret.
		loop.Pointer = turret.shipBeamFull;
		loop.Run(2);
		Assert.Equal(Color.yellow, turret.displayGraphic.renderer.material.color);
		Harness.Click(loop, turret.shipBeamFull);
		loop.Run(10);
		Assert.Same(turret, game.CurrentShip);
		Assert.Equal(Game.InputMode.Aim, game.CurrentInputMode);
	}

	[Fact]
	public void InMoveModeTheCameraSitsBehindA3DShipAgainstItsMoveAngles()
	{
		PlayerLoop loop = StartLevel("MammothSchool.9", false);
		Game game = Game.CurrentGame;
		Ship ship = game.CurrentSystem.Ships.Cast<Ship>().First(s => s.OwningPlayer.IsHuman);
		Transform container = Camera.main.GetComponent<ZoomTo>().TargetContainer.transform;
		Harness.Click(loop, ship.displayGraphic);
		loop.Run(10);
		// Left Control enters move mode. Holding the down arrow for 20 frames must move the move
		// angles away from the aim angles.
		Harness.Press(loop, KeyCode.LeftControl);
		Input.SetKey(KeyCode.DownArrow, true);
		loop.Run(20);
		Input.SetKey(KeyCode.DownArrow, false);
		TurnData solution = ship.CurrentFiringSolution;
		Assert.Equal(Game.InputMode.Move, game.CurrentInputMode);
		Assert.NotEqual(solution.AimUpAngle, solution.MoveUpAngle);

		// The horizontal offset is -24·cos(up angle) along the move angle, and the height is 24 -
		// 24·sin(up angle). For example, with an up angle of 0 the camera sits 24 behind and 24
		// above the ship.
		double back = -24 * Math.Cos(solution.MoveUpAngleRad);
		Vector3 behind = At(ship) + new Vector3((float)(back * Math.Cos(solution.MoveAngleRad)), (float)(back * Math.Sin(solution.MoveAngleRad)),
			(float)(24 - 24 * Math.Sin(solution.MoveUpAngleRad)));
		Assert.True(loop.RunUntil(() => Vector3.Distance(container.position, behind) < 0.01f, 600));
	}

	[Fact]
	public void ACollectableClearedAtGraphicsLevel0TakesItsDebugSphereWithIt()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		AppManager.GameOptions.GraphicsLevel = 0;
		UnityGameManager.SetCampaign("TargetPractice.1");
		loop.Run(20);
		Game game = Game.CurrentGame;
		CollectableModel target = game.CurrentSystem.Collectables.First();
		target.Damage(target.Health + 1, game.CurrentShip, out bool killed);
		Harness.Press(loop, KeyCode.Return);
		// The loop waits until the damaged target has left the system's collectables, then runs
		// one more frame before the spheres are counted.
		Assert.True(loop.RunUntil(() => !game.CurrentSystem.Collectables.Contains(target), 3000));
		loop.Run(1);
		StarSystemModel system = game.CurrentSystem;
		// One debug sphere is expected for each planet, collectable, ship and field that is left.
		int bodies = system.Planets.Count + system.Collectables.Count + system.Ships.Count + system.Fields.Count;
		Assert.Equal(bodies, Scene.AllObjects().Count(o => o.name.StartsWith("debugSphere")));
	}

	[Fact]
	public void AShipWithoutAMammothTakesTheFourthQualityLevel()
	{
		// Only Ship, SaucerMain and MedMat are set, and level 4 must still give the saucer the
		// medium material.
		ShipQuality ship = Scenes.Obj("Ship", null, typeof(Renderer), typeof(FlashColour), typeof(ShipQuality)).GetComponent<ShipQuality>();
		ship.Ship = ship.gameObject;
		ship.SaucerMain = Scenes.Obj("SaucerMain", ship.gameObject, typeof(Renderer));
		ship.MedMat = new Material { name = "Med" };
		ship.SetQualityLevel(4);
		Assert.Equal("Med", ship.SaucerMain.renderer.sharedMaterial.name);
	}
}
