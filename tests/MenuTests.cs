/*
 * Plays StartScene through clicks and checks what the menu does: flights of the hero and camera
 * between named locations, the settings and options boards, sector and level tiles that read saved
 * progress, the tug picker, and the hand-off to MainScene. Each test begins a fresh run through
 * Harness.Start, so the only saved progress is what that test seeds before its first frames.
 * Objects are found by name across the whole scene. FlyTo and OpenSector wait for the menu's
 * reported location or the sector's back button before they return, so the next click lands on a
 * settled menu.
 */
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Jobs 13-18: StartScene, the menu, played with clicks.</summary>
public class MenuTests
{
	static GameObject Named(string name)
	{
		// First throws if no object has the name, so a renamed scene object fails the test here
		// rather than later with a null reference.
		return Scene.AllObjects().First(o => o.name == name);
	}

	static MenuManagement Menu()
	{
		return Named("MenuManager").GetComponent<MenuManagement>();
	}

	/// <summary>Clicks a menu item and runs until the hero and camera have arrived at location.</summary>
	static void FlyTo(PlayerLoop loop, string item, string location)
	{
		Harness.Click(loop, Named(item));
		// Job13 shows the location reads null just after a click and changes only on arrival, so
		// this waits up to 100 frames for it to equal the target.
		Assert.True(loop.RunUntil(() => Menu().GetMenuLocation() == location, 100));
		loop.RunFrame();
	}

	/// <summary>Clicks a sector tile at the campaign location and runs until it has zoomed in.</summary>
	static SectorGui OpenSector(PlayerLoop loop, string name)
	{
		FlyTo(loop, "Campaign", "Campaign");
		Harness.Click(loop, Named(name));
		SectorGui sector = Named(name).GetComponent<SectorGui>();
		// The back button turns active once the sector has zoomed in, so it is the signal to wait
		// on; the zoom out is waited on through the collider instead.
		Assert.True(loop.RunUntil(() => sector.BackButton.activeInHierarchy, 150));
		loop.RunFrame();
		return sector;
	}

	static string Text(GameObject go)
	{
		return go.GetComponent<TextMesh>().text;
	}

	[Fact]
	public void Job13_AMenuItemFliesTheHeroAndCameraToItsLocationAndRunsItsEvent()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		// Humans2 has zero scale at the start and full scale once the hero reaches Players, so
		// that item appears only at that location.
		Assert.Equal(Vector3.zero, Named("Humans2").transform.localScale);

		Harness.Click(loop, Named("Play"));
		Assert.Null(Menu().GetMenuLocation());
		Assert.True(loop.RunUntil(() => Menu().GetMenuLocation() == "Players", 100));
		loop.RunFrame();
		Vector3 there = Named("PlayersLocation").transform.position;
		Transform camera = Camera.main.transform;
		Assert.True(Vector3.Distance(there, Named("Hero").transform.position) < 0.01f);
		// The hero must stand on the location, while the camera may stop up to about one unit away
		// from it.
		Assert.True(Vector3.Distance(there, camera.position) < 1.01f);
		Assert.True(Vector3.Angle(camera.forward, Named("PlayersView").transform.position - camera.position) < 1);
		Assert.Equal(Vector3.one, Named("Humans2").transform.localScale);

		// A setting event: two humans.
		FlyTo(loop, "Humans2", "Presets");
		Assert.Equal(2, UnityGameManager.MenuGameSettings.NumberOfHumans);

		// The quit event, from the exit.
		FlyTo(loop, "Exit", "Exit");
		Harness.Click(loop, Named("FinalExit"));
		Assert.True(loop.RunUntil(() => Application.quitRequested, 100));
	}

	[Fact]
	public void Job14_AQuickPlayPresetStartsATournamentInMainScene()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		FlyTo(loop, "Play", "Players");
		FlyTo(loop, "Humans1", "Presets");
		Harness.Click(loop, Named("easy"));
		// The preset click switches the scene by itself within 100 frames; the five frames after
		// it let the game set up its players and system before the checks.
		Assert.True(loop.RunUntil(() => loop.SceneName == "MainScene", 100));
		Assert.Equal("MainScene", Application.loadedLevelName);
		loop.Run(5);

		Assert.Equal(GameSettings.GameTypes.Tournament, Game.CurrentGame.GameSettings.GameMode);
		Assert.Equal(2, Game.CurrentGame.Players.Count);
		Assert.NotEmpty(Game.CurrentGame.CurrentSystem.Ships);
	}

	[Fact]
	public void Job15_ASectorShowsAPickedLevelStartsItInMainSceneAndGoesBack()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		// Seeded before the first frame, so the sector reads a best score of 250 for lesson 1,
		// which shows Paw2 but not Paw3.
		CampaignProgress.GetProgress().UpdateProgress("MammothSchool.1", 250);
		loop.Run(2);
		SectorGui sector = OpenSector(loop, "MammothSchool");

		Harness.Click(loop, Named("MammothSchool.1"));
		Assert.Equal("Lesson 1", Text(sector.LevelTitle1));
		Assert.StartsWith("Learn to use the gravity rifle", Text(sector.LevelDescription1));
		Assert.Equal("250", Text(sector.LevelScore1));
		Assert.True(sector.Paw2.activeInHierarchy);
		Assert.False(sector.Paw3.activeInHierarchy);

		// Back: the sector zooms out, its levels hide and the camera follows the hero again.
		Harness.Click(loop, sector.BackButton);
		// The back button hides on the click itself, while the collider turning enabled again
		// marks the end of the zoom out.
		Assert.False(sector.BackButton.activeInHierarchy);
		Assert.True(loop.RunUntil(() => sector.collider.enabled, 150));
		Assert.All(sector.Levels, l => Assert.False(l.activeInHierarchy));

		OpenSector(loop, "MammothSchool");
		Harness.Click(loop, Named("MammothSchool.2"));
		Harness.Click(loop, sector.StartButton);
		// Unlike the quick play preset, Start has already switched the scene within the click's
		// own two frames.
		Assert.Equal("MainScene", loop.SceneName);
		loop.Run(5);
		Assert.Equal("MammothSchool.2", Campaign.Current().GetCurrentLevel().Name);
		Assert.Equal(GameSettings.GameTypes.Campaign, Game.CurrentGame.GameSettings.GameMode);
		Assert.NotEmpty(Game.CurrentGame.CurrentSystem.Ships);
	}

	[Fact]
	public void Job16_TheGameSettingsBoardPagesThroughTheSettingsAndChangesOne()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		FlyTo(loop, "Settings", "Settings");
		OptionManager board = Named("GameSettingsBoard").GetComponent<OptionManager>();
		Assert.Equal("1 Human Player", Text(board.OptionItem2));

		// Page 2 holds settings 7 to 12; the second is the planet size.
		Harness.Click(loop, board.NextButton);
		Assert.Equal("Normal planets", Text(board.OptionItem2));
		Harness.Click(loop, board.OptionItem2);
		Assert.Equal("Small planets", Text(board.OptionItem2));
		// The click steps the setting as well as its text: setting 8 now holds the value 2.
		Assert.Equal(2, UnityGameManager.MenuGameSettings.GetSettingById(8).settingValue);

		// Back past the first page to the last, settings 25 to 27.
		Harness.Click(loop, board.PrevButton);
		Assert.Equal("1 Human Player", Text(board.OptionItem2));
		Harness.Click(loop, board.PrevButton);
		Assert.Equal("2 Powups", Text(board.OptionItem1));
		// With 27 settings at six per page there are five pages (1-6, 7-12, 13-18, 19-24, 25-27),
		// so the last page fills only three items and the fourth is blank.
		Assert.Equal("", Text(board.OptionItem4));
	}

	[Fact]
	public void Job17_TheMasterOptionsBoardChangesTheOptionsAndTheSavedProgress()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		CampaignProgress.GetProgress().UpdateProgress("MammothSchool.3", 100);
		loop.Run(2);
		FlyTo(loop, "Options", "Options");
		OptionManager board = Named("MasterOptionsBoard").GetComponent<OptionManager>();
		Assert.Equal("Volume: 7", Text(board.OptionItem1));

		Harness.Click(loop, board.OptionItem1);
		Harness.Click(loop, board.OptionItem2);
		Harness.Click(loop, board.OptionItem3);
		Harness.Click(loop, board.OptionItem4);
		Assert.Equal("Volume: 8", Text(board.OptionItem1));
		Assert.Equal("Title Music: Off", Text(board.OptionItem2));
		Assert.Equal("Sensitivity: 6", Text(board.OptionItem3));
		Assert.Equal("Graphics: 4", Text(board.OptionItem4));
		GameOptions options = AppManager.GameOptions;
		// Each click steps one option: sound volume goes from 7 to 8, title music to 0 (Off),
		// sensitivity to 6 and graphics to 4, and graphics 4 gives QualityLevel.Good.
		Assert.Equal(new[] { 8, 0, 6, 4 }, new[] { options.SfxVolumeLevel, options.MusicVolumeLevel, options.ControlSensitivityLevel, options.GraphicsLevel });
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);

		// Reset Progress locks all but the first lesson.
		Harness.Click(loop, board.OptionItem5);
		// After the reset, the seeded lesson 3 reads -1, lesson 1 reads 0, and lesson 4's tile is
		// hidden.
		Assert.Equal(-1, CampaignProgress.GetProgress().GetScore("MammothSchool.3"));
		Assert.Equal(0, CampaignProgress.GetProgress().GetScore("MammothSchool.1"));
		Assert.False(Campaign.Current().GetScoreForLevel("MammothSchool.4").IsVisible);

		// Unlock All opens every level, and the next run reads it back and shows every tile.
		Harness.Click(loop, board.OptionItem6);
		// NewRun keeps this preferences folder but renews the progress and campaign singletons, so
		// the scores below come from what Unlock All saved and not from memory.
		Harness.NewRun(Application.persistentDataPath);
		Assert.Equal(0, CampaignProgress.GetProgress().GetScore("MammothSchool.3"));
		Assert.Equal(0, CampaignProgress.GetProgress().GetScore("TargetPractice.12"));
		// A new PlayerLoop plays StartScene on the statics that NewRun renewed.
		loop = new PlayerLoop("StartScene");
		loop.Run(2);
		foreach (string name in new[] { "MammothSchool", "TargetPractice" })
		{
			SectorGui sector = OpenSector(loop, name);
			Assert.All(sector.Levels, l => Assert.True(l.activeInHierarchy));
			Harness.Click(loop, sector.BackButton);
			// Each sector is closed and its zoom out waited for before the next tile is opened.
			Assert.True(loop.RunUntil(() => sector.collider.enabled, 150));
		}
	}

	[Fact]
	public void Job18_TheTugPickerStepsBothWaysAndWraps()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		FlyTo(loop, "Hangar", "Hangar");
		GameObject[] tugs = Named("TugController").GetComponent<TugControl>().Tugs;
		// Single throws unless exactly one tug is active, so this also checks that the picker
		// never shows two tugs or none.
		int Shown() { return System.Array.IndexOf(tugs, tugs.Single(t => t.activeInHierarchy)); }
		Assert.Equal(0, Shown());
		Harness.Click(loop, Named("NextTug"));
		Assert.Equal(1, Shown());
		Harness.Click(loop, Named("PrevTug"));
		Harness.Click(loop, Named("PrevTug"));
		// From tug 1, two Prev clicks go to 0 and then wrap to index 2, and Next from 2 wraps back
		// to 0, so the picker holds three tugs.
		Assert.Equal(2, Shown());
		Harness.Click(loop, Named("NextTug"));
		Assert.Equal(0, Shown());
	}

	/// <summary>The intro only from the start, no options from the exit, the final exit only from the exit.</summary>
	[Theory]
	[InlineData("Intro", "Intro")]
	[InlineData("Campaign,Intro", "Campaign")]
	[InlineData("Exit,Options", "Exit")]
	public void TheMenuFliesOnlyWhereItsLocationAllows(string clicks, string endsAt)
	{
		PlayerLoop loop = Harness.Start("StartScene");
		loop.Run(2);
		foreach (string item in clicks.Split(','))
		{
			Harness.Click(loop, Named(item));
			// Sixty frames let any allowed flight finish before the next click, so a refused click
			// shows as an unchanged location.
			loop.Run(60);
		}
		Assert.Equal(endsAt, Menu().GetMenuLocation());
		// CanIFlyTo is asked directly for the final exit, which only the Exit location allows.
		Assert.Equal(endsAt == "Exit", Menu().CanIFlyTo("FinalExit", "FinalExit"));
	}

	/// <summary>A level tile shows its saved best score and paws; the next level shows once it is won.</summary>
	[Theory]
	[InlineData(0, "", 0, false)]
	[InlineData(700, "700", 3, true)]
	public void LevelTilesShowSavedScoresPawsAndUnlockedLevels(int saved, string score, int paws, bool nextShown)
	{
		Harness.Start("StartScene");
		// The score is written after Start but before NewRun, which reloads preferences from the
		// same folder, so the tiles read it as a saved best score.
		PlayerPrefs.SetInt("TargetPractice.1", saved);
		Harness.NewRun(Application.persistentDataPath);
		PlayerLoop loop = new PlayerLoop("StartScene");
		loop.Run(2);
		OpenSector(loop, "TargetPractice");

		LevelGui first = Named("TargetPractice.1").GetComponent<LevelGui>();
		// A saved 0 shows no score text and no paws and keeps TargetPractice.2 hidden; 700 shows
		// all three paws and reveals it. TargetPractice.3 stays hidden in both cases.
		Assert.Equal(score, Text(first.Score));
		Assert.Equal(paws, new[] { first.Paw1, first.Paw2, first.Paw3 }.Count(p => p.activeInHierarchy));
		Assert.Equal(nextShown, Named("TargetPractice.2").activeInHierarchy);
		Assert.False(Named("TargetPractice.3").activeInHierarchy);
	}
}
