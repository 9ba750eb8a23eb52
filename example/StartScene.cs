using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// StartScene, the menu: the hero that flies between the menu's locations and the camera that
/// follows it, the menu items, the campaign's sectors with their levels, the game-settings and
/// master-options boards and the tug picker.
/// </summary>
public static partial class Scenes
{
	static void BuildStartScene()
	{
		GameObject menu = Obj("MenuManager", null, typeof(MenuManagement));
		// Applies the graphics level in the menu too; its name keeps it from starting a game.
		Obj("GameManager", null, typeof(UnityGameManager)).GetComponent<UnityGameManager>().InstanceName = "StartScene";

		// Each location: where the hero flies to, and the point the camera looks at there.
		Dictionary<string, GameObject> at = new Dictionary<string, GameObject>(), view = new Dictionary<string, GameObject>();
		string[] names = { "Start", "Intro", "Players", "Presets", "Launch", "Campaign", "Settings", "Options", "Hangar", "Exit", "FinalExit" };
		for (int i = 0; i < names.Length; i++)
		{
			at[names[i]] = Marker(names[i] + "Location", new Vector3(i * 100, 0, 0));
			view[names[i]] = Marker(names[i] + "View", new Vector3(i * 100, 0, 100));
		}

		GameObject hero = Part("Hero", null, typeof(FlyForMenu));
		GameObject cameraObject = Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(CameraManager), typeof(FollowCam));
		Camera.main = cameraObject.camera;
		FollowCam follow = cameraObject.GetComponent<FollowCam>();
		follow.MenuManager = menu;
		follow.TargetObject = follow.TargetHeroObject = hero;
		follow.ViewTargetObject = view["Start"];
		follow.LookUpVector = Vector3.up;

		// A menu item flies to its location; onlyAt (when given) shows it at that location alone.
		MainMenuItem MenuItem(string name, string location, string onlyAt, int specialEvent, string eventName, string eventValue)
		{
			GameObject go = Part(name, null, typeof(MainMenuItem));
			go.transform.position = at[onlyAt ?? "Start"].transform.position + new Vector3(0, 20, 50);
			MainMenuItem item = go.GetComponent<MainMenuItem>();
			item.ClickObjectName = name;
			item.targetLocName = location;
			item.TargetLocation = at[location];
			item.LookAtLocation = view[location];
			item.HeroObject = hero;
			item.TargetCamera = cameraObject;
			item.MenuManager = menu;
			item.HideWhenNotAtLoc = onlyAt != null;
			item.OnlyVisibleAt = onlyAt ?? string.Empty;
			item.specialEvent = specialEvent;
			item.specialEventDataName = eventName;
			item.specialEventDataValue = eventValue;
			item.DoMouseOver = true;
			item.MouseOverGameObject = go;
			FillArt(item, 1);
			return item;
		}
		foreach (string name in new[] { "Intro", "Campaign", "Settings", "Options", "Hangar", "Exit" }) MenuItem(name, name, null, 0, "", "");
		MenuItem("Play", "Players", null, 0, "", "");
		MainMenuItem back = MenuItem("Back", "Start", null, 0, "", "");
		back.HideWhenAtLoc = true;
		back.OnlyVisibleAt = "Start";
		// Quick play: the number of humans (setting 2), then a preset that loads the game.
		for (int humans = 1; humans <= 4; humans++) MenuItem("Humans" + humans, "Presets", "Players", 2, "2", (humans - 1).ToString());
		foreach (string preset in new[] { "easy", "basic", "classic", "sniper", "bang", "expert", "master" }) MenuItem(preset, "Launch", "Presets", 3, "", preset);
		MenuItem("FinalExit", "FinalExit", "Exit", 1, "", "");

		// The campaign: a tile per sector, and the galaxy whose spin SectorGui stops and restarts.
		GameObject galaxy = Obj("Galaxy", null, typeof(Galaxy), typeof(SimpleRotate));
		SectorManager sectors = Obj("SectorManager", null, typeof(SectorManager)).GetComponent<SectorManager>();
		sectors.sectors = new GameObject[]
		{
			Sector("MammothSchool", new Vector3(-30, 0, 60), sectors.gameObject, galaxy, hero, cameraObject, at["Campaign"]),
			Sector("TargetPractice", new Vector3(30, 0, 60), sectors.gameObject, galaxy, hero, cameraObject, at["Campaign"]),
		};

		OptionBoard("GameSettingsBoard", OptionManager.OptionMenuTypes.GameSettings, null, view["Settings"].transform.position);
		OptionBoard("MasterOptionsBoard", OptionManager.OptionMenuTypes.MasterOptions, null, view["Options"].transform.position);

		GameObject tugs = Obj("TugController", null, typeof(TugControl));
		tugs.transform.position = view["Hangar"].transform.position;
		tugs.GetComponent<TugControl>().Tugs = new GameObject[] { Part("Tug1", tugs), Part("Tug2", tugs), Part("Tug3", tugs) };
		foreach (bool next in new[] { true, false })
		{
			NextTugButtonScript button = Part(next ? "NextTug" : "PrevTug", tugs, typeof(NextTugButtonScript)).GetComponent<NextTugButtonScript>();
			button.IsNextButton = next;
			button.TugController = tugs;
			FillArt(button, 1);
		}
	}

	/// <summary>
	/// A sector tile at the campaign location: its frame and texts, its back and start buttons, and
	/// a LevelGui tile for each of the sector's twelve levels. Zooming in moves the tile, the camera
	/// and the hero (from heroOut) to the markers made here.
	/// </summary>
	static GameObject Sector(string name, Vector3 offset, GameObject manager, GameObject galaxy, GameObject hero, GameObject cameraObject, GameObject heroOut)
	{
		Vector3 campaign = heroOut.transform.position;
		GameObject tile = Part(name, null, typeof(SectorGui), typeof(FaceCamera));
		tile.transform.position = campaign + offset;
		SectorGui sector = tile.GetComponent<SectorGui>();
		sector.SectorName = name;
		sector.SectorManager = manager;
		sector.Galaxy = galaxy;
		sector.HeroMammoth = sector.HeroObject = hero;
		sector.HeroMammothOutPos = heroOut;
		sector.HeroMammothInPos = Marker(name + "HeroIn", campaign + new Vector3(0, -20, 20));
		sector.HexZoomOutTarget = Marker(name + "ZoomOut", tile.transform.position);
		sector.HexZoomInTarget = Marker(name + "ZoomIn", campaign + new Vector3(0, 0, 40));
		sector.CameraTargetLocation = Marker(name + "CameraIn", campaign);
		sector.CameraLookTarget = sector.HexZoomInTarget;
		sector.TargetCamera = cameraObject;
		sector.ZoomOutBits = Obj("ZoomOutBits", tile);
		sector.SectorTitle = Part("SectorTitle", sector.ZoomOutBits, typeof(TextMesh));
		sector.BackButton = Part(name + "Back", tile, typeof(SectorBackOrStartGui));
		sector.StartButton = Part(name + "Start", tile, typeof(SectorBackOrStartGui));
		foreach (GameObject button in new[] { sector.BackButton, sector.StartButton })
		{
			SectorBackOrStartGui click = button.GetComponent<SectorBackOrStartGui>();
			click.IsBack = button == sector.BackButton;
			click.ParentSector = tile;
			FillArt(click, 1);
		}
		// The frame, the paws and the texts: every part still unset.
		foreach (FieldInfo f in typeof(SectorGui).GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(sector) == null)
				f.SetValue(sector, Part(f.Name, tile, typeof(TextMesh)));
		sector.Levels = new GameObject[12];
		for (int i = 0; i < sector.Levels.Length; i++)
		{
			GameObject level = Part(name + "." + (i + 1), tile, typeof(LevelGui));
			level.transform.localPosition = new Vector3(i % 4 * 5, i / 4 * 5, 0);
			LevelGui gui = level.GetComponent<LevelGui>();
			gui.LevelName = level.name;
			gui.Sector = tile;
			gui.Hex = Part("Hex", level);
			gui.Score = Part("Score", level, typeof(TextMesh));
			gui.Paw1 = Part("Paw1", level);
			gui.Paw2 = Part("Paw2", level);
			gui.Paw3 = Part("Paw3", level);
			gui.Decorations = new GameObject[0];
			FillArt(gui, 1);
			sector.Levels[i] = level;
		}
		FillArt(sector, 1);
		return tile;
	}
}
