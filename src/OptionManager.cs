/*
 * Drives a six-slot menu made of TextMesh labels, in one of three flavours chosen by
 * optionMenuType: the in-game menu, the paged game-settings list and the master options list.
 * Start builds the settings or master screen. The in-game screens are built only when other code
 * calls the public Setup methods. Clicks come in through RegisterItemClick with a slot id (1 to 6,
 * or negative ids for the title and paging). They are routed by menu type and, in game, by
 * inGameMode, and the handler returns text for that slot. InitialiseClick gives a slot's starting
 * text. Most screens first blank or overwrite every slot's text and ClickableOptionItem flag, so
 * the screen built last decides what is shown.
 */
using UnityEngine;
using CylaTro;
using UnityGravityGE;

/// <summary>
/// The public fields are scene objects that this script relabels and switches on or off. None are
/// looked up in code, so every one touched by the active menu type has to be assigned, or the first
/// access throws. VictoryMusic is null-checked only in SetupMainMenuGameSettings.
/// </summary>
public class OptionManager : MonoBehaviour {
	public GameObject BackButton;
	/// <summary>
	/// FireWorks is shown for wins at graphics level 2 or higher. On non-campaign final
	/// scoreboards, FireWorkExplosion's start colour is set to the top scorer's colour.
	/// </summary>
	public GameObject FireWorks;
	public ParticleSystem FireWorkExplosion;
	public AudioSource SoundSource;
	public AudioClip SoundGuiBleep1;
	public AudioClip SoundGuiBleep2;
	/// <summary>
	/// Victory music is a GameObject switched on or off rather than a clip played here. It is
	/// switched on only when MusicVolumeLevel is not 0.
	/// </summary>
	public GameObject VictoryMusic;
	/// <summary>
	/// One object per player id: the scoreboard maps id 0 to red, 1 to blue, 2 to green and 3 to
	/// yellow. These are shown only at graphics level 3 or higher.
	/// </summary>
	public GameObject VictoryMammothsRed;
	public GameObject VictoryMammothsBlue;
	public GameObject VictoryMammothsGreen;
	public GameObject VictoryMammothsYellow;
	
	public GameObject NextButton;
	public GameObject PrevButton;
	
	/// <summary>
	/// Paw1 to Paw3 show the paws of the current campaign result. Paw1a to Paw3a show the best
	/// recorded result.
	/// </summary>
	public GameObject Paw1;
	public GameObject Paw2;
	public GameObject Paw3;
	
	public GameObject Paw1a;
	public GameObject Paw2a;
	public GameObject Paw3a;
	
	/// <summary>
	/// Slot n answers to clickedId n in every handler below, so the order of these six fields fixes
	/// which action each slot triggers.
	/// </summary>
	public GameObject OptionItem1;
	public GameObject OptionItem2;
	public GameObject OptionItem3;
	public GameObject OptionItem4;
	public GameObject OptionItem5;
	public GameObject OptionItem6;
	public GameObject OptionTitle;
	/// <summary>
	/// Holds wrapped paragraph text (briefing, win or fail message, About pages) and has its own
	/// clickable flag, turned on while such text is shown.
	/// </summary>
	public GameObject OptionFreeText;
	/// <summary>
	/// Four score rows, filled in ranking order from the first four rows of the stats array. Unused
	/// rows are blanked and coloured white.
	/// </summary>
	public GameObject OptionScore1;
	public GameObject OptionScore2;
	public GameObject OptionScore3;
	public GameObject OptionScore4;
	public GameObject OptionScoreTitle;
	public GameObject OptionScoreHeader;
	public GameObject DemoTitle;
	public GameObject InputControlObj;
	
	/// <summary>
	/// Taken from InputControlObj in Start. RegisterInGameClick calls RegisterIconClick on it
	/// before handling any in-game click.
	/// </summary>
	private InputControl inputControl;
	
	/// <summary>
	/// Chooses both the screen Start builds and the handler family RegisterItemClick and
	/// InitialiseClick use.
	/// </summary>
	public enum OptionMenuTypes
	{
		InGame,
		GameSettings,
		MasterOptions
	}
	
	public OptionMenuTypes optionMenuType;
	
	/// <summary>
	/// Game-settings paging: the slot at position k on page p edits setting id k + p *
	/// OptionsPerPage. The six slot fields mean this only lines up when the value stays 6.
	/// </summary>
	public int OptionsPerPage = 6;
	
	/// <summary>
	/// Screen currently shown by the in-game menu. RegisterInGameClick reads it to decide what a
	/// slot id means.
	/// </summary>
	public enum InGameModes
	{
		Options,
		ScoreBoard,
		QuitAreYouSure,
		OptionsDescription,
		DemoSelection,
		DemoAbout
	}
	
	private InGameModes inGameMode;
	
	/// <summary>
	/// Index of the next About page to show. SetupForDemoAbout draws the page for the current value
	/// and then increments it, so while the links page (page 3) is on screen the value is 4.
	/// </summary>
	private int demoAboutPageCount = 0;
	
	/// <summary>
	/// Zero-based page of the game-settings list, moved by NextPage and PrevPage, which wrap it
	/// around.
	/// </summary>
	int optionPage = 0;
	
	/// <summary>
	/// Plays nothing when the source or clip is missing. Otherwise the one-shot volume scale is the
	/// current sfx setting as a float.
	/// </summary>
	void PlayBeep1()
	{
		if (SoundSource != null && SoundGuiBleep1 != null)	{
			SoundSource.PlayOneShot(SoundGuiBleep1, AppManager.GameOptions.GetSfxVolAsFloat());
		}
	}
	
	void PlayBeep2()
	{
		if (SoundSource != null && SoundGuiBleep2 != null) {
			SoundSource.PlayOneShot(SoundGuiBleep2, AppManager.GameOptions.GetSfxVolAsFloat());
		}
	}
	
	/// <summary>
	/// Setting this only changes how the next click is routed. It does not rebuild the screen, so
	/// labels stay whatever the last Setup call drew.
	/// </summary>
	public InGameModes InGameMode {
		get { return inGameMode; }
		set { inGameMode = value; }
	}
	
	/// <summary>
	/// InGame menus build nothing here. They stay empty until SetupInGameOptions,
	/// SetupInGameScoreboard or SetupDemo is called.
	/// </summary>
	void Start ()
	{
		if(optionMenuType == OptionMenuTypes.GameSettings)
		{
			SetupMainMenuGameSettings();
		}
		else if(optionMenuType == OptionMenuTypes.MasterOptions)
		{
			SetupForMasterOptions();
		}
		// Without an InputControlObj, inputControl stays null, and RegisterInGameClick
		// dereferences it on every click.
		if (InputControlObj != null) {
			inputControl = InputControlObj.GetComponent<InputControl>();
		}
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Confirmation screen: only slots 2 (Yes) and 4 (No) get text and become clickable. This
	/// matches RegisterInGameClick, which in QuitAreYouSure mode acts only on ids 2 and 4. The back
	/// button is left as it was.
	/// </summary>
	private void DoAreYouSure() {
		inGameMode = InGameModes.QuitAreYouSure;
		
		OptionScore1.GetComponent<TextMesh>().text = string.Empty;
		OptionScore2.GetComponent<TextMesh>().text = string.Empty;
		OptionScore3.GetComponent<TextMesh>().text = string.Empty;
		OptionScore4.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreTitle.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreHeader.GetComponent<TextMesh>().text = string.Empty;
		OptionItem1.GetComponent<TextMesh>().text = string.Empty;
		OptionItem2.GetComponent<TextMesh>().text = "Yes";
		OptionItem3.GetComponent<TextMesh>().text = string.Empty;
		OptionItem4.GetComponent<TextMesh>().text = "No";
		OptionItem5.GetComponent<TextMesh>().text = string.Empty;
		OptionItem6.GetComponent<TextMesh>().text = string.Empty;
		
		OptionTitle.GetComponent<TextMesh>().text = string.Empty;		
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = false;
		
		OptionTitle.GetComponent<TextMesh>().text = "Are you sure?";
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		Paw1a.SetActive(false);
		Paw2a.SetActive(false);
		Paw3a.SetActive(false);
		
		VictoryMusic.SetActive(false);
		
		OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = false;
	}
	
	/// <summary>
	/// Switches to OptionsDescription and shows a text page. All six slots are blanked and made
	/// unclickable, and only the free text is clickable.
	/// </summary>
	private void DoMissionBriefing() {
		inGameMode = InGameModes.OptionsDescription;
		
		VictoryMusic.SetActive(false);
		
		OptionScore1.GetComponent<TextMesh>().text = string.Empty;
		OptionScore2.GetComponent<TextMesh>().text = string.Empty;
		OptionScore3.GetComponent<TextMesh>().text = string.Empty;
		OptionScore4.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreTitle.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreHeader.GetComponent<TextMesh>().text = string.Empty;
		OptionItem1.GetComponent<TextMesh>().text = string.Empty;
		OptionItem2.GetComponent<TextMesh>().text = string.Empty;
		OptionItem3.GetComponent<TextMesh>().text = string.Empty;
		OptionItem4.GetComponent<TextMesh>().text = string.Empty;
		OptionItem5.GetComponent<TextMesh>().text = string.Empty;
		OptionItem6.GetComponent<TextMesh>().text = string.Empty;
		
		OptionTitle.GetComponent<TextMesh>().text = string.Empty;
		
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = false;
		
		OptionTitle.GetComponent<TextMesh>().text = "MISSION BRIEF";
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		Paw1a.SetActive(false);
		Paw2a.SetActive(false);
		Paw3a.SetActive(false);
		
		OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = true;
		
		string freeText = string.Empty;
		
		// Campaign games show the current level's briefing plus the best score and best-paw icons.
		// Every other game mode gets the fixed rules text.
		if (Game.CurrentGame.GameSettings.GameMode == GameSettings.GameTypes.Campaign) {
			freeText = Campaign.Current().GetCurrentLevel().InGameBriefing;
			
			int bestScore = Game.CurrentGame.GetBestScore();
			int bestPaws = Game.CurrentGame.GetBestPaws();
			
			OptionScoreTitle.GetComponent<TextMesh>().text = "Best Score: " + bestScore.ToString();
			
			// Each best-paw icon needs a positive best score. With bestScore 0 no icon shows, even
			// if bestPaws is 3.
			if (bestScore > 0 && bestPaws >= 1) {
				Paw1a.SetActive(true);
			}
			
			if (bestScore > 0 && bestPaws >= 2) {
				Paw2a.SetActive(true);
			}
			
			if (bestScore > 0 && bestPaws >= 3) {
				Paw3a.SetActive(true);
			}
		} else {
			freeText = "Last team standing. Select each ship in turn by clicking the coloured beams and aim your shots carefully, adjusting for gravity of planets and stars. Change weapons when aiming and think strategicaly about positioning. Destroy all the other mammoth-ships to win.";
		}
		
		string leadingBreaks = string.Empty;
		
		// Three CRLF pairs push the paragraph down below the title, before the text is wrapped
		// with 31 as its width argument.
		leadingBreaks = "\r\n\r\n\r\n";
		
		OptionFreeText.GetComponent<TextMesh>().text = leadingBreaks + MiscHelperMethods.AddLineBreaks(freeText, 31);
	}
	
	/// <summary>
	/// Builds the end-of-round screen and hides the demo title. The campaign branch shows one
	/// player's result against their best. The other branch shows a ranked team table.
	/// </summary>
	private void SetupForInGameScoreboard() {
		inGameMode = InGameModes.ScoreBoard;
		
		DemoTitle.SetActive(false);
		
		if (Game.CurrentGame.GameSettings.GameMode == GameSettings.GameTypes.Campaign) {
			int score = Game.CurrentGame.GetCurrentScore();
			int paws = Game.CurrentGame.GetCurrentPaws();
			
			int bestScore = Game.CurrentGame.GetBestScore();
			int bestPaws = Game.CurrentGame.GetBestPaws();
			
			VictoryMammothsRed.SetActive(false);
			VictoryMammothsBlue.SetActive(false);
			VictoryMammothsGreen.SetActive(false);
			VictoryMammothsYellow.SetActive(false);
			string victMessage = "\r\n\r\n\r\n\r\nNice one commander,\r\nyou showed great skill,\r\nand have succeeded where many\r\nmammoths have failed.\r\nWell done.\r\n";
			
			// A score of 0 or below counts as a failed mission: the fail message is shown and
			// there are no fireworks or music.
			if (score <= 0) {
				OptionTitle.GetComponent<TextMesh>().text = "MISSION FAILED";
				OptionScoreTitle.GetComponent<TextMesh>().text = "Score: " + score.ToString() + "    best: " + bestScore.ToString();
				FireWorks.SetActive(false);
				victMessage = Campaign.Current().GetCurrentLevel().FailMessage;
				VictoryMusic.SetActive(false);
			} else {
				OptionTitle.GetComponent<TextMesh>().text = "MISSION COMPLETE";
				OptionScoreTitle.GetComponent<TextMesh>().text = "Score: " + score.ToString() + "    best: " + bestScore.ToString();
				victMessage = Campaign.Current().GetCurrentLevel().WinMessage;
				// Effects scale with graphics level. Level 2 gives fireworks only, level 3 or
				// higher also shows the red victory mammoths, and below 2 there are none.
				if (AppManager.GameOptions.GraphicsLevel >= 2) {
					FireWorks.SetActive(true);
					if (AppManager.GameOptions.GraphicsLevel >= 3) {
						VictoryMammothsRed.SetActive(true);
					}
				} else {
					FireWorks.SetActive(false);
				}
				if (AppManager.GameOptions.MusicVolumeLevel != 0) {
					VictoryMusic.SetActive(true);
				} else {
					VictoryMusic.SetActive(false);
				}
			}
			
			OptionScore1.GetComponent<TextMesh>().text = string.Empty;
			OptionScore2.GetComponent<TextMesh>().text = string.Empty;
			OptionScore3.GetComponent<TextMesh>().text = string.Empty;
			OptionScore4.GetComponent<TextMesh>().text = string.Empty;
			OptionScoreHeader.GetComponent<TextMesh>().text = string.Empty;
			OptionItem1.GetComponent<TextMesh>().text = string.Empty;
			OptionItem2.GetComponent<TextMesh>().text = string.Empty;
			OptionItem3.GetComponent<TextMesh>().text = string.Empty;
			OptionItem4.GetComponent<TextMesh>().text = string.Empty;
			OptionItem5.GetComponent<TextMesh>().text = string.Empty;
			OptionItem6.GetComponent<TextMesh>().text = string.Empty;
			
			//OptionsTitle determined in conditionals above
			
			OptionItem1.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem2.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem3.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem4.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem5.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem6.GetComponent<ClickableOptionItem>().IsActive = false;
			
			OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = true;
			OptionFreeText.GetComponent<TextMesh>().text = "\r\n\r\n\r\n\r\n" + MiscHelperMethods.AddLineBreaks(victMessage, 31);
			
			// The scoreboard hides the back button in both branches. SetupForInGameOptions is what
			// shows it again.
			BackButton.SetActive(false);
		
			// All six paws are switched off first, so icons left over from an earlier result never
			// stay visible.
			Paw1.SetActive(false);
			Paw2.SetActive(false);
			Paw3.SetActive(false);
			Paw1a.SetActive(false);
			Paw2a.SetActive(false);
			Paw3a.SetActive(false);
			
			// Example: score 120 with paws 2 shows Paw1 and Paw2 but not Paw3. A score of 0 shows
			// no current paws whatever the paw count.
			if (score > 0 && paws >= 1) {
				Paw1.SetActive(true);
			}
			
			if (score > 0 && paws >= 2) {
				Paw2.SetActive(true);
			}
			
			if (score > 0 && paws >= 3) {
				Paw3.SetActive(true);
			}
			
			if (bestScore > 0 && bestPaws >= 1) {
				Paw1a.SetActive(true);
			}
			
			if (bestScore > 0 && bestPaws >= 2) {
				Paw2a.SetActive(true);
			}
			
			if (bestScore > 0 && bestPaws >= 3) {
				Paw3a.SetActive(true);
			}
		} else {
			// Rows come already ranked; only the first four are drawn, and row 0 is treated as the
			// top scorer.
			Stats.ScoreRow[] score = Game.CurrentGame.GetScore();
			
			// Example: GameNumber 2 with NumberOfGames 3 gives 2 + 1 == 3, so this is the last
			// round and the titles take the winner's colour.
			bool isLastRound = Game.CurrentGame.GameNumber + 1 == Game.CurrentGame.GameSettings.NumberOfGames;
			
			int topScorer;
			
			// An empty score array gives topScorer -1. That -1 is then passed to
			// GetColourForPlayer and matches no case in the mammoth switch.
			if (score.Length > 0) {
				topScorer = score[0].PlayerId;
			} else {
				topScorer = -1;
			}
			
			string winMessage = Game.CurrentGame.WinningMessage;
			
			if (AppManager.GameOptions.MusicVolumeLevel != 0) {
				VictoryMusic.SetActive(true);
			} else {
				VictoryMusic.SetActive(false);
			}
			
			OptionScore1.GetComponent<TextMesh>().text = score[0].ScoreBoardString();
			OptionScore1.GetComponent<TextMesh>().renderer.material.color = GameCanvas.GetColourForPlayer(score[0].PlayerId);
			// Each row beyond the array length is blanked and reset to white, so colours from a
			// previous scoreboard do not linger.
			OptionScore2.GetComponent<TextMesh>().text = score.Length > 1 ? score[1].ScoreBoardString() : string.Empty;
			OptionScore2.GetComponent<TextMesh>().renderer.material.color = score.Length > 1 ? GameCanvas.GetColourForPlayer(score[1].PlayerId) : Color.white;
			OptionScore3.GetComponent<TextMesh>().text = score.Length > 2 ? score[2].ScoreBoardString() : string.Empty;
			OptionScore3.GetComponent<TextMesh>().renderer.material.color = score.Length > 2 ? GameCanvas.GetColourForPlayer(score[2].PlayerId) : Color.white;
			OptionScore4.GetComponent<TextMesh>().text = score.Length > 3 ? score[3].ScoreBoardString() : string.Empty;
			OptionScore4.GetComponent<TextMesh>().renderer.material.color = score.Length > 3 ? GameCanvas.GetColourForPlayer(score[3].PlayerId) : Color.white;
			OptionScoreTitle.GetComponent<TextMesh>().text = winMessage;
			// The win message and the title take the top scorer's colour only on the last round.
			// Otherwise they are forced back to white.
			if (isLastRound) {
				OptionScoreTitle.GetComponent<TextMesh>().renderer.material.color = GameCanvas.GetColourForPlayer(topScorer);
			} else {
				OptionScoreTitle.GetComponent<TextMesh>().renderer.material.color = Color.white;
			}
			OptionScoreHeader.GetComponent<TextMesh>().text = "TEAM           Wins  Kills  Acc  Score";
			OptionScoreHeader.GetComponent<TextMesh>().renderer.material.color = Color.white;
			OptionItem1.GetComponent<TextMesh>().text = string.Empty;
			OptionItem2.GetComponent<TextMesh>().text = string.Empty;
			OptionItem3.GetComponent<TextMesh>().text = string.Empty;
			OptionItem4.GetComponent<TextMesh>().text = string.Empty;
			OptionItem5.GetComponent<TextMesh>().text = string.Empty;
			OptionItem6.GetComponent<TextMesh>().text = string.Empty;
			
			OptionTitle.GetComponent<TextMesh>().text = isLastRound ? "FINAL SCORES" : "SCORES";
			if (isLastRound) {
				OptionTitle.GetComponent<TextMesh>().renderer.material.color = GameCanvas.GetColourForPlayer(topScorer);
			} else {
				OptionTitle.GetComponent<TextMesh>().renderer.material.color = Color.white;
			}
			
			OptionItem1.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem2.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem3.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem4.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem5.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionItem6.GetComponent<ClickableOptionItem>().IsActive = false;
			
			OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = false;
			OptionFreeText.GetComponent<TextMesh>().text = string.Empty;
			
			Paw1.SetActive(false);
			Paw2.SetActive(false);
			Paw3.SetActive(false);
			Paw1a.SetActive(false);
			Paw2a.SetActive(false);
			Paw3a.SetActive(false);
			
			BackButton.SetActive(false);
			
			VictoryMammothsRed.SetActive(false);
			VictoryMammothsBlue.SetActive(false);
			VictoryMammothsGreen.SetActive(false);
			VictoryMammothsYellow.SetActive(false);
			// Fireworks use IsLastGame() here, not the isLastRound value computed above, and also
			// need graphics level 2 or higher.
			if (Game.CurrentGame.IsLastGame() && AppManager.GameOptions.GraphicsLevel >= 2) {
				FireWorks.SetActive(true);
				FireWorkExplosion.startColor = GameCanvas.GetColourForPlayer(topScorer);
				if (AppManager.GameOptions.GraphicsLevel >= 3) {
					// Player ids 0 to 3 pick the matching coloured mammoths. Any other id,
					// including -1, shows none.
					switch (topScorer) {
						case 0:
							VictoryMammothsRed.SetActive(true);
							break;
						case 1:
							VictoryMammothsBlue.SetActive(true);
							break;
						case 2:
							VictoryMammothsGreen.SetActive(true);
							break;
						case 3:
							VictoryMammothsYellow.SetActive(true);
							break;
					}
				}							
			} else {
				FireWorks.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The parameterless form hides the back button. The bool form keeps it when true and hides it
	/// when false.
	/// </summary>
	public void SetupDemo() { SetupForInGameDemoSelection(KeepBackButton.Hide); }
	public void SetupDemo(bool keepBackButton) { SetupForInGameDemoSelection(keepBackButton ? KeepBackButton.Keep : KeepBackButton.Hide); }
	
	/// <summary>
	/// Keep shows the back button and Hide hides it. AsItWas leaves it untouched, which is used
	/// when returning from the About pages.
	/// </summary>
	private enum KeepBackButton
	{
		Keep,
		Hide,
		AsItWas
	}
	
	/// <summary>
	/// All six slots become clickable demo entries. Slots 1 to 5 load levels and slot 6 opens the
	/// About pages, matching the DemoSelection branch of RegisterInGameClick.
	/// </summary>
	private void SetupForInGameDemoSelection(KeepBackButton keepBackButton) {
		inGameMode = InGameModes.DemoSelection;
		
		ClearAllExceptBackButton();
		
		OptionItem1.GetComponent<TextMesh>().text = "1) 2D Targets";
		OptionItem2.GetComponent<TextMesh>().text = "2) 2D Duel";
		OptionItem3.GetComponent<TextMesh>().text = "3) 2D Battle";
		OptionItem4.GetComponent<TextMesh>().text = "4) 3D Targets";
		OptionItem5.GetComponent<TextMesh>().text = "5) 3D Battle";
		OptionItem6.GetComponent<TextMesh>().text = "About";
		
		OptionTitle.GetComponent<TextMesh>().text = "Demo Levels";
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = true;
		
		if (keepBackButton == KeepBackButton.Keep) {
			BackButton.SetActive(true);
		} else if (keepBackButton == KeepBackButton.Hide) {
			BackButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows About page demoAboutPageCount, then adds one to the count. Repeated clicks therefore
	/// step through pages 0 to 3 and then back to the demo list.
	/// </summary>
	private void SetupForDemoAbout() {
		inGameMode = InGameModes.DemoAbout;
		
		ClearAllExceptBackButton();
		
		OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionTitle.GetComponent<TextMesh>().text = "About";
		
		// Pages 0 to 2 are wrapped text with 25 as the width argument. Page 3 turns slots 1 to 4
		// into link buttons and the free text stops being clickable.
		switch (demoAboutPageCount) {
			case 0:
				OptionFreeText.GetComponent<TextMesh>().text = MiscHelperMethods.AddLineBreaks("Mammoth Gravity Battles is a turn-based artillery game about gravity, space, missiles, missions and skill.", 25);
				break;
			case 1:
				OptionFreeText.GetComponent<TextMesh>().text = MiscHelperMethods.AddLineBreaks("The whole game features 2D and 3D levels gameplay, campaign levels, four player battles and destructable planets.", 25);
				break;
			case 2:
				OptionFreeText.GetComponent<TextMesh>().text = MiscHelperMethods.AddLineBreaks("Currently in development for release in early 2014 on PC, Mac, Linux, Android, iPhone, iPad, Windows Mobile, Ouya.", 25);
				break;
			case 3:
				OptionItem1.GetComponent<TextMesh>().text = "webpage";
				OptionItem2.GetComponent<TextMesh>().text = "facebook";
				OptionItem3.GetComponent<TextMesh>().text = "twitter";
				OptionItem4.GetComponent<TextMesh>().text = "steam";
				
				OptionItem1.GetComponent<ClickableOptionItem>().IsActive = true;
				OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
				OptionItem3.GetComponent<ClickableOptionItem>().IsActive = true;
				OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
				
				OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = false;
				
				OptionTitle.GetComponent<TextMesh>().text = "LINKS";
				break;
			// Reaching 4 here (the click after the links page) or any other value resets the count
			// to 0. It then redraws the demo list with the back button left as it was. The early
			// return skips the OK slot and the increment.
			case 4:
				demoAboutPageCount = 0;
				
				SetupForInGameDemoSelection(KeepBackButton.AsItWas);
				return;
			default:
				demoAboutPageCount = 0;
				
				SetupForInGameDemoSelection(KeepBackButton.AsItWas);
				return;
		}
		
		// Slot 6 acts as OK on every About page. The padding spaces are part of the label text.
		OptionItem6.GetComponent<TextMesh>().text = "   OK              ";
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = true;
		
		demoAboutPageCount++;
	}
	
	/// <summary>
	/// Blanks every label, disables every slot and the free text, and hides paws, mammoths,
	/// fireworks and music. The back button is left untouched. The demo title stays visible only in
	/// demo mode.
	/// </summary>
	public void ClearAllExceptBackButton () {
		OptionTitle.GetComponent<TextMesh>().renderer.material.color = Color.white;
		
		OptionScore1.GetComponent<TextMesh>().text = string.Empty;
		OptionScore2.GetComponent<TextMesh>().text = string.Empty;
		OptionScore3.GetComponent<TextMesh>().text = string.Empty;
		OptionScore4.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreTitle.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreHeader.GetComponent<TextMesh>().text = string.Empty;
		OptionItem1.GetComponent<TextMesh>().text = string.Empty;
		OptionItem2.GetComponent<TextMesh>().text = string.Empty;
		OptionItem3.GetComponent<TextMesh>().text = string.Empty;
		OptionItem4.GetComponent<TextMesh>().text = string.Empty;
		OptionItem5.GetComponent<TextMesh>().text = string.Empty;
		OptionItem6.GetComponent<TextMesh>().text = string.Empty;
		
		OptionTitle.GetComponent<TextMesh>().text = string.Empty;
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = false;
		
		VictoryMammothsRed.SetActive(false);
		VictoryMammothsBlue.SetActive(false);
		VictoryMammothsGreen.SetActive(false);
		VictoryMammothsYellow.SetActive(false);
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		Paw1a.SetActive(false);
		Paw2a.SetActive(false);
		Paw3a.SetActive(false);
		
		OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionFreeText.GetComponent<TextMesh>().text = string.Empty;
		
		FireWorks.SetActive(false);
		VictoryMusic.SetActive(false);
		
		if (!AppManager.GameOptions.IsDemoMode) {
			DemoTitle.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same clearing, but it leaves the back button shown.
	/// </summary>
	private void ClearAll () {
		ClearAllExceptBackButton();
		
		BackButton.SetActive(true);
	}
	
	/// <summary>
	/// Returns the in-game menu to the Options screen. It takes every slot label and the title from
	/// InitialiseInGameClick, so the labels reflect the current option values. All six slots become
	/// clickable, and it is the in-game screen that shows the back button again.
	/// </summary>
	private void SetupForInGameOptions () {
		inGameMode = InGameModes.Options;
		
		DemoTitle.SetActive(false);
		
		OptionTitle.GetComponent<TextMesh>().renderer.material.color = Color.white;
		
		OptionScore1.GetComponent<TextMesh>().text = string.Empty;
		OptionScore2.GetComponent<TextMesh>().text = string.Empty;
		OptionScore3.GetComponent<TextMesh>().text = string.Empty;
		OptionScore4.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreTitle.GetComponent<TextMesh>().text = string.Empty;
		OptionScoreHeader.GetComponent<TextMesh>().text = string.Empty;
		OptionItem1.GetComponent<TextMesh>().text = InitialiseInGameClick(1);
		OptionItem2.GetComponent<TextMesh>().text = InitialiseInGameClick(2);
		OptionItem3.GetComponent<TextMesh>().text = InitialiseInGameClick(3);
		OptionItem4.GetComponent<TextMesh>().text = InitialiseInGameClick(4);
		OptionItem5.GetComponent<TextMesh>().text = InitialiseInGameClick(5);
		OptionItem6.GetComponent<TextMesh>().text = InitialiseInGameClick(6);
		
		OptionTitle.GetComponent<TextMesh>().text = InitialiseInGameClick(-1);
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = true;
		
		VictoryMammothsRed.SetActive(false);
		VictoryMammothsBlue.SetActive(false);
		VictoryMammothsGreen.SetActive(false);
		VictoryMammothsYellow.SetActive(false);
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		Paw1a.SetActive(false);
		Paw2a.SetActive(false);
		Paw3a.SetActive(false);
		
		OptionFreeText.GetComponent<ClickableOptionItem>().IsActive = false;
		OptionFreeText.GetComponent<TextMesh>().text = string.Empty;
		
		Debug.Log("Activate back button");
		BackButton.SetActive(true);
		Debug.Log("Done - Activate back button");
		
		FireWorks.SetActive(false);
		VictoryMusic.SetActive(false);
	}
	
	/// <summary>
	/// Does not set inGameMode or clear score fields. The labels come from
	/// InitialiseMasterOptionsClick, and all six slots are made clickable.
	/// </summary>
	private void SetupForMasterOptions () {
		
		OptionItem1.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(1);
		OptionItem2.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(2);
		OptionItem3.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(3);
		OptionItem4.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(4);
		OptionItem5.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(5);
		OptionItem6.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(6);
		
		OptionTitle.GetComponent<TextMesh>().text = InitialiseMasterOptionsClick(-1);
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = true;
	}
	
	/// <summary>
	/// Redraws the current settings page. A slot whose setting id is past NumberOfSettings gets an
	/// empty label but is still made clickable.
	/// </summary>
	private void SetupMainMenuGameSettings()
	{
		NextButton.GetComponent<ClickableOptionItem>().IsActive = true;
		PrevButton.GetComponent<ClickableOptionItem>().IsActive = true;
		
		OptionItem1.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem2.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem3.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem4.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem5.GetComponent<ClickableOptionItem>().IsActive = true;
		OptionItem6.GetComponent<ClickableOptionItem>().IsActive = true;
		
		// Example: OptionsPerPage 6 on page 1 puts setting 7 in slot 1. With 9 settings, slots 4
		// to 6 on that page (ids 10 to 12) are blank.
		OptionItem1.GetComponent<TextMesh>().text = ((1 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(1 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		OptionItem2.GetComponent<TextMesh>().text = ((2 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(2 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		OptionItem3.GetComponent<TextMesh>().text = ((3 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(3 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		OptionItem4.GetComponent<TextMesh>().text = ((4 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(4 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		OptionItem5.GetComponent<TextMesh>().text = ((5 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(5 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		OptionItem6.GetComponent<TextMesh>().text = ((6 + optionPage * OptionsPerPage) <= UnityGameManager.MenuGameSettings.NumberOfSettings ? UnityGameManager.MenuGameSettings.GetSettingById(6 + optionPage * OptionsPerPage).GetDesc() : string.Empty);
		
		if (VictoryMusic != null)
		{
			VictoryMusic.SetActive(false);
		}
	}
	
	/// <summary>
	/// Entry point for clicks: dispatches on optionMenuType. The returned string is the text the
	/// handler produced for that slot. A menu type that matches no case returns null.
	/// </summary>
	public string RegisterItemClick (int clickedId) {
		switch (optionMenuType)
		{
			case OptionMenuTypes.InGame:
				return RegisterInGameClick(clickedId);
			case OptionMenuTypes.GameSettings:
				return RegisterGameSettingsClick(clickedId);
			case OptionMenuTypes.MasterOptions:
				return RegisterMasterOptionsClick(clickedId);
		}
		return null;
	}
	
	/// <summary>
	/// Handles in-game clicks according to inGameMode. Branches that rebuild the screen or load a
	/// scene return null. Option toggles return the slot's new label.
	/// </summary>
	string RegisterInGameClick (int clickedId) {
		inputControl.RegisterIconClick();
		// In QuitAreYouSure mode, 2 (Yes) loads StartScene and 4 (No) goes back to the options
		// screen. Any other id falls through to the final return null.
		if (inGameMode == InGameModes.QuitAreYouSure) {
			switch (clickedId) {
				case 2:
					PlayBeep1();
					Application.LoadLevel("StartScene");
					return null;
				case 4:
					SetupForInGameOptions();
					PlayBeep1();
					return null;
			}
		} else if (inGameMode == InGameModes.DemoAbout) {
			
			PlayBeep1();
			// Link ids are acted on only while the links page is showing, which is when the count
			// is 4. Otherwise, and for ids with no case, the click advances the About pages below.
			if (demoAboutPageCount == 4)
			{
				switch (clickedId) {
					case 1:
						// On the web player platforms the link is opened by evaluating window.open
						// in the hosting page. All other platforms use Application.OpenURL.
						if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
							Application.ExternalEval("window.open('http://www.gamesite.example')");
						} else {
							Application.OpenURL("http://www.gamesite.example");
						}
						return null;
					case 2:
						if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
							Application.ExternalEval("window.open('https://www.facebook.com/ExampleGamePage')");
						} else {
							Application.OpenURL("https://www.facebook.com/ExampleGamePage");
						}
						return null;
					case 3:
						if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
							Application.ExternalEval("window.open('https://twitter.com/ExampleGameAccount')");
						} else {
							Application.OpenURL("https://twitter.com/ExampleGameAccount");
						}
						return null;
					case 4:
						if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
							Application.ExternalEval("window.open('http://steamcommunity.com/sharedfiles/filedetails/?id=000000000&searchtext=')");
						} else {
							Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/?id=000000000&searchtext=");
						}
						return null;
					case 5:
						if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
							Application.ExternalEval("window.open('https://plus.google.com/+ExampleGamePage')");
						} else {
							Application.OpenURL("https://plus.google.com/+ExampleGamePage");
						}
						return null;
				}
			}
			
			// Any About click not handled above, including the OK slot, shows the next About page.
			// After the links page this returns to the demo list.
			SetupForDemoAbout();
		} else if (inGameMode == InGameModes.DemoSelection) {
			// Slots 1 to 5 set a campaign level by its string id and then load MainScene. The
			// campaign has to be set before the load.
			switch (clickedId) {
				case 1:
					PlayBeep1();
					UnityGameManager.SetCampaign("TargetPractice.2");
					Application.LoadLevel("MainScene");
					return null;
				case 2:
					PlayBeep1();
					UnityGameManager.SetCampaign("Demo.2");
					Application.LoadLevel("MainScene");
					return null;
				case 3:
					PlayBeep1();
					UnityGameManager.SetCampaign("Demo.3");
					Application.LoadLevel("MainScene");
					return null;
				case 4:
					PlayBeep1();
					UnityGameManager.SetCampaign("TargetPractice.7");
					Application.LoadLevel("MainScene");
					return null;
				case 5:
					PlayBeep1();
					UnityGameManager.SetCampaign("MammothSchool.12");
					Application.LoadLevel("MainScene");
					return null;
				case 6:
					SetupForDemoAbout();
					PlayBeep1();
					return null;
			}
		} else {
			// This branch serves Options and also the OptionsDescription and ScoreBoard modes,
			// which have no branch of their own.
			switch (clickedId) {
				// Id -2 rebuilds the options screen, and id -1 only returns the title text.
				case -2:
					SetupForInGameOptions();
					return string.Empty;
				case -1:
					return "O P T I O N S";
				case 1:
					DoMissionBriefing();
					PlayBeep1();
					return string.Empty;
				case 2:
					PlayBeep1();
					return "Graphics: " + AppManager.GameOptions.GraphicsLevelIncr().ToString();
				case 3:
					PlayBeep1();
					// A returned level of 0 is shown as Off. Every other value is shown as On.
					int musicVolumeLevel = AppManager.GameOptions.MusicVolumeLevelIncr();
					if (musicVolumeLevel == 0) { return "Title Music: Off"; }
					return "Title Music: On";
				case 4:
					// The level is raised first and AudioListener.volume updated before the beep.
					// That way the beep plays at the newly chosen volume.
					string result = "Volume: " + AppManager.GameOptions.SfxVolumeLevelIncr().ToString();
					AudioListener.volume = AppManager.GameOptions.GetSfxVolAsFloat();
					PlayBeep1();
					return result;
				case 5:
					PlayBeep1();
					return "Sensitivity: " + AppManager.GameOptions.ControlSensitivityIncr().ToString();
				case 6:
					PlayBeep1();
					// In demo mode this slot opens the demo list with the back button kept.
					// Otherwise it opens the quit confirmation.
					if (AppManager.GameOptions.IsDemoMode) {
						SetupDemo(true);
						return "About";
					}
					
					DoAreYouSure();
					return "Quit Game";
			}
		}
		return null;
	}
	
	/// <summary>
	/// Every click beeps. Ids of 0 or more edit the setting on the current page. Id -1 pages
	/// forward and -2 pages back, returning empty text because the whole page is redrawn.
	/// </summary>
	string RegisterGameSettingsClick(int clickedId)
	{
		PlayBeep1();
		if (clickedId >= 0)
		{
			// Example: slot 2 on page 1 with OptionsPerPage 6 raises and saves setting 8. It then
			// returns setting 8's new description.
			UnityGameManager.MenuGameSettings.GetSettingById(clickedId + optionPage * OptionsPerPage).IncrementAndSave();
			return UnityGameManager.MenuGameSettings.GetSettingById(clickedId + optionPage * OptionsPerPage).GetDesc();
		}
		else if (clickedId == -1)
		{
			NextPage();
			return string.Empty;
		}
		else if (clickedId == -2)
		{
			PrevPage();
			return string.Empty;
		}
		return string.Empty;
	}

	/// <summary>
	/// Master options slots, in this order: volume, title music, sensitivity, graphics, reset
	/// progress and unlock all. The slot 1 to 4 options are the in-game ones, placed in different
	/// slots.
	/// </summary>
	string RegisterMasterOptionsClick (int clickedId) {
		switch (clickedId) {
			case -2:
				return string.Empty;
			case -1:
				return "O P T I O N S";
			case 1:
				string result = "Volume: " + AppManager.GameOptions.SfxVolumeLevelIncr().ToString();
				PlayBeep1();
				return result;
			case 2:
				PlayBeep1();
				int musicVolumeLevel = AppManager.GameOptions.MusicVolumeLevelIncr();
				if (musicVolumeLevel == 0) { return "Title Music: Off"; }
				return "Title Music: On";
			case 3:
				PlayBeep1();
				return "Sensitivity: " + AppManager.GameOptions.ControlSensitivityIncr().ToString();
			case 4:
				PlayBeep1();
				return "Graphics: " + AppManager.GameOptions.GraphicsLevelIncr().ToString();
			case 5:
				PlayBeep1();
				// Slots 5 and 6 act on campaign progress at once, with no confirmation step, and
				// return a fixed label.
				CampaignProgress.GetProgress().ResetProgress();
				return "Reset Progress";
			case 6:
				PlayBeep1();
				CampaignProgress.GetProgress().UnLockAll();
				return "Unlock All";
		}
		return null;
	}
	
	/// <summary>
	/// Gives a slot's starting label for the active menu type without changing any setting. A menu
	/// type that matches no case returns null.
	/// </summary>
	public string InitialiseClick (int clickedId) {
		switch (optionMenuType)
		{
			case OptionMenuTypes.InGame:
				return InitialiseInGameClick(clickedId);
			case OptionMenuTypes.GameSettings:
				return InitialiseGameSettingsClick(clickedId);
			case OptionMenuTypes.MasterOptions:
				return InitialiseMasterOptionsClick(clickedId);
		}
		
		return null;
	}
	
	
	/// <summary>
	/// These labels must match the text RegisterInGameClick returns for the same ids, so a slot
	/// reads the same before and after a click.
	/// </summary>
	string InitialiseInGameClick (int clickedId) {
		switch (clickedId) {
			case -2:
				return string.Empty;
			case -1:
				return "O P T I O N S";
			case 1:
				return "Mission Briefing";
			case 2:
				return "Graphics: " + AppManager.GameOptions.GraphicsLevel.ToString();
			case 3:
				int musicVolumeLevel = AppManager.GameOptions.MusicVolumeLevel;
				if (musicVolumeLevel == 0) { return "Title Music: Off"; }
				return "Title Music: On";
			case 4:
				return "Volume: " + AppManager.GameOptions.SfxVolumeLevel.ToString();
			case 5:
				return "Sensitivity: " + AppManager.GameOptions.ControlSensitivityLevel.ToString();
			case 6:
				if (AppManager.GameOptions.IsDemoMode) { return "Change Level"; }
				return "Quit Game";
		}
		return null;
	}
	
	/// <summary>
	/// Example: 14 settings give pages 0, 1 and 2. From page 2, optionPage becomes 3 and 3 * 6 = 18
	/// &gt;= 14, so it wraps to 0.
	/// </summary>
	void NextPage()
	{
		PlayBeep2();
		optionPage++;
		
		if (optionPage * OptionsPerPage >= UnityGameManager.MenuGameSettings.NumberOfSettings) {
			optionPage = 0;
		}

		SetupMainMenuGameSettings();
	}
	
	/// <summary>
	/// Example: 14 settings on page 0 go to -1, which wraps to (14 - 1) / 6 = 2, the last page. The
	/// inner check keeps the page at 0 if that division gives a negative result.
	/// </summary>
	void PrevPage()
	{
		PlayBeep2();
		optionPage--;
		
		if (optionPage < 0) {
			optionPage = (UnityGameManager.MenuGameSettings.NumberOfSettings - 1) / OptionsPerPage;
			if (optionPage < 0) {
				optionPage = 0;
			}
		}
	
		SetupMainMenuGameSettings();
	}
	
	/// <summary>
	/// Negative ids (title and paging) get empty text. Others show the description of the setting
	/// on the current page.
	/// </summary>
	string InitialiseGameSettingsClick(int clickedId) {
		if(clickedId >= 0)
		{
			return UnityGameManager.MenuGameSettings.GetSettingById(clickedId + optionPage * OptionsPerPage).GetDesc();
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Must list the same slot order as RegisterMasterOptionsClick, so each starting label names
	/// the action its slot performs.
	/// </summary>
	string InitialiseMasterOptionsClick (int clickedId) {
		switch (clickedId) {
			case -2:
				return string.Empty;
			case -1:
				return "O P T I O N S";
			case 1:
				return "Volume: " + AppManager.GameOptions.SfxVolumeLevel.ToString();
			case 2:
				int musicVolumeLevel = AppManager.GameOptions.MusicVolumeLevel;
				if (musicVolumeLevel == 0) { return "Title Music: Off"; }
				return "Title Music: On";
			case 3:
				return "Sensitivity: " + AppManager.GameOptions.ControlSensitivityLevel.ToString();
			case 4:
				return "Graphics: " + AppManager.GameOptions.GraphicsLevel.ToString();
			case 5:
				return "Reset Progress";
			case 6:
				return "Unlock All";			
		}
		return null;
	}
	
	/// <summary>
	/// Public wrappers that let other scripts build the in-game scoreboard and options screens.
	/// </summary>
	public void SetupInGameScoreboard() { SetupForInGameScoreboard(); }
	public void SetupInGameOptions() { SetupForInGameOptions(); }
}
