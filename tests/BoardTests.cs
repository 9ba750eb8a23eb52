/*
 * Drives MainScene through the player loop with scripted clicks and key presses, then checks what
 * the OptionManager board shows: its mode, title, texts, paw markers and victory effects. Each
 * test starts either from Harness.Start or from Pick, which first clicks a level on the demo
 * picker. OpenOptions and EndTurn then bring up the board during a game, by the HUD icon or by
 * finishing the level. Board objects are looked up by name on every call rather than kept, so each
 * helper reads whatever is in the scene at that moment. Scores saved through CampaignProgress
 * before a game decide the best score that the board reports.
 */
using System;
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>
/// MainScene's boards (OptionManager): job 5's scoreboard, job 6's briefing, job 8's in-game
/// options and job 9's demo picker, played with clicks on the board's items and the HUD.
/// </summary>
public class BoardTests
{
	/// <summary>
	/// Returns the first object with exactly this name; First throws when none matches, so a
	/// missing object fails the test at the lookup itself.
	/// </summary>
	static GameObject Find(string name) { return Scene.AllObjects().First(o => o.name == name); }
	/// <summary>
	/// Goes through Find on every read, so after a scene load it finds the manager again instead of
	/// holding an earlier one.
	/// </summary>
	static OptionManager Board { get { return Find("OptionManager").GetComponent<OptionManager>(); } }
	/// <summary>
	/// Board labels are written into the item's TextMesh, so this is what the player would read.
	/// </summary>
	static string Text(GameObject item) { return item.GetComponent<TextMesh>().text; }

	/// <summary>A board text's words, whatever line breaks the board put in.</summary>
	static string Words(string text) { return string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }

	/// <summary>
	/// Fixed order for the Assert.All checks: the tests expect a win to show all six, while the
	/// briefing page and a loss show only the three ending in a.
	/// </summary>
	static GameObject[] Paws(OptionManager b) { return new[] { b.Paw1, b.Paw2, b.Paw3, b.Paw1a, b.Paw2a, b.Paw3a }; }

	/// <summary>The first load's demo picker, then a click on one of its levels, which loads MainScene again.</summary>
	static PlayerLoop Pick(int item)
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(5);
		// The item is clicked by name, so Pick(2) clicks OptionItem2, which Job 9 shows is
		// labelled "2) 2D Duel".
		Harness.Click(loop, Find("OptionItem" + item));
		// The twenty frames cover the reload, so the returned loop is already inside the new game.
		loop.Run(20);
		return loop;
	}

	/// <summary>A click on the HUD's menu icon once the overview shows it; then the pointer leaves the icon.</summary>
	static void OpenOptions(PlayerLoop loop)
	{
		GUITexture icon = Find("MenuIcon").guiTexture;
		// Fails the test if the icon is not enabled within RunUntil's limit of 1000.
		Assert.True(loop.RunUntil(() => icon.enabled, 1000));
		Rect r = icon.pixelInset;
		// pixelInset and Input.mousePosition both count screen pixels from the bottom-left, so the
		// inset's centre lies on the icon; an inset at (10, 20) sized 40 by 30 gives (30, 35).
		Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		// No target object is given, so the icon can be reached only through the mouse position
		// set above.
		Harness.Click(loop, null);
		// Moving the pointer back to the screen centre keeps later clicks and hover checks off the
		// icon.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Assert.Equal("O P T I O N S", Text(Board.OptionTitle));
	}

	/// <summary>
	/// Accepts either end state, so EndTurn serves a single campaign level as well as each round of
	/// a tournament.
	/// </summary>
	static bool Over(Game game) { return game.CurrentState == GameModel.GameState.FinishedSubGame || game.CurrentState == GameModel.GameState.FinishedGame; }

	/// <summary>
	/// The human ends the turn with Return once the AI has thought. The chosen ships are destroyed
	/// through the model, before the shots or once they have flown; the level's events then end the
	/// game.
	/// </summary>
	static void EndTurn(PlayerLoop loop, Func<ShipModel, bool> destroyed, bool afterFiring)
	{
		Game game = Game.CurrentGame;
		// Return is pressed only once the human is inputting and the AI has finished thinking, so
		// it ends the human's own turn.
		Assert.True(loop.RunUntil(() => game.CurrentState == GameModel.GameState.Inputing && game.CurrentPlayer.IsHuman && !game.IsThinking(), 3000));
		// ToList copies the matching ships first, so the loop never enumerates the system's list
		// while ships die.
		Action destroy = () => { foreach (ShipModel ship in game.CurrentSystem.Ships.Cast<ShipModel>().Where(destroyed).ToList()) ship.Die(); };
		if (!afterFiring) destroy();
		Harness.Press(loop, KeyCode.Return);
		if (afterFiring)
		{
			// Waiting for Upkeep lets the turn's shots fly before the ships go, so those shots are
			// on record when the scores are read.
			Assert.True(loop.RunUntil(() => game.CurrentState == GameModel.GameState.Upkeep, 3000));
			destroy();
		}
		Assert.True(loop.RunUntil(() => Over(game), 4000));
		// Two more frames after the end give the board time to show the result before the caller
		// reads it.
		loop.Run(2);
	}

	/// <summary>
	/// Destroying every ship that passes this leaves only the human's, which is how the tests win a
	/// level.
	/// </summary>
	static bool Enemy(ShipModel ship) { return !ship.OwningPlayer.IsHuman; }

	[Fact]
	public void Job5_ACampaignWinShowsTheScoreboardAndAClickReturnsToThePicker()
	{
		PlayerLoop loop = Pick(2);
		Game game = Game.CurrentGame;
		// The enemies die before Return, so Demo.2 is won on the first turn.
		EndTurn(loop, Enemy, false);

		OptionManager b = Board;
		Level level = Campaign.Current().GetCurrentLevel();
		int score = game.GetCurrentScore();
		Assert.True(b.gameObject.activeInHierarchy);
		Assert.Equal(OptionManager.InGameModes.ScoreBoard, b.InGameMode);
		Assert.Equal("MISSION COMPLETE", Text(b.OptionTitle));
		// A win must score at least the level's Paw3 value; 999 caps it at three digits.
		Assert.InRange(score, level.Paw3, 999);
		// The score is saved under Demo.2, and with no earlier save the best shown next equals
		// this score.
		Assert.Equal(score, CampaignProgress.GetProgress().GetScore("Demo.2"));
		Assert.Equal("Score: " + score + "    best: " + score, Text(b.OptionScoreTitle));
		Assert.Equal(level.WinMessage, Words(Text(b.OptionFreeText)));
		Assert.All(Paws(b), paw => Assert.True(paw.activeInHierarchy));
		Assert.True(b.FireWorks.activeInHierarchy && b.VictoryMammothsRed.activeInHierarchy && b.VictoryMusic.activeInHierarchy);

		// A click anywhere leaves the scoreboard.
		Harness.Click(loop, null);
		Assert.Equal(OptionManager.InGameModes.DemoSelection, b.InGameMode);
		Assert.Equal("Demo Levels", Text(b.OptionTitle));
		// The picker reached from a finished game hides the back button, unlike the one opened by
		// Change Level in Job 8.
		Assert.False(b.BackButton.activeInHierarchy);
		Assert.All(Paws(b), paw => Assert.False(paw.activeInHierarchy));
	}

	[Fact]
	public void Job6_TheBriefingIsTheFirstTurnsMessageAndTheOptionsBriefingPageWithTheBestScore()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(5);
		// No briefing is shown before a level is picked.
		Assert.Equal("", Find("CenterLabel").guiText.text);
		// This 700, saved before the level starts, is what the options briefing page later reports
		// as the best score.
		CampaignProgress.GetProgress().UpdateProgress("Demo.2", 700);

		Harness.Click(loop, Find("OptionItem2"));
		loop.Run(5);
		GUIText center = Find("CenterLabel").guiText;
		string briefing = Campaign.Current().GetCurrentLevel().InGameBriefing;
		Assert.Equal(briefing, Words(center.text));
		Assert.True(center.enabled);

		OpenOptions(loop);
		OptionManager b = Board;
		// On the options page, item 1 opens the mission brief.
		Harness.Click(loop, b.OptionItem1);
		Assert.Equal(OptionManager.InGameModes.OptionsDescription, b.InGameMode);
		Assert.Equal("MISSION BRIEF", Text(b.OptionTitle));
		Assert.Equal(briefing, Words(Text(b.OptionFreeText)));
		// Nothing has been scored in this game yet, so the page shows only the best score saved
		// above.
		Assert.Equal("Best Score: 700", Text(b.OptionScoreTitle));
		Assert.True(b.Paw1a.activeInHierarchy && b.Paw2a.activeInHierarchy && b.Paw3a.activeInHierarchy);
		Assert.False(b.Paw1.activeInHierarchy || b.Paw2.activeInHierarchy || b.Paw3.activeInHierarchy);

		// Clicking the text returns to the options page, which also blanks the free text.
		Harness.Click(loop, b.OptionFreeText);
		Assert.Equal("O P T I O N S", Text(b.OptionTitle));
		Assert.Equal("", Text(b.OptionFreeText));
	}

	[Fact]
	public void Job8_InGameOptionsChangeTheGameOptionsAndTheirLabelsAndChangeLevelOpensThePicker()
	{
		PlayerLoop loop = Pick(2);
		OpenOptions(loop);
		OptionManager b = Board;
		GameOptions options = AppManager.GameOptions;
		// During a game the sixth item reads Change Level; once the picker is open it reads About.
		Assert.Equal("Change Level", Text(b.OptionItem6));

		// Each click changes one GameOptions level and rewrites that item's label from the new
		// value.
		Harness.Click(loop, b.OptionItem2);
		Assert.Equal(4, options.GraphicsLevel);
		Assert.Equal("Graphics: 4", Text(b.OptionItem2));
		Harness.Click(loop, b.OptionItem3);
		Assert.Equal(0, options.MusicVolumeLevel);
		Assert.Equal("Title Music: Off", Text(b.OptionItem3));
		Harness.Click(loop, b.OptionItem4);
		Assert.Equal(8, options.SfxVolumeLevel);
		Assert.Equal("Volume: 8", Text(b.OptionItem4));
		// Volume level 8 becomes AudioListener.volume 0.8, a tenth of the level.
		Assert.Equal(0.8f, AudioListener.volume);
		Harness.Click(loop, b.OptionItem5);
		Assert.Equal(6, options.ControlSensitivityLevel);
		Assert.Equal("Sensitivity: 6", Text(b.OptionItem5));

		Harness.Click(loop, b.OptionItem6);
		Assert.Equal(OptionManager.InGameModes.DemoSelection, b.InGameMode);
		Assert.Equal("Demo Levels", Text(b.OptionTitle));
		Assert.Equal("About", Text(b.OptionItem6));
		// Opened from a running game, the picker shows a back button.
		Assert.True(b.BackButton.activeInHierarchy);
	}

	[Fact]
	public void Job9_ThePickerPagesThroughAboutAndItsDuelStartsDemo2()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(5);
		OptionManager b = Board;
		Assert.True(b.gameObject.activeInHierarchy);
		Assert.Equal(OptionManager.InGameModes.DemoSelection, b.InGameMode);
		// The picker is up on the first load, before any level has been chosen.
		Assert.Equal("2) 2D Duel", Text(b.OptionItem2));
		Assert.False(b.BackButton.activeInHierarchy);

		Harness.Click(loop, b.OptionItem6);
		// Three About pages, each with text, come before LINKS; the click at the end of each pass
		// turns the page.
		for (int page = 0; page < 3; page++)
		{
			Assert.Equal("About", Text(b.OptionTitle));
			Assert.NotEqual("", Text(b.OptionFreeText));
			Harness.Click(loop, b.OptionItem6);
		}
		Assert.Equal("LINKS", Text(b.OptionTitle));
		Assert.Equal(new[] { "webpage", "facebook", "twitter", "steam" }, new[] { b.OptionItem1, b.OptionItem2, b.OptionItem3, b.OptionItem4 }.Select(Text));
		// A link click does not turn the page.
		Harness.Click(loop, b.OptionItem1);
		Assert.Equal("LINKS", Text(b.OptionTitle));
		// Item 6 on LINKS goes back to the picker.
		Harness.Click(loop, b.OptionItem6);
		Assert.Equal(OptionManager.InGameModes.DemoSelection, b.InGameMode);
		Assert.Equal("2) 2D Duel", Text(b.OptionItem2));

		// Kept so the test can show that picking a level makes a new Game rather than reusing this
		// one.
		Game before = Game.CurrentGame;
		Harness.Click(loop, b.OptionItem2);
		loop.Run(5);
		Assert.Equal("MainScene", loop.SceneName);
		Assert.NotSame(before, Game.CurrentGame);
		Assert.Equal("Demo.2", Campaign.Current().GetCurrentLevel().Name);
		Assert.Equal(GameModel.GameState.Inputing, Game.CurrentGame.CurrentState);
		// Read through Board again, so the check is made on the manager in the freshly loaded
		// scene.
		Assert.False(Board.gameObject.activeInHierarchy);
	}

	[Fact]
	public void ACampaignLossShowsFailureWithTheBestPawsOnlyAndNoCameraRoll()
	{
		PlayerLoop loop = Pick(2);
		// A campaign level leaves the camera holder unrolled; the tournament test expects a roll.
		Assert.Equal(0f, Find("CameraHolder").transform.localRotation.z);
		CampaignProgress.GetProgress().UpdateProgress("Demo.2", 700);
		// Destroying the human's own ships loses the level before any shot is fired.
		EndTurn(loop, ship => ship.OwningPlayer.IsHuman, false);

		OptionManager b = Board;
		Assert.Equal("MISSION FAILED", Text(b.OptionTitle));
		// A loss scores 0 while the best keeps the 700 saved above.
		Assert.Equal("Score: 0    best: 700", Text(b.OptionScoreTitle));
		Assert.Equal(Campaign.Current().GetCurrentLevel().FailMessage, Words(Text(b.OptionFreeText)));
		Assert.False(b.Paw1.activeInHierarchy || b.Paw2.activeInHierarchy || b.Paw3.activeInHierarchy);
		Assert.True(b.Paw1a.activeInHierarchy && b.Paw2a.activeInHierarchy && b.Paw3a.activeInHierarchy);
		Assert.False(b.FireWorks.activeInHierarchy || b.VictoryMusic.activeInHierarchy || b.VictoryMammothsRed.activeInHierarchy);
	}

	[Fact]
	public void ATournamentShowsItsRowsEachGameAndTheFinalScoresInTheWinnersColour()
	{
		PlayerLoop loop = Harness.Start("MainScene");
		UnityGameManager.MenuGameSettings.SetValueOfIndex(11, 3); // the main menu's "easy" quick play
		loop.Run(20);
		Game game = Game.CurrentGame;
		Assert.Equal(GameSettings.GameTypes.Tournament, game.GameSettings.GameMode);
		// Unlike the campaign test, quick play is expected to roll the camera holder.
		Assert.NotEqual(0f, Find("CameraHolder").transform.localRotation.z);

		OptionManager b = Board;
		// The four score rows; a row with no player behind it is expected blank and white.
		GameObject[] rows = { b.OptionScore1, b.OptionScore2, b.OptionScore3, b.OptionScore4 };
		for (int round = 0; round < 3; round++)
		{
			// Enemies die only after firing, so the human's shots count and the human gets a score
			// row.
			EndTurn(loop, Enemy, true);
			Stats.ScoreRow[] score = game.GetScore();
			// Round index 2 is the third and last of the tournament.
			bool last = round == 2;
			Assert.Equal(OptionManager.InGameModes.ScoreBoard, b.InGameMode);
			Assert.Equal(last ? "FINAL SCORES" : "SCORES", Text(b.OptionTitle));
			// Only the final scores take the leading player's colour; earlier rounds keep a white
			// title.
			Assert.Equal(last ? GameCanvas.GetColourForPlayer(score[0].PlayerId) : Color.white, b.OptionTitle.renderer.material.color);
			Assert.Equal(game.WinningMessage, Text(b.OptionScoreTitle));
			// A row for each player who fired, best score first.
			Assert.InRange(score.Length, 1, 2);
			// The scores as listed must equal the same scores sorted from highest to lowest.
			Assert.Equal(score.Select(r => r.score).OrderByDescending(x => x), score.Select(r => r.score));
			for (int i = 0; i < rows.Length; i++)
			{
				Assert.Equal(i < score.Length ? score[i].ScoreBoardString() : "", Text(rows[i]));
				Assert.Equal(i < score.Length ? GameCanvas.GetColourForPlayer(score[i].PlayerId) : Color.white, rows[i].renderer.material.color);
			}
			GameObject[] mammoths = { b.VictoryMammothsRed, b.VictoryMammothsBlue, b.VictoryMammothsGreen, b.VictoryMammothsYellow };
			Assert.Equal(last, b.FireWorks.activeInHierarchy);
			Assert.Equal(last ? 1 : 0, mammoths.Count(m => m.activeInHierarchy));
			// The mammoths are indexed by PlayerId, so player 0 maps to red, 1 to blue, 2 to green
			// and 3 to yellow.
			if (last) Assert.True(mammoths[score[0].PlayerId].activeInHierarchy);
			// Clicking moves on to the next round; after the third round it reaches the picker.
			Harness.Click(loop, null);
		}
		Assert.Equal("Demo Levels", Text(b.OptionTitle));
	}
}
