/*
 * Builds the main game scene in code. The canvas holder gets its prefabs first: explicit models,
 * then a reflection pass that gives every remaining object field a blank prefab. Next come the
 * game manager with its grids, the HUD object and the in-game options board, then the camera rig
 * with its marker targets wired into ZoomTo, and last the HUD's references to its icons, labels,
 * board, canvas and manager. Prefabs are taken out of Scene.Roots, while markers, lights and rig
 * objects stay in the scene.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityGravityGE;

/// <summary>
/// MainScene, the game: the canvas of prefabs that the views draw with, the game manager, the
/// camera rig that ZoomTo drives, the HUD of InputControl and the options board.
/// </summary>
public static partial class Scenes
{
	/// <summary>One texture per HUD weapon icon (InputControl.SetGuiToDisplayAction uses 0 to 16).</summary>
	const int WeaponIcons = 17;

	/// <summary>
	/// Scenes.Build calls this for "MainScene"; the HUD's fields are filled only at the end, once
	/// the canvas, manager and board they point to all exist.
	/// </summary>
	static void BuildMainScene()
	{
		GameCanvas canvas = Obj("GameCanvasHolder", null, typeof(GameCanvas)).GetComponent<GameCanvas>();
		FillCanvas(canvas);

		UnityGameManager manager = Obj("GameManager", null, typeof(UnityGameManager)).GetComponent<UnityGameManager>();
		manager.InstanceName = "MainScene";
		manager.MeshGrid = Obj("MeshGrid", null);
		manager.TextureGrid = Obj("TextureGrid", null);
		manager.GridParticles = Obj("GridParticles", null, typeof(ParticleSystem));
		// Every unset texture, clip or material array on the manager gets four blanks; a field
		// named X gets X0 to X3, and a single art field gets one blank named X.
		FillArt(manager, 4);

		// The HUD and the options board come first, so that the board's items are set up before
		// ZoomTo's first move fills the board.
		GameObject input = Obj("InputControl", null, typeof(InputControl), typeof(AudioSource));
		// The board sits at y = 1000, the same height as the options, scoreboard and options-look
		// markers below; OptionsLookTarget is exactly the board's position (0, 1000, 0), so the
		// camera looks straight at it.
		GameObject board = OptionBoard("OptionManager", OptionManager.OptionMenuTypes.InGame, input, new Vector3(0, 1000, 0));

		// The camera rig: ZoomTo moves the container and slides the inner container along its axis;
		// the camera holder between them rolls the view when a player's turn starts.
		GameObject container = Obj("TargetContainer", null);
		GameObject inner = Obj("InnerContainer", container);
		// The chain is container, then inner, then holder, then camera, so a roll of the holder
		// turns the camera without undoing ZoomTo's moves of the two containers.
		canvas.cameraHolder = Obj("CameraHolder", inner, typeof(CameraHolder));
		GameObject cameraObject = Obj("Main Camera", canvas.cameraHolder, typeof(Camera), typeof(AudioListener), typeof(ZoomTo));
		// Scripts that read Camera.main get this camera.
		Camera.main = cameraObject.camera;
		ZoomTo zoom = cameraObject.GetComponent<ZoomTo>();
		zoom.IsMouse = true;
		zoom.TargetContainer = container;
		zoom.InnerContainer = inner;
		zoom.TargetCamera = cameraObject;
		// Markers are root objects at fixed world positions; the first zoom-out target (z = -300)
		// stands further back than the later one (z = -250).
		zoom.ZoomOutTarget = Marker("ZoomOutTarget", new Vector3(0, -150, -250));
		zoom.ZoomInitialOutTarget = Marker("ZoomInitialOutTarget", new Vector3(0, -200, -300));
		zoom.ZoomOutMovingLookTarget = Marker("ZoomOutMovingLookTarget", Vector3.zero);
		zoom.OptionsTarget = Marker("OptionsTarget", new Vector3(0, 1000, -300));
		zoom.ScoreboardTarget = Marker("ScoreboardTarget", new Vector3(0, 1000, -320));
		zoom.OptionsLookTarget = Marker("OptionsLookTarget", new Vector3(0, 1000, 0));
		zoom.optionManager = board;

		InputControl hud = input.GetComponent<InputControl>();
		hud.SoundSource = input.GetComponent<AudioSource>();
		hud.WeaponIcon = Icon("WeaponIcon", input);
		hud.PowerSlider = Icon("PowerSlider", input);
		hud.PowerImage = Icon("PowerImage", input);
		hud.AllDoneIcon = Icon("AllDoneIcon", input);
		hud.MenuIcon = Icon("MenuIcon", input);
		hud.ModeSwitch = Icon("ModeSwitch", input);
		hud.BackButton = Icon("BackButton", input);
		hud.TitleGui = Label("TitleGui", input);
		hud.WeaponLabelSmall = Label("WeaponLabelSmall", input);
		hud.WeaponLabelLarge = Label("WeaponLabelLarge", input);
		hud.CenterLabel = Label("CenterLabel", input);
		hud.DebugInfoText = Label("DebugInfoText", input);
		hud.optionManagerObject = board;
		hud.gameCanvas = canvas;
		hud.GameManager = manager.gameObject;
		// Art arrays on the HUD get a single blank entry each.
		FillArt(hud, 1);
	}

	/// <summary>
	/// A root object used only as a position target; it has no components of its own.
	/// </summary>
	static GameObject Marker(string name, Vector3 position)
	{
		GameObject go = Obj(name, null);
		go.transform.position = position;
		return go;
	}

	/// <summary>A screen icon: its pixel inset alone places it, so the transform adds nothing.</summary>
	static GUITexture Icon(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent, typeof(GUITexture));
		go.transform.localScale = Vector3.zero;
		go.transform.position = Vector3.zero;
		return go.guiTexture;
	}

	static GUIText Label(string name, GameObject parent)
	{
		return Obj(name, parent, typeof(GUIText)).guiText;
	}

	/// <summary>
	/// The canvas's prefabs: models with the components that the views look up, and a blank
	/// prefab for every other field.
	/// </summary>
	static void FillCanvas(GameCanvas canvas)
	{
		// Made with Obj rather than Prefab, so the lights stay in Scene.Roots and carry no mesh.
		canvas.planetLight = Obj("PlanetLight", null);
		canvas.shipLight = Obj("ShipLight", null);
		canvas.earthlike = Planets("Earthlike");
		canvas.moon = Planets("Moon");
		canvas.gasGiant = Planets("GasGiant");
		canvas.asteroid = Planets("Asteroid");
		canvas.star = new GameObject[] { Star("Star0"), Star("Star1"), Star("Star2") };
		canvas.ship1 = ShipPrefab("Ship1", true);
		canvas.ship2 = ShipPrefab("Ship2", true);
		canvas.ship3 = ShipPrefab("Ship3", true);
		canvas.ship4 = ShipPrefab("Ship4", true);
		// Turrets and cargo pass false, so only the four ships get ClickToSelect.
		canvas.turret = new GameObject[] { ShipPrefab("Turret1", false), ShipPrefab("Turret2", false), ShipPrefab("Turret3", false), ShipPrefab("Turret4", false) };
		canvas.cargo = new GameObject[] { ShipPrefab("Cargo1", false), ShipPrefab("Cargo2", false), ShipPrefab("Cargo3", false), ShipPrefab("Cargo4", false) };
		canvas.collectable1 = CollectablePrefab("Collectable1");
		canvas.target = new GameObject[] { CollectablePrefab("Target1") };
		canvas.powupShard = Prefab("PowupShard", typeof(ParticleRef));
		// The shard's ParticleRef points back at the shard prefab itself.
		canvas.powupShard.GetComponent<ParticleRef>().ParticleMesh = canvas.powupShard;
		canvas.crossHair = Prefab("CrossHair", typeof(CrosshairClicked));
		canvas.arrow = Prefab("Arrow", typeof(MoveArrowClicked));
		canvas.healthBar = Prefab("HealthBar", typeof(HealthBar));
		canvas.healthBar.GetComponent<HealthBar>().healthBars = new UnityEngine.Object[] { Prefab("Health0"), Prefab("Health1"), Prefab("Health2"), Prefab("Health3") };
		canvas.shotLine = Obj("ShotLine", null, typeof(LineRenderer));
		// The shot line becomes a prefab without a mesh: Obj gives it only the LineRenderer, and
		// it is then taken out of the roots by hand.
		Scene.Roots.Remove(canvas.shotLine);
		foreach (FieldInfo f in typeof(GameCanvas).GetFields())
		{
			// This branch comes before the null check, so every field whose name starts with
			// "shipBeam" gets a clickable, flashing prefab even if it was already set.
			if (f.Name.StartsWith("shipBeam")) f.SetValue(canvas, Prefab(f.Name, typeof(ClickToSelect), typeof(FlashColour)));
			else if (f.GetValue(canvas) != null) continue;
			else if (f.FieldType == typeof(UnityEngine.Object) || f.FieldType == typeof(GameObject)) f.SetValue(canvas, Prefab(f.Name, typeof(ParticleSystem), typeof(AudioSource)));
			else if (f.FieldType == typeof(UnityEngine.Object[]) || f.FieldType == typeof(GameObject[]))
			{
				// The element type comes from the field, so an Object[] field gets an Object[] of
				// four prefabs named after the field, for example X0 to X3.
				Array prefabs = Array.CreateInstance(f.FieldType.GetElementType(), 4);
				for (int i = 0; i < 4; i++) prefabs.SetValue(Prefab(f.Name + i, typeof(ParticleSystem)), i);
				f.SetValue(canvas, prefabs);
			}
		}
		// Art arrays on the canvas get WeaponIcons (17) blanks each.
		FillArt(canvas, WeaponIcons);
	}

	/// <summary>
	/// Three variants per planet kind, named name0 to name2, for example "Moon0", "Moon1", "Moon2";
	/// each has the same five child parts and one blank per art array.
	/// </summary>
	static GameObject[] Planets(string name)
	{
		GameObject[] planets = new GameObject[3];
		for (int i = 0; i < planets.Length; i++)
		{
			GameObject p = Prefab(name + i, typeof(PlanetQuality));
			PlanetQuality quality = p.GetComponent<PlanetQuality>();
			quality.Surface = Part("Surface", p);
			quality.Clouds = Part("Clouds", p);
			quality.Ring = Part("Ring", p);
			quality.Atmosphere = Part("Atmosphere", p);
			quality.NightGlow = Part("NightGlow", p);
			FillArt(quality, 1);
			planets[i] = p;
		}
		return planets;
	}

	static GameObject Star(string name)
	{
		// All five star parts are children with their own ParticleSystem.
		GameObject star = Prefab(name, typeof(SunQuality));
		SunQuality quality = star.GetComponent<SunQuality>();
		quality.ParticleHolderLarge = Part("ParticleHolderLarge", star, typeof(ParticleSystem));
		quality.ParticleHolderMed = Part("ParticleHolderMed", star, typeof(ParticleSystem));
		quality.ParticleHolderMedFlow = Part("ParticleHolderMedFlow", star, typeof(ParticleSystem));
		quality.ParticleHolderSmall = Part("ParticleHolderSmall", star, typeof(ParticleSystem));
		quality.ParticleHolderSmallFlow = Part("ParticleHolderSmallFlow", star, typeof(ParticleSystem));
		return star;
	}

	static GameObject CollectablePrefab(string name)
	{
		GameObject collectable = Prefab(name, typeof(CollectableQuality));
		CollectableQuality quality = collectable.GetComponent<CollectableQuality>();
		quality.Glow = Part("Glow", collectable);
		quality.Particles = Part("Particles", collectable, typeof(ParticleSystem));
		return collectable;
	}

	/// <summary>A ship model: its quality parts, the link back to its ship, the flash and, for a saucer, the click.</summary>
	static GameObject ShipPrefab(string name, bool saucer)
	{
		GameObject ship = Prefab(name, typeof(AudioSource), typeof(ShipRef), typeof(FlashColour), typeof(ShipQuality), typeof(ShipWobble));
		if (saucer) ship.AddComponent<ClickToSelect>();
		ShipQuality quality = ship.GetComponent<ShipQuality>();
		// The quality component points back at the prefab it sits on.
		quality.Ship = ship;
		quality.Mammoth = Part("Mammoth", ship);
		quality.SaucerBottom = Part("SaucerBottom", ship);
		quality.SaucerTop = Part("SaucerTop", ship);
		quality.SaucerMain = Part("SaucerMain", ship);
		quality.SaucerRing = Part("SaucerRing", ship);
		quality.ControllerLeft = Part("ControllerLeft", ship);
		quality.ControllerRight = Part("ControllerRight", ship);
		// Art arrays on a ship's quality get seven blanks each.
		FillArt(quality, 7);
		return ship;
	}

	/// <summary>
	/// An options board: six items, a title, free text, paging buttons, score rows, paws and the
	/// victory effects. Items are clickable TextMeshes that report to the board.
	/// </summary>
	static GameObject OptionBoard(string name, OptionManager.OptionMenuTypes type, GameObject input, Vector3 position)
	{
		GameObject board = Obj(name, null, typeof(OptionManager), typeof(AudioSource));
		board.transform.position = position;
		OptionManager options = board.GetComponent<OptionManager>();
		options.optionMenuType = type;
		options.InputControlObj = input;
		options.SoundSource = board.GetComponent<AudioSource>();
		// The ids 1 to 6 are what the board receives from InitialiseClick and RegisterItemClick
		// for each item.
		options.OptionItem1 = Item("OptionItem1", board, 1);
		options.OptionItem2 = Item("OptionItem2", board, 2);
		options.OptionItem3 = Item("OptionItem3", board, 3);
		options.OptionItem4 = Item("OptionItem4", board, 4);
		options.OptionItem5 = Item("OptionItem5", board, 5);
		options.OptionItem6 = Item("OptionItem6", board, 6);
		options.NextButton = Item("NextButton", board, -1);
		options.PrevButton = Item("PrevButton", board, -2);
		// OptionFreeText shares id -2 with PrevButton.
		options.OptionFreeText = Item("OptionFreeText", board, -2);
		options.OptionTitle = Part("OptionTitle", board, typeof(TextMesh));
		options.OptionScore1 = Part("OptionScore1", board, typeof(TextMesh));
		options.OptionScore2 = Part("OptionScore2", board, typeof(TextMesh));
		options.OptionScore3 = Part("OptionScore3", board, typeof(TextMesh));
		options.OptionScore4 = Part("OptionScore4", board, typeof(TextMesh));
		options.OptionScoreTitle = Part("OptionScoreTitle", board, typeof(TextMesh));
		options.OptionScoreHeader = Part("OptionScoreHeader", board, typeof(TextMesh));
		options.DemoTitle = Part("DemoTitle", board);
		options.BackButton = Part("BackButton", board);
		options.FireWorks = Part("FireWorks", board);
		// The explosion is a child of FireWorks with only a ParticleSystem, and the board keeps
		// the component, not the object.
		options.FireWorkExplosion = Obj("FireWorkExplosion", options.FireWorks, typeof(ParticleSystem)).particleSystem;
		// A plain object with an AudioSource and no mesh, unlike the Part children around it.
		options.VictoryMusic = Obj("VictoryMusic", board, typeof(AudioSource));
		options.VictoryMammothsRed = Part("VictoryMammothsRed", board);
		options.VictoryMammothsBlue = Part("VictoryMammothsBlue", board);
		options.VictoryMammothsGreen = Part("VictoryMammothsGreen", board);
		options.VictoryMammothsYellow = Part("VictoryMammothsYellow", board);
		options.Paw1 = Part("Paw1", board);
		options.Paw2 = Part("Paw2", board);
		options.Paw3 = Part("Paw3", board);
		options.Paw1a = Part("Paw1a", board);
		options.Paw2a = Part("Paw2a", board);
		options.Paw3a = Part("Paw3a", board);
		FillArt(options, 1);
		return board;
	}

	static GameObject Item(string name, GameObject board, int id)
	{
		// Each item is a child of the board with a mesh, a TextMesh for its label and the click
		// component.
		GameObject item = Part(name, board, typeof(TextMesh), typeof(ClickableOptionItem));
		ClickableOptionItem click = item.GetComponent<ClickableOptionItem>();
		click.ItemId = id;
		// In its Start, the item finds the OptionManager on this board object; without this link
		// the item has no manager to get its label from or report clicks to.
		click.OptionManagerObj = board;
		return item;
	}
}
