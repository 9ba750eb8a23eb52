using System;
using System.IO;
using System.Linq;
using CylaTro;
using MammothGui;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Jobs 2, 10 and 12: a turn played by hand through the HUD, the camera, and the debug HUD and log.</summary>
public class HudTests
{
	/// <summary>A fresh run that picks a level from the demo picker ("1) 2D Targets", "2) 2D Duel", "3) 2D Battle") and waits for the overview.</summary>
	static PlayerLoop StartDemoLevel(int item)
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(2);
		OptionManager board = GameObject.Find("OptionManager").GetComponent<OptionManager>();
		Harness.Click(loop, new[] { board.OptionItem1, board.OptionItem2, board.OptionItem3 }[item - 1]);
		Assert.True(loop.RunUntil(() => Game.CurrentGame.CurrentInputMode == Game.InputMode.ZoomOut, 400));
		return loop;
	}

	static void Hold(PlayerLoop loop, KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		loop.Run(frames);
		Input.SetKey(key, false);
	}

	/// <summary>A click on the screen away from any object, e.g. on a HUD icon, then time enough that the next click is no double click.</summary>
	static void ClickAt(PlayerLoop loop, float x, float y)
	{
		loop.Pointer = null;
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouseButton(0, true);
		loop.RunFrame();
		Input.SetMouseButton(0, false);
		loop.Run(10);
	}

	static void Click(PlayerLoop loop, GameObject target)
	{
		Harness.Click(loop, target);
		loop.Run(10);
	}

	static Ship[] HumanShips(Game game)
	{
		return game.CurrentSystem.Ships.Cast<Ship>().Where(s => s.OwningPlayer.IsHuman).ToArray();
	}

	[Fact]
	public void AHumanTurnPlayedWithClicksKeysAndIconsSetsTheShipsSolutionAndEndsTheInput()
	{
		PlayerLoop loop = StartDemoLevel(2);
		Game game = Game.CurrentGame;
		Ship ship = HumanShips(game)[0];
		TurnData solution = ship.CurrentFiringSolution;
		double angle = solution.Angle, power = solution.Power;
		TurnData.Actions weapon = solution.ChosenAction;

		Click(loop, ship.displayGraphic);
		Assert.Same(ship, game.CurrentShip);
		Assert.Equal(Game.InputMode.Aim, game.CurrentInputMode);

		Hold(loop, KeyCode.LeftArrow, 10);
		Hold(loop, KeyCode.X, 10);
		Hold(loop, KeyCode.Z, 5);
		Assert.Equal((angle + 350) % 360, solution.Angle, 3);
		Assert.Equal(power + 5, solution.Power, 3);

		// The weapon icon sits in the top right corner, the mode icon in the bottom left.
		ClickAt(loop, Screen.width - 20, Screen.height - 20);
		Assert.NotEqual(weapon, solution.ChosenAction);
		ClickAt(loop, 20, 20);
		Assert.Equal(Game.InputMode.Move, game.CurrentInputMode);
		Hold(loop, KeyCode.RightArrow, 10);
		Hold(loop, KeyCode.X, 10);
		Assert.Equal(10, solution.MoveAngle, 3);
		Assert.Equal(60, solution.MoveDistance, 3);

		// Return held for a while ends the turn once: the shot is fired and paid for once.
		WeaponCollection stock = ship.OwningPlayer.WeaponsAvailable;
		int ammo = stock.GetAmmoCount(solution.ChosenAction);
		Hold(loop, KeyCode.Return, 30);
		Assert.Equal(Game.InputMode.ZoomOut, game.CurrentInputMode);
		Assert.True(loop.RunUntil(() => game.CurrentState == GameModel.GameState.Upkeep, 3000));
		Assert.Equal(ammo - 1, stock.GetAmmoCount(solution.ChosenAction));
	}

	[Fact]
	public void TheCameraChasesThePickedShipAndPansAndZoomsTheOverviewWithinItsBounds()
	{
		PlayerLoop loop = StartDemoLevel(1);
		Game game = Game.CurrentGame;
		ZoomTo zoom = Camera.main.GetComponent<ZoomTo>();
		Transform container = zoom.TargetContainer.transform, inner = zoom.InnerContainer.transform;
		Assert.Equal(ZoomTo.ZoomModes.AtOut, zoom.ZoomMode);
		Vector3 overview = container.position;

		// The chase view: 24 behind the ship against its aim and 24 above, looking at the ship,
		// and it follows the aim.
		Ship ship = HumanShips(game)[0];
		Func<Vector3> chase = () => new Vector3(
			(float)(ship.X - 24 * Math.Cos(ship.CurrentFiringSolution.AngleRad)),
			(float)(ship.Y - 24 * Math.Sin(ship.CurrentFiringSolution.AngleRad)),
			(float)ship.Z + 24);
		Click(loop, ship.displayGraphic);
		Assert.True(loop.RunUntil(() => Vector3.Distance(container.position, chase()) < 0.01f, 600));
		Vector3 toShip = ship.displayGraphic.transform.position + new Vector3(0, 0, 15) - container.position;
		Assert.True(Vector3.Angle(container.forward, toShip) < 1);
		Hold(loop, KeyCode.LeftArrow, 20);
		Assert.True(loop.RunUntil(() => Vector3.Distance(container.position, chase()) < 0.01f, 100));

		// Back out to the overview it left.
		Harness.Press(loop, KeyCode.Escape);
		Assert.True(loop.RunUntil(() => zoom.ZoomMode == ZoomTo.ZoomModes.AtOut, 600));
		Assert.True(Vector3.Distance(overview, container.position) < 0.01f);
		Assert.Equal(Game.InputMode.ZoomOut, game.CurrentInputMode);

		// Zoom: the field of view runs 30 to 70 degrees while the inner container slides 100 to -150.
		Hold(loop, KeyCode.Comma, 150);
		Assert.Equal(70, Camera.main.fieldOfView, 3);
		Assert.Equal(-150, inner.localPosition.z, 3);
		Hold(loop, KeyCode.Period, 150);
		Assert.Equal(30, Camera.main.fieldOfView, 3);
		Assert.Equal(100, inner.localPosition.z, 3);
		Input.SetAxis("Mouse ScrollWheel", -0.5f);
		loop.RunFrame();
		Input.SetAxis("Mouse ScrollWheel", 0);
		float wheeled = Camera.main.fieldOfView;
		Assert.InRange(wheeled, 31, 70);
		Input.SetMouseButton(1, true);
		Input.SetAxis("Mouse Y", -1);
		loop.RunFrame();
		Input.SetMouseButton(1, false);
		Input.SetAxis("Mouse Y", 0);
		Assert.InRange(Camera.main.fieldOfView, 30, wheeled - 1);

		// Pan: a left drag on empty space orbits the container round the overview's centre line at
		// its height.
		loop.Pointer = null;
		Func<float> radius = () => new Vector2(container.position.x - 100, container.position.y - 100).magnitude;
		float r = radius(), height = container.position.z;
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse X", 1);
		loop.Run(5);
		Input.SetMouseButton(0, false);
		Input.SetAxis("Mouse X", 0);
		Assert.True(Vector3.Distance(overview, container.position) > 1);
		Assert.Equal(r, radius(), 2);
		Assert.Equal(height, container.position.z, 2);

		// The arrow keys tilt the view up or down, up to 88 degrees from level.
		foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.DownArrow })
		{
			Hold(loop, key, 200);
			Assert.InRange(Vector3.Angle(container.up, Vector3.forward), 80, 88.5f);
		}
	}

	[Fact]
	public void F10WritesTheLogIntoTheDataFolderAndF12CyclesTheDebugText()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(20);
		Game game = Game.CurrentGame;
		GUIText text = InputControl.Instance.DebugInfoText;
		string log = Path.Combine(Application.persistentDataPath, GameModel.LogFileName);
		Assert.False(File.Exists(log));

		Harness.Press(loop, KeyCode.F10);
		Assert.Contains("I T T E R A T I O N", File.ReadAllText(log));

		// Each press shows the next mode's text; after the last mode the text is cleared.
		int modes = Enum.GetValues(typeof(GameModel.DebugModes)).Length;
		for (int i = 1; i <= modes; i++)
		{
			loop.Run(20);
			Harness.Press(loop, KeyCode.F12);
			GameModel.DebugModes mode = (GameModel.DebugModes)(i % modes);
			Assert.Equal(mode, game.DebugMode);
			if (mode == GameModel.DebugModes.Off) Assert.Equal("", text.text);
			else if (mode != GameModel.DebugModes.Log) Assert.StartsWith(game.GetDebugInfo(), text.text);
		}
		Assert.Equal(GameModel.GameState.Inputing, game.CurrentState);
	}

	[Theory]
	[InlineData(ClickableIcon.HorizStickyTypes.Left, ClickableIcon.VerticalStickyTypes.Bottom, 128, 2)]
	[InlineData(ClickableIcon.HorizStickyTypes.Right, ClickableIcon.VerticalStickyTypes.Top, 150, 1)]
	public void AnIconTakesOnePressInsideTheRectangleOfItsCornerAndSizeOnly(ClickableIcon.HorizStickyTypes h, ClickableIcon.VerticalStickyTypes v, float size, float aspect)
	{
		Input.Reset();
		GUITexture texture = new GameObject("Icon").AddComponent<GUITexture>();
		texture.transform.localScale = Vector3.zero;
		Texture normal = new Texture(), inverted = new Texture();
		ClickableIcon icon = new ClickableIcon("ZoomIn.Icon", texture, normal, inverted);
		icon.Size = size;
		icon.AspectRatio = aspect;
		icon.HorizStickyType = h;
		icon.VerticalStickyType = v;
		icon.X = 10;
		icon.Y = 20;
		int clicks = 0;
		icon.IconClick += (name, mode) => clicks++;

		float left = h == ClickableIcon.HorizStickyTypes.Left ? 10 : Screen.width - 10 - size;
		float bottom = v == ClickableIcon.VerticalStickyTypes.Bottom ? 20 : Screen.height - 20 - size * aspect;
		float right = left + size, top = bottom + size * aspect;
		var presses = new[] {
			(left + 1, bottom + 1, true), (right - 1, top - 1, true),
			(left - 1, bottom + 1, false), (right + 1, top - 1, false), (left + 1, bottom - 1, false), (right - 1, top + 1, false) };
		foreach (var (x, y, inside) in presses)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.SetMouseButton(0, true);
			icon.Update();
			Input.EndFrame();
			icon.Update();
			Input.SetMouseButton(0, false);
			Input.EndFrame();
			Assert.Equal(inside ? 1 : 0, clicks);
			Assert.Same(inside ? inverted : normal, texture.texture);
			clicks = 0;
		}

		icon.DeActivate();
		Input.mousePosition = new Vector3(left + 1, bottom + 1, 0);
		Input.SetMouseButton(0, true);
		icon.Update();
		Assert.Equal(0, clicks);
	}

	[Fact]
	public void ClicksPickOnlyThePlayersOwnShipsAndADirectClickBeatsTheNearestNearClick()
	{
		PlayerLoop loop = StartDemoLevel(3);
		Game game = Game.CurrentGame;
		InputControl hud = InputControl.Instance;
		Ship[] mine = HumanShips(game);
		Ship foe = game.CurrentSystem.Ships.Cast<Ship>().First(s => !s.OwningPlayer.IsHuman);
		Action zoomOut = () => { Harness.Press(loop, KeyCode.Escape); loop.Run(10); };

		// In the overview a beam lights its ship while the pointer is on it.
		Color colour = mine[1].displayGraphic.renderer.material.color;
		loop.Pointer = mine[1].shipBeamFull;
		loop.Run(2);
		Assert.Equal(Color.yellow, mine[1].displayGraphic.renderer.material.color);
		loop.Pointer = null;
		loop.Run(2);
		Assert.Equal(colour, mine[1].displayGraphic.renderer.material.color);

		// An enemy ship is not the player's to pick; a beam picks its ship to aim.
		Click(loop, foe.displayGraphic);
		Assert.Equal(Game.InputMode.ZoomOut, game.CurrentInputMode);
		Click(loop, mine[1].shipBeamFull);
		Assert.Same(mine[1], game.CurrentShip);
		Assert.Equal(Game.InputMode.Aim, game.CurrentInputMode);
		Assert.Same(mine[1].displayGraphic, Camera.main.GetComponent<ZoomTo>().TargetObject);

		// While aiming, a click on another own ship is ignored; Tab moves on.
		Click(loop, mine[2].displayGraphic);
		Assert.Same(mine[1], game.CurrentShip);
		Harness.Press(loop, KeyCode.Tab);
		Assert.Same(mine[2], game.CurrentShip);
		zoomOut();

		// From the overview the move arrow picks a ship to move, the crosshair one to aim.
		Click(loop, mine[0].displayMoveArrow);
		Assert.Same(mine[0], game.CurrentShip);
		Assert.Equal(Game.InputMode.Move, game.CurrentInputMode);
		zoomOut();
		Click(loop, mine[1].displayCrossHair);
		Assert.Same(mine[1], game.CurrentShip);
		Assert.Equal(Game.InputMode.Aim, game.CurrentInputMode);
		zoomOut();

		// Near clicks: the nearest wins, but a direct click on an own ship in the same frame beats it.
		hud.NearClickOnShipNoted(5, mine[0], Game.InputMode.Aim);
		hud.NearClickOnShipNoted(2, mine[2], Game.InputMode.Move);
		loop.RunFrame();
		Assert.Same(mine[2], game.CurrentShip);
		Assert.Equal(Game.InputMode.Move, game.CurrentInputMode);
		zoomOut();
		hud.NearClickOnShipNoted(1, mine[2], Game.InputMode.Aim);
		Click(loop, mine[0].displayGraphic);
		Assert.Same(mine[0], game.CurrentShip);
	}
}
