/*
 * Drives the in-game HUD and turns mouse, touch and keyboard input into changes to the current
 * game's ship, firing solution and camera. On each frame Update shows the turn briefing, updates
 * seven ClickableIcon widgets, handles debug and keyboard keys, picks a HUD layout from the game
 * state and input mode, and then resolves ship clicks. Pressing an icon raises a short-lived flag,
 * so the same press is not also taken as a double-click zoom-out or a ship selection. Other code
 * registers ship clicks through public methods, and Update empties that list at the end of every
 * frame. Start builds the icons through PositionGui, and Update depends on them.
 */
using CylaTro;
using MammothGui;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityGravityGE;

public class InputControl : MonoBehaviour {

	/// <summary>
	/// Scales vertical aim and move input relative to horizontal. A horizontal step of 1 becomes a
	/// vertical step of 0.5.
	/// </summary>
	private const float VertSensitivityFactor = 0.5f;
	
	public AudioSource SoundSource;
	public AudioClip SoundGuiBleep1;
	public AudioClip SoundGuiBleep2;

	public GUITexture WeaponIcon;
	public GUITexture PowerSlider;
	public GUITexture PowerImage;
	public GUITexture AllDoneIcon;
	public GUITexture MenuIcon;
	public GUITexture ModeSwitch;
	public GUITexture BackButton;
	public GUIText TitleGui;
	
	/// <summary>
	/// Points at either WeaponLabelSmall or WeaponLabelLarge, as chosen by RePositionGui from the
	/// current scale.
	/// </summary>
	private GUIText WeaponLabel;
	public GUIText WeaponLabelSmall;
	public GUIText WeaponLabelLarge;
	public GUIText CenterLabel;
	public GUIText DebugInfoText;
	public GameObject optionManagerObject;

	private OptionManager optionManager;

	public Texture cannonGraphic;
	public Texture missileGraphic;
	public Texture bombGraphic;
	public Texture gunGraphic;
	public Texture hyperspaceGraphic;
	public Texture moveGraphic;

	public Texture AllDoneGraphic;
	public Texture AllDoneGraphicInv;
	public Texture MenuButtonGraphic;
	public Texture MenuButtonGraphicInv;
	public Texture BackButtonGraphic;
	public Texture BackButtonGraphicInv;

	public Texture ModeShootGraphic;
	public Texture ModeShootGraphicInv;
	public Texture ModeMoveGraphic;
	public Texture ModeMoveGraphicInv;

	public Texture ArrowGraphic;
	public Texture ArrowGraphicInv;
	
	public GameCanvas gameCanvas;
	
	public float WeaponIconWidth = 150;
	public float MapIconWidth = 128;
	public float ArrowIconWidth = 64;
	public float BorderWidth = 10;
	public float SliderWidth = 40;
	public float PowerSlideStart = 50;
	public float PowerSlideSize = 240;
	public bool IsMouse = true;
	/// <summary>
	/// Ring of recent input descriptions shown in the UI debug overlay. LogInputEvent caps its
	/// size.
	/// </summary>
	private List<string> InputEventList = new List<string>();
	
	private float f12PressTime;
	private float tabPressTime;
	private float returnPressTime;
	private float lctrlPressTime;
	private float mouseClickTime;
	private float mainTouchTime;
	/// <summary>
	/// True once a single-finger drag has started. It is cleared whenever the touch count is not
	/// exactly one, so the next drag records a fresh start point.
	/// </summary>
	private bool mainTouchDown = false;
	private float mainTouchX;
	private float mainTouchY;
	/// <summary>
	/// Accumulated pointer movement since the last quiet period. DoClickOnShips treats a value of
	/// 0.5 or more as a drag rather than a click on one of the player's own ships.
	/// </summary>
	private float panDragging;
	private float lastPanDraggingTime;
	
	/// <summary>
	/// Built by PositionGui. Each one wraps a GUITexture with its normal and inverted textures and
	/// a click handler.
	/// </summary>
	private ClickableIcon backButtonIconManager;
	private ClickableIcon menuButtonIconManager;
	private ClickableIcon doneButtonIconManager;
	private ClickableIcon modeSwitchIconManager;
	private ClickableIcon weaponIconManager;
	private ClickableIcon powerGraphicIconManager;
	private ClickableIcon powerArrowManager;
	
	public float ChangeAngleSpeed = 50;
	
	/// <summary>
	/// Minimum seconds between repeated actions for debounced keys, and the quiet time before
	/// panDragging resets.
	/// </summary>
	private float deBounceTime = 0.35f;
	/// <summary>
	/// A mouse press counts as a double click only if it comes less than this many seconds after
	/// the previous mouse release.
	/// </summary>
	private float mouseDoubleClickTime = 0.15f;
	/// <summary>
	/// HUD scale from screen height, set by RePositionGui. The range is 0 up to 2.
	/// </summary>
	private float scale = 1.0f;
	/// <summary>
	/// Screen-width factor for touch and mouse aiming, equal to 2000 / Screen.width. Narrow screens
	/// get a larger factor per pixel moved.
	/// </summary>
	private double touchScale = 1.0;
	
	/// <summary>
	/// The briefing label stays up for this many seconds in total. It fades in over the first
	/// centerLabelFadeLength seconds and fades out over the last centerLabelFadeLength seconds.
	/// </summary>
	private float centerLabelShowLength = 5f;
	private float centerLabelFadeLength = 0.6f;
	private float centerLabelTimer;
	private enum TempLabelModes {Showing, Shown, Off};
	private TempLabelModes centerLabelMode = TempLabelModes.Off;
	/// <summary>
	/// Starts at -1 so the briefing is shown on the first frame a game exists. After that it is
	/// shown again whenever TurnCount changes.
	/// </summary>
	private int lastTurnID = -1;
	
	public UnityEngine.Object GameManager;

	/// <summary>
	/// Set by RegisterIconClick and held for ten frames. While it is set, Update skips the
	/// double-click zoom-out and ship selection.
	/// </summary>
	private bool iconClick = false;
	private int iconClickFrameCount=0;
	
	// For precise dragging of the slider.
	private bool isDragging = false;
	private bool isDraggingTouch = false;
	
	/// <summary>
	/// Ship hits registered during the frame. DoClickOnShips reads them and
	/// ClearRegisteredShipClicks empties them at the end of Update.
	/// </summary>
	private List<ShipClick> shipClicks = new List<ShipClick>();
	
	/// <summary>
	/// One registered hit on a ship. Direct hits carry distance 0, near hits carry their distance,
	/// and InputMode is the mode to enter if this hit is chosen.
	/// </summary>
	private class ShipClick {
		public Ship Ship;
		public float Distance;
		public bool IsDirectClick;
		public Game.InputMode InputMode;
		public ShipClick(Ship ship, float distance, bool isDirect, Game.InputMode inputMode) {
			Ship = ship;
			Distance = distance;
			IsDirectClick = isDirect;
			InputMode = inputMode;
		}
	}
	
	/// <summary>
	/// Set in Start so other components can reach this instance.
	/// </summary>
	public static InputControl Instance	=	null;
	
	/// <summary>
	/// PositionGui runs first because it builds the icon managers that Update uses. Instance is
	/// published afterwards.
	/// </summary>
	void Start() {
		PositionGui();
		Instance = this;
		
		// The trailing slash lets the game model append file names directly.
		GameModel.LogFilePath = Application.persistentDataPath + "/";
		
		optionManager = optionManagerObject.GetComponent<OptionManager>();

		
	}
	
	/// <summary>
	/// Both beeps play at the SFX volume from the game options.
	/// </summary>
	void PlayBeep1() {
		SoundSource.PlayOneShot(this.SoundGuiBleep1, AppManager.GameOptions.GetSfxVolAsFloat());
	}

	void PlayBeep2() {
		SoundSource.PlayOneShot(this.SoundGuiBleep2, AppManager.GameOptions.GetSfxVolAsFloat());
	}
	
	/// <summary>
	/// Runs on every frame from Update, so the HUD follows resolution changes. A 720-pixel-high
	/// screen gives a scale of 1.44. Screens 1000 pixels or taller are held at 2.
	/// </summary>
	private void RePositionGui() {
		// A 400-pixel-high screen gives a scale of 0.8. That selects the small label with a font
		// size of (int)(32 * 0.8) = 25.
		if (Screen.height < 1000) {
			scale = (float)Screen.height / 500f;
		} else {
			scale = 2.0f;
		}
		// A 1280-wide screen gives a touchScale of 1.5625.
		touchScale = 2000.0 / Screen.width;
		// When the scale is 0.5 or less, neither branch runs and WeaponLabel keeps the label it
		// already holds.
		if (0.5f < scale && scale < 1f) {
			WeaponLabelLarge.enabled = false;
			WeaponLabel = WeaponLabelSmall;
			WeaponLabel.fontSize = (int)(32 * scale);
		}
		else if (scale >= 1f) {
			WeaponLabelSmall.enabled = false;
			WeaponLabel = WeaponLabelLarge;
		}
		WeaponLabel.enabled = true;
		// Centres the label under the weapon icon at the top right. With a width of 1280, a scale
		// of 1.44, an icon width of 150 and a border of 10, x = 1280 - 108 - 10 = 1162. With a
		// height of 720, y = 720 - 216 - 12.96 = 491.04.
		WeaponLabel.pixelOffset = new Vector2(Screen.width - scale * this.WeaponIconWidth * 0.5f - this.BorderWidth, Screen.height - scale * this.WeaponIconWidth - 0.9f * this.BorderWidth * scale);
	}
	
	private void ShowCenterMessage() {
		centerLabelMode = TempLabelModes.Showing;
		
		// Get approx number of chars that fits on the screen at the current font size. Uggh - these values are dodgy - pretty ugly.
		// The task here, is we want to split the broken message, so it fits on the screen. Using PixelOffset or fixed x and y values
		// in the scene to place the briefing message does not work, because although they position well, the width of our text block
		// is then not controlled by the camera viewport and as a result we cannot use SplitLines to split lines to fit the screen. The
		// text runs off the screen either left or right depending on our observation or Unity's positioning.

		// That means we have to work out a line length that fits the screen at the current font size, and make the briefing message
		// fit in *that* number of chars, and then split the words on spaces up to that number of chars. If we split at exactly the
		// width of the screen, often the last word will not quite fit because of the guessiming we do for the character width compared
		// to real life which includes kerning etc.
		
		    int charWidth = 70;
		    // Screens under 580 pixels wide get 30 characters per line, screens under 840 get 50,
		    // and wider screens get 70.
		    if (Screen.width < 580) charWidth = 30;
		    else if (Screen.width < 840) charWidth = 50;
	
	        // If we are in demo mode we have nothing to display on startup, because feeds are hidden on loading the game.
	        if ( AppManager.GameOptions.IsDemoMode &&  UnityGameManager.FirstLoad ) {
	            CenterLabel.text = string.Empty;
	        }
	        else {
	          CenterLabel.text = CylaTro.MiscHelperMethods.AddLineBreaks( Game.CurrentGame.BriefingMessage(), charWidth);            
	        }    
		
	    // Cleared after the first briefing, so later turns in demo mode show their message.
	    UnityGameManager.FirstLoad = false;
	    CenterLabel.enabled = true;
		centerLabelTimer = Time.time;
		centerLabelMode = TempLabelModes.Showing;
	}
	
	/// <summary>
	/// Runs on every frame. The label fades in over 0.6 s, holds, fades out over the last 0.6 s of
	/// its 5 s, and is then disabled with the mode set to Shown. Between the two fades the colour
	/// is not touched.
	/// </summary>
	private void ProcessCenterMessage() {
		if (centerLabelMode == TempLabelModes.Showing) {
			if (Time.time > centerLabelTimer + centerLabelShowLength) {
				centerLabelMode = TempLabelModes.Shown;
				CenterLabel.enabled = false;
			} else if (Time.time > centerLabelTimer + centerLabelShowLength - centerLabelFadeLength) {
				// Fade-out alpha. At 4.7 s after the label appeared, alpha = 1 - (4.7 - 5 + 0.6) /
				// 0.6 = 0.5.
				float alpha = 1 - (Time.time - centerLabelTimer - centerLabelShowLength + centerLabelFadeLength) / centerLabelFadeLength;
				CenterLabel.material.color = new Color(1,1,1,alpha);
			} else if (Time.time > centerLabelTimer && Time.time < centerLabelTimer + centerLabelFadeLength) {
				// Fade-in alpha. At 0.3 s after the label appeared, alpha = 0.3 / 0.6 = 0.5.
				float alpha = (Time.time - centerLabelTimer) / (centerLabelFadeLength);
				CenterLabel.material.color = new Color(1,1,1, alpha);
			}
		}
	}
	
	/// <summary>
	/// Each call creates new ClickableIcon instances and new click handlers and replaces the
	/// fields. The back, menu, done, mode and weapon icons call the matching Do methods when
	/// clicked.
	/// </summary>
	public void PositionGui() {
		RePositionGui();
		
		// X and Y are offsets from the sticky corner given by the sticky types. For this icon the
		// corner is top-left.
		backButtonIconManager = new ClickableIcon("ZoomIn.BackButton", BackButton, BackButtonGraphic, BackButtonGraphicInv);
		backButtonIconManager.Size = this.MapIconWidth;
		backButtonIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Left;
		backButtonIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Top;
		backButtonIconManager.X = 10;
		backButtonIconManager.Y = 10;
		backButtonIconManager.IconClick += (iconName, mode) => {
			DoZoomOutFromShip();
		};
		
		// The image indices are 0 cannon, 1 gun, 2 missile, 3 bomb, 4 hyperspace and 5 move.
		// SetGuiToDisplayAction and the move layout select these by number.
		powerGraphicIconManager = new ClickableIcon("ZoomIn.PowerGraphic", PowerImage, cannonGraphic, cannonGraphic);
		powerGraphicIconManager.Size = this.MapIconWidth;
		powerGraphicIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Right;
		powerGraphicIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Bottom;
		powerGraphicIconManager.X = 10;
		powerGraphicIconManager.Y = 10;
		powerGraphicIconManager.AspectRatio = 2;
		powerGraphicIconManager.AddTexture(1, gunGraphic, gunGraphic);
		powerGraphicIconManager.AddTexture(2, missileGraphic, missileGraphic);
		powerGraphicIconManager.AddTexture(3, bombGraphic, bombGraphic);
		powerGraphicIconManager.AddTexture(4, hyperspaceGraphic, hyperspaceGraphic);
		powerGraphicIconManager.AddTexture(5, moveGraphic, moveGraphic);
		
		menuButtonIconManager = new ClickableIcon("ZoomOut.MenuButton", MenuIcon, MenuButtonGraphic, MenuButtonGraphicInv);
		menuButtonIconManager.Size = this.MapIconWidth;
		menuButtonIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Left;
		menuButtonIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Top;
		menuButtonIconManager.X = 10;
		menuButtonIconManager.Y = 10;
		menuButtonIconManager.IconClick += (iconName, mode) => {
			DoGoMenu();
		};

		doneButtonIconManager = new ClickableIcon("ZoomOut.AllDone", AllDoneIcon, AllDoneGraphic, AllDoneGraphicInv);
		doneButtonIconManager.Size = this.MapIconWidth;
		doneButtonIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Right;
		doneButtonIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Bottom;
		doneButtonIconManager.X = 10;
		doneButtonIconManager.Y = 10;
		doneButtonIconManager.IconClick += (iconName, mode) => {
			DoAllDone();
		};
		
		powerArrowManager = new ClickableIcon("ZoomIn.Arrow", PowerSlider, ArrowGraphic, ArrowGraphicInv);
		powerArrowManager.Size = this.ArrowIconWidth;
		powerArrowManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Right;
		powerArrowManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Bottom;
		powerArrowManager.X = 100;
		powerArrowManager.Y = 10;
		powerArrowManager.IconClick += (iconName, mode) => {
		};

		modeSwitchIconManager = new ClickableIcon("ZoomIn.ModeSwitch", ModeSwitch, ModeShootGraphic, ModeShootGraphicInv);
		modeSwitchIconManager.AddTexture(1, ModeMoveGraphic, ModeMoveGraphicInv);
		modeSwitchIconManager.Size = this.MapIconWidth;
		modeSwitchIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Left;
		modeSwitchIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Bottom;
		modeSwitchIconManager.X = 10;
		modeSwitchIconManager.Y = 10;
		modeSwitchIconManager.AspectRatio = 2;
		modeSwitchIconManager.IconClick += (iconName, mode) => {
			DoModeSwitch();
		};
		
		// Index i of the weapon icon uses weaponTexture[i] and weaponTextureInv[i]. The inverted
		// array must therefore be at least as long as the normal one. SetGuiToDisplayAction
		// depends on this index order.
		weaponIconManager = new ClickableIcon("ZoomIn.Weapon", WeaponIcon, gameCanvas.weaponTexture[0], gameCanvas.weaponTextureInv[0]);
		for (int i=1; i < gameCanvas.weaponTexture.Length; i++) {
			weaponIconManager.AddTexture(i, gameCanvas.weaponTexture[i], gameCanvas.weaponTextureInv[i]);
		}
		weaponIconManager.Size = this.WeaponIconWidth;
		weaponIconManager.HorizStickyType = ClickableIcon.HorizStickyTypes.Right;
		weaponIconManager.VerticalStickyType = ClickableIcon.VerticalStickyTypes.Top;
		weaponIconManager.X = 10;
		weaponIconManager.Y = 10;
		weaponIconManager.IconClick += (iconName, mode) => {
			DoCycleWeapon();
		};
	}
	
	/// <summary>
	/// The zoomed-out map layout shows only the menu and all-done buttons.
	/// </summary>
	public void ZoomOutGui() {
		this.WeaponLabel.enabled=false;
		powerArrowManager.DeActivate();
		TitleGui.enabled=false;
		modeSwitchIconManager.DeActivate();
		weaponIconManager.DeActivate();
		
		menuButtonIconManager.Activate();
		backButtonIconManager.DeActivate();
		doneButtonIconManager.Activate();
		powerGraphicIconManager.DeActivate();
	}
	
	/// <summary>
	/// Hides every control while the AI takes its turn and shows a white title in their place.
	/// </summary>
	public void SetIconsForThinking() {
		this.WeaponLabel.enabled = false;
		powerArrowManager.DeActivate();
		TitleGui.enabled=true;
		TitleGui.text = "AI thinking...";
		TitleGui.material.color = Color.white;
		modeSwitchIconManager.DeActivate();
		weaponIconManager.DeActivate();

		backButtonIconManager.DeActivate();
		menuButtonIconManager.DeActivate();
		doneButtonIconManager.DeActivate();
		powerGraphicIconManager.DeActivate();
	}
	
	/// <summary>
	/// Used for states with no player input: no game, simulating, upkeep and finished.
	/// </summary>
	public	void	HideAllGui() {
		this.WeaponLabel.enabled = false;
		powerArrowManager.DeActivate();		
		TitleGui.enabled = false;
		modeSwitchIconManager.DeActivate();
		weaponIconManager.DeActivate();

		backButtonIconManager.DeActivate();
		menuButtonIconManager.DeActivate();
		doneButtonIconManager.DeActivate();
		powerGraphicIconManager.DeActivate();
	}
	
	/// <summary>
	/// The mode switch is offered only when the current ship can move. Weapon and power controls
	/// are set separately by DoInputAndLayoutForZoomedIn.
	/// </summary>
	public void SetIconsForZoomIn() {
		TitleGui.enabled = false;
		backButtonIconManager.Activate();
		menuButtonIconManager.DeActivate();
		doneButtonIconManager.DeActivate();
		if (Game.CurrentGame.CurrentShip.CanMove) {
			modeSwitchIconManager.Activate();
		} else {
			modeSwitchIconManager.DeActivate();
		}
	}
	
	/// <summary>
	/// Holds iconClick for ten frames of countdown in Update. A press on an icon is then not also
	/// read as a double click or a ship click on the frames that follow.
	/// </summary>
	public void RegisterIconClick() {
		iconClick = true;
		iconClickFrameCount = 10;
	}
	
	/// <summary>
	/// The order matters. Icon updates run before the state dispatch and the click checks, so an
	/// icon press registered this frame can suppress ship selection at the end of the frame.
	/// </summary>
	private	void	Update() {
		
		#region Process GUI
		
		// A new turn count shows the briefing again.
		if (Game.CurrentGame != null && Game.CurrentGame.TurnCount != this.lastTurnID) {
			ShowCenterMessage();
			this.lastTurnID = Game.CurrentGame.TurnCount;
		}
		ProcessCenterMessage();


		#endregion
				
		#region Clickables
		backButtonIconManager.Update();
		menuButtonIconManager.Update();
		doneButtonIconManager.Update();
		modeSwitchIconManager.Update();
		weaponIconManager.Update();
		powerGraphicIconManager.Update();
		powerArrowManager.Update();
		
		#endregion
		
		#region Click buffer code
		// The countdown runs once per frame. After ten decrements the next frame clears iconClick.
		RePositionGui();
		if (iconClickFrameCount <= 0) {
			iconClick = false;
		} else {
			iconClickFrameCount--;
		}
		
		#endregion
		
		#region Debug code
		
		if (Game.CurrentGame != null) {
			UpdateForDebug();
		}
		
		#endregion
		
		#region Keyboard control code
		
		DoKeyboardInput();
		
		#endregion
		
		// panDragging resets only after 0.35 s with no fresh mouse press, no touches and no recent
		// drag. A click soon after a drag is therefore still treated as a drag.
		if (!Input.GetMouseButtonDown(0) && Input.touchCount==0 && Time.time - lastPanDraggingTime > deBounceTime) {
			panDragging = 0;
		}
		
		// Picks one layout per frame from the game state. After that it checks the input mode,
		// ZoomOut first, and then whether a current ship exists.
		if (Game.CurrentGame == null ) {
			HideAllGui();
		} else if (Game.CurrentGame.CurrentState == GameModel.GameState.Thinking) {
			SetIconsForThinking();
		} else if (Game.CurrentGame.CurrentState == GameModel.GameState.Simulating) {
			HideAllGui();
		} else if (Game.CurrentGame.CurrentState == GameModel.GameState.Upkeep) {
			HideAllGui();
		} else if ( Game.CurrentGame.CurrentState == GameModel.GameState.FinishedGame 
         || ( Game.CurrentGame.CurrentState == GameModel.GameState.FinishedSubGame && Game.CurrentGame.IsLastGame() ) 	) {
			
			HideAllGui();
			// On the final game screen, a click or single touch returns to the demo selection in
			// demo mode, unless it is already showing. Outside demo mode it loads StartScene.
			if (Input.GetMouseButtonDown(0) || Input.touchCount == 1) {
				RegisterIconClick();
				
			   //If we are in a demo - give the user the option of exiting the demo.
				 if ( AppManager.GameOptions.IsDemoMode ) {
				     if ( this.optionManager.InGameMode != OptionManager.InGameModes.DemoSelection && this.optionManager.InGameMode != OptionManager.InGameModes.DemoAbout ) {				      
						this.optionManager.SetupDemo();
				     }
				} else {
					Application.LoadLevel("StartScene");
				}
			}
		} else if ( Game.CurrentGame.CurrentState == GameModel.GameState.FinishedSubGame ) {
			HideAllGui();
			// Between sub-games, a click or touch starts the next sub-game and pulls the camera
			// back out.
			if (Input.GetMouseButtonDown(0) || Input.touchCount == 1) {
				RegisterIconClick();
				Game.CurrentGame.NextSubGame();
				UnityEngine.Camera.main.GetComponent<ZoomTo>().ZoomOutFast();
			}
		} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.ZoomOut) {
			ZoomOutGui();
		} else if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
			
			DoInputAndLayoutForZoomedIn();
		}

		else {
			HideAllGui();
		}
		
		// Records each release, so a press that follows within mouseDoubleClickTime is a double
		// click. For example, with a release at 10.00, a press at 10.10 zooms out and a press at
		// 10.20 does not.
		if (Input.GetMouseButtonUp(0)) {
			mouseClickTime = Time.time;
		}
		else if (Input.GetMouseButtonDown(0) && !this.iconClick && Time.time - mouseClickTime < mouseDoubleClickTime && this.optionManager.InGameMode != OptionManager.InGameModes.DemoSelection && this.optionManager.InGameMode != OptionManager.InGameModes.DemoAbout ) {
			DoZoomOutFromShip();
		}
		
		// Ship clicks count only while the player is inputting and no icon was pressed in the last
		// ten frames.
		if (Game.CurrentGame != null && Game.CurrentGame.CurrentState == GameModel.GameState.Inputing && ! this.iconClick) {
			DoClickOnShips();
		}
		// The list is emptied every frame, so a registered click affects only the next Update.
		ClearRegisteredShipClicks();
	}
	
	/// <summary>
	/// Plays a beep, blocks click-through, pulls the camera out and drops the selected ship.
	/// </summary>
	void DoZoomOutFromShip() {
		this.PlayBeep1();
		this.RegisterIconClick();
		Camera.main.GetComponent<ZoomTo>().ZoomOut();
		Game.CurrentGame.ClearSelectedShip();
		Game.CurrentGame.CurrentInputMode = Game.InputMode.ZoomOut;
	}
	
	/// <summary>
	/// Moves the camera to the options view and sets the input mode to None, so no zoomed-in or
	/// zoomed-out layout is chosen afterwards.
	/// </summary>
	void DoGoMenu() {
		this.PlayBeep1();
		this.RegisterIconClick();
		Camera.main.GetComponent<ZoomTo>().ZoomToOptions();
		Game.CurrentGame.ClearSelectedShip();
		Game.CurrentGame.CurrentInputMode = Game.InputMode.None;
	}
	
	/// <summary>
	/// Ends the turn first, then zooms out only if the game is not already zoomed out.
	/// </summary>
	void DoAllDone() {
		this.PlayBeep1();
		this.RegisterIconClick();
		Game.CurrentGame.EndTurn();
		if (Game.CurrentGame.CurrentInputMode != Game.InputMode.ZoomOut) {
			Camera.main.GetComponent<ZoomTo>().ZoomOut();
			Game.CurrentGame.ClearSelectedShip();
			Game.CurrentGame.CurrentInputMode = Game.InputMode.ZoomOut;
		}
	}
	
	void DoModeSwitch() {
		this.PlayBeep1();
		this.RegisterIconClick();
		SwitchMode();
	}
	
	void DoCycleWeapon() {
		this.PlayBeep1();
		this.RegisterIconClick();
		Game.CurrentGame.CurrentPlayer.CycleChosenAction();
	}
	
	/// <summary>
	/// Handles the zoomed-in view. It places the arrow and the icons, then applies input to the
	/// current ship's firing solution in Aim or Move mode. Any other mode hides the GUI.
	/// </summary>
	void DoInputAndLayoutForZoomedIn() {
		// Set position of slider arrow.
		if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
			this.powerArrowManager.X = this.powerGraphicIconManager.Width + (this.BorderWidth * 2);
			// Power 0 to 100 maps to a band from 31% to 97% of the power graphic's height, with
			// the arrow centred on it. With Y 10, height 128, power 50 and an arrow 64 high, Y =
			// 10 + 39.68 + 42.24 - 32 = 59.92.
			this.powerArrowManager.Y = this.powerGraphicIconManager.Y + (this.powerGraphicIconManager.Height * 0.31f) + (this.powerGraphicIconManager.Height * 0.66f) * (float)(Game.CurrentGame.CurrentShip.CurrentFiringSolution.Power) * 0.01f - 0.5f * this.powerArrowManager.Height;
		} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
			this.powerArrowManager.X = this.powerGraphicIconManager.Width + (this.BorderWidth * 2);
			this.powerArrowManager.Y = this.powerGraphicIconManager.Y + (this.powerGraphicIconManager.Height * 0.31f) + (this.powerGraphicIconManager.Height * 0.66f) * (float)(Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance) * 0.01f - 0.5f * this.powerArrowManager.Height;
		}
		
		
		SetIconsForZoomIn();
		SetGuiTitleString();
		if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) { 
			this.weaponIconManager.Activate();
			this.WeaponLabel.enabled=true;
			powerArrowManager.Activate();
			this.powerGraphicIconManager.Activate();

			DetectDraggingPowerSlider();
			SetGuiToDisplayAction();
			if (isDragging) {
				LogInputEvent("Mouse dragging slider");
				// The user is dragging the slider. Adjust the power accordingly.
				float yCoord = (Input.mousePosition.y - this.powerGraphicIconManager.Y - (this.powerGraphicIconManager.Height * 0.31f));
				// Inverse of the arrow mapping. With a mouse y of 92, (92 - 10 - 39.68) / 84.48 *
				// 100 ≈ 50. No clamping is done here.
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.Power = 100 * yCoord / (this.powerGraphicIconManager.Height * 0.66f);
			} else if (isDraggingTouch) {
				LogInputEvent("Touch dragging slider");
				float yCoord = (Input.touches[0].position.y - this.powerGraphicIconManager.Y - (this.powerGraphicIconManager.Height * 0.31f));
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.Power = 100 * yCoord / (this.powerGraphicIconManager.Height * 0.66f);
			} else {
				// The first Moved frame of a single touch only records the start point. Aiming
				// begins on the next Moved frame.
				if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && ! mainTouchDown) {
					LogInputEvent("Touch first Aim");
					mainTouchTime = Time.time;
					mainTouchDown = true;
					mainTouchX = Input.GetTouch(0).position.x;
					mainTouchY = Input.GetTouch(0).position.y;
				} else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && mainTouchDown) {
					LogInputEvent("Touch Aim");
					mainTouchTime = Time.time;
					float touchDeltaX = Input.GetTouch(0).deltaPosition.x;
					float touchDeltaY = Input.GetTouch(0).deltaPosition.y;
					// Uses the touch's own frame delta. With a sensitivity level of 1, a
					// touchScale of 1.5625 and a 10-pixel move, Angle drops by 0.78 and AimUpAngle
					// by 0.39 for the same vertical move.
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.Angle -= 0.05f * AppManager.GameOptions.ControlSensitivityLevel * touchScale * touchDeltaX;
					// Vertical aim is half as sensitive as horizontal because of
					// VertSensitivityFactor.
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.AimUpAngle -= 0.05f * AppManager.GameOptions.ControlSensitivityLevel *  touchScale * VertSensitivityFactor * touchDeltaY;

					mainTouchX = Input.GetTouch(0).position.x;
					mainTouchY = Input.GetTouch(0).position.y;
					panDragging += Mathf.Abs(touchDeltaX) + Mathf.Abs(touchDeltaY);
					lastPanDraggingTime = Time.time;
				} else if (Input.touchCount == 0) { 
					if (Input.GetMouseButton(0)) {
						LogInputEvent("Mouse Aim");
						float deltaX = Input.GetAxis("Mouse X");;
						// Mouse aim uses the mouse axes without the 0.05 touch factor.
						Game.CurrentGame.CurrentShip.CurrentFiringSolution.Angle -= AppManager.GameOptions.ControlSensitivityLevel * touchScale * deltaX;
						float deltaY = Input.GetAxis("Mouse Y");;
						Game.CurrentGame.CurrentShip.CurrentFiringSolution.AimUpAngle -= AppManager.GameOptions.ControlSensitivityLevel * VertSensitivityFactor * touchScale * deltaY;
						panDragging += Mathf.Abs(deltaX) + Mathf.Abs(deltaY);
						lastPanDraggingTime = Time.time;
					}
				}
			}
		} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
			
			// The weapon icon is hidden, and the power graphic shows its move image at index 5 as
			// the distance slider.
			this.weaponIconManager.DeActivate();
			this.weaponIconManager.ChangeImage(5);
			this.WeaponLabel.enabled=true;
			this.WeaponLabel.text = "Move Ship";
			this.powerArrowManager.Activate();
			this.powerGraphicIconManager.Activate();
			this.powerGraphicIconManager.ChangeImage(5);

			DetectDraggingPowerSlider();
			// Clears mainTouchDown before the touch checks below.
			if (Input.touchCount != 1) {
				mainTouchDown = false;
			}
			if (isDragging) {
				LogInputEvent("Mouse move drag slider");
				// The user is dragging the slider. Adjust the move distance accordingly.
				float yCoord = (Input.mousePosition.y - this.powerGraphicIconManager.Y - (this.powerGraphicIconManager.Height * 0.31f));
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance = 100 * yCoord / (this.powerGraphicIconManager.Height * 0.66f);
			} else if (isDraggingTouch) {
				LogInputEvent("Touch move drag slider");
				float yCoord = (Input.touches[0].position.y - this.powerGraphicIconManager.Y - (this.powerGraphicIconManager.Height * 0.31f));
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance = 100 * yCoord / (this.powerGraphicIconManager.Height * 0.66f);
			} else {
				if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && ! mainTouchDown) {
					LogInputEvent("Touch first move");
					mainTouchTime = Time.time;
					mainTouchDown = true;
					mainTouchX = Input.GetTouch(0).position.x;
					mainTouchY = Input.GetTouch(0).position.y;
				} else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved && mainTouchDown) {
					LogInputEvent("Touch move");
					mainTouchTime = Time.time;
					// Unlike aiming, movement uses the change from the stored previous position,
					// which is updated below.
					float deltaX = Input.GetTouch(0).position.x - mainTouchX;
					float deltaY = Input.GetTouch(0).position.y - mainTouchY;
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveAngle -= 0.05f * AppManager.GameOptions.ControlSensitivityLevel * touchScale * deltaX;
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveUpAngle -= 0.05f * AppManager.GameOptions.ControlSensitivityLevel * touchScale * VertSensitivityFactor * deltaY;
					mainTouchX = Input.GetTouch(0).position.x;
					mainTouchY = Input.GetTouch(0).position.y;
					panDragging += Mathf.Abs(deltaX) + Mathf.Abs(deltaY);
					lastPanDraggingTime = Time.time;
				} else if (Input.touchCount == 0) { 
					if (Input.GetMouseButton(0)) {
						LogInputEvent("Mouse move");
						float deltaX = Input.GetAxis("Mouse X");
						Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveAngle -= AppManager.GameOptions.ControlSensitivityLevel * touchScale * deltaX;
						float deltaY = Input.GetAxis("Mouse Y");
						Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveUpAngle -= AppManager.GameOptions.ControlSensitivityLevel * touchScale * VertSensitivityFactor * deltaY;
						panDragging += Mathf.Abs(deltaX) + Mathf.Abs(deltaY);
						lastPanDraggingTime = Time.time;
					}
				}
			}
		} else {
			HideAllGui();
		}
	}
	
	/// <summary>
	/// Starts a mouse drag only when the press begins on the slider. A single touch that is on the
	/// slider in any frame also starts a touch drag. Both drags end when the button or all fingers
	/// are released.
	/// </summary>
	void DetectDraggingPowerSlider() {
		if (Input.GetMouseButtonDown(0) && this.PowerSlider.HitTest(Input.mousePosition)) {
			this.RegisterIconClick();
			isDragging = true;
		}

		if (Input.touchCount == 1 && this.PowerSlider.HitTest(Input.touches[0].position)) {
			this.RegisterIconClick();
			isDraggingTouch = true;
		}
		
		// Releasing the button ends a mouse drag, even when the pointer is no longer over the
		// slider.
		if (!Input.GetMouseButton(0)) {
			isDragging = false;
		}
		if (Input.touchCount == 0) {
			isDraggingTouch = false;
		}
		if (Input.touchCount != 1) {
			mainTouchDown = false;
		}
	}
	
	/// <summary>
	/// Chooses at most one registered click. Direct hits on a ship owned by the current player end
	/// the scan. Near hits are otherwise chosen by the smallest distance.
	/// </summary>
	void DoClickOnShips() {
		// If the user clicked on any of their ships, select them.
		// Prioritise ships directly clicked rather than near clicked.
		
		if (shipClicks.Count > 0) {
			ShipClick shipClick = null;
			foreach (ShipClick candidateShipClick in shipClicks) {
				// A direct hit on another player's ship matches neither branch and is ignored.
				if (candidateShipClick.IsDirectClick) {
					if (Game.CurrentGame.CurrentPlayer != null && candidateShipClick.Ship != null && candidateShipClick.Ship.OwningPlayer == Game.CurrentGame.CurrentPlayer) {
						// An own-ship direct hit is taken only when the pointer was not dragged,
						// and only from the zoomed-out map or on the ship already selected. It
						// still stops the scan otherwise, so a near hit chosen earlier in the list
						// remains.
						if (panDragging < 0.5) {
							if (Game.CurrentGame.CurrentInputMode == Game.InputMode.ZoomOut || Game.CurrentGame.CurrentShip == candidateShipClick.Ship) {
								shipClick = candidateShipClick;
							}
						}
						break;
					}
				} else {
					if (shipClick == null) {
						shipClick = candidateShipClick;
					} else {
						if (candidateShipClick.Distance < shipClick.Distance) {
							shipClick = candidateShipClick;
						}
					}
				}
			}
			// Selecting a ship moves the game to it and enters the click's mode. The camera is set
			// for movement only if ships move in this game. Otherwise it is set for aiming, and
			// the mode icon image matches.
			if (shipClick != null) {
				this.PlayBeep1();
				Game.CurrentGame.MoveToShip(shipClick.Ship);
				Game.CurrentGame.CurrentInputMode = shipClick.InputMode;
				if (shipClick.InputMode == Game.InputMode.Move && Game.CurrentGame.GameSettings.DoShipsMove) {
					Camera.mainCamera.GetComponent<ZoomTo>().SetMove(shipClick.Ship.displayGraphic);
					modeSwitchIconManager.ChangeImage(1);
				} else {
					Camera.mainCamera.GetComponent<ZoomTo>().SetAim(shipClick.Ship.displayGraphic);
					modeSwitchIconManager.ChangeImage(0);
				}
			}
		}
	}
	
	void CheckSliderMove() {
	}
	
	/// <summary>
	/// Only sets the mode. The camera and the selected ship are left unchanged.
	/// </summary>
	public void EnterZoomOutMode() {
		Game.CurrentGame.CurrentInputMode = Game.InputMode.ZoomOut;
	}
	
	/// <summary>
	/// Toggles only between Aim and Move. Other modes are left as they are. Image 1 is the move
	/// graphic and image 0 is the shoot graphic.
	/// </summary>
	void SwitchMode() {
		if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
			Game.CurrentGame.CurrentInputMode = Game.InputMode.Move;
			// On the first switch to Move, a zero move distance is given a default of 50. MoveSet
			// then keeps a later chosen zero from being reset.
			if (!Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveSet && Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance == 0) {
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance=50;
				Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveSet = true;
			}
			this.modeSwitchIconManager.ChangeImage(1);
		} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
			Game.CurrentGame.CurrentInputMode = Game.InputMode.Aim;
			this.modeSwitchIconManager.ChangeImage(0);
		}
	}
	
	public void ClearRegisteredShipClicks() {
		shipClicks.Clear();
	}
	
	/// <summary>
	/// Direct hits are stored with distance 0. Their priority comes from IsDirectClick, not from
	/// the distance.
	/// </summary>
	public void DirectClickOnShipNoted(Ship ship, Game.InputMode inputMode) {
		shipClicks.Add(new ShipClick(ship, 0, true, inputMode));
	}
	
	public void NearClickOnShipNoted(float distance, Ship ship, Game.InputMode inputMode) {
		shipClicks.Add(new ShipClick(ship, distance, false, inputMode));
	}
	
	/// <summary>
	/// Shows "player - ship" in a colour keyed to the current player's Id: 0 red, 1 blue, 2 green,
	/// 3 yellow and any other Id white.
	/// </summary>
	private void SetGuiTitleString() {
		string title = Game.CurrentGame.CurrentShip.OwningPlayer.DisplayName + " - " + Game.CurrentGame.CurrentShip.DisplayName;
		TitleGui.text = title;
		if (Game.CurrentGame.CurrentPlayer.Id == 0) {
			TitleGui.material.color = Color.red;
		} else if (Game.CurrentGame.CurrentPlayer.Id == 1) {
			TitleGui.material.color = Color.blue;
		} else if (Game.CurrentGame.CurrentPlayer.Id == 2) {
			TitleGui.material.color = Color.green;
		} else if (Game.CurrentGame.CurrentPlayer.Id == 3) {
			TitleGui.material.color = Color.yellow;
		} else  {
			TitleGui.material.color = Color.white;
		} 
	}

	/// <summary>
	/// Runs after DoInputAndLayoutForZoomedIn has activated the power controls. The cases that
	/// deactivate them therefore override that activation in the same frame.
	/// </summary>
	private void SetGuiToDisplayAction() {
		// Passes true to ChosenActionDesc below a scale of 0.55, that is, on screens under 275
		// pixels high.
		if (scale < 0.55) {
			WeaponLabel.text = Game.CurrentGame.CurrentShip.CurrentFiringSolution.ChosenActionDesc(true);
		} else {
			WeaponLabel.text = Game.CurrentGame.CurrentShip.CurrentFiringSolution.ChosenActionDesc(false);
		}
		// The first index chooses the power graphic image set up in PositionGui. The second is the
		// position in gameCanvas.weaponTexture.
		switch(Game.CurrentGame.CurrentShip.CurrentFiringSolution.ChosenAction) {
		case TurnData.Actions.Cannon:
			powerGraphicIconManager.ChangeImage(0);
			weaponIconManager.ChangeImage(0);
			break;
		case TurnData.Actions.Tripple_Cannon:
			powerGraphicIconManager.ChangeImage(0);
			weaponIconManager.ChangeImage(1);
			break;
		case TurnData.Actions.Antimatter_Cannon:
			powerGraphicIconManager.ChangeImage(0);
			weaponIconManager.ChangeImage(2);
			break;
		// Hyperspace, Shield and Heal_Team hide both the power graphic and the arrow.
		case TurnData.Actions.Hyperspace:
			powerGraphicIconManager.ChangeImage(4);
			weaponIconManager.ChangeImage(3);
			powerGraphicIconManager.DeActivate();
			powerArrowManager.DeActivate();
			break;
		case TurnData.Actions.Teleport:
			powerGraphicIconManager.ChangeImage(4);
			weaponIconManager.ChangeImage(4);
			break;
		case TurnData.Actions.Plasma_Grenade:
			powerGraphicIconManager.ChangeImage(3);
			weaponIconManager.ChangeImage(5);
			break;
		case TurnData.Actions.Frag_Grenade:
			powerGraphicIconManager.ChangeImage(3);
			weaponIconManager.ChangeImage(6);
			break;
		case TurnData.Actions.Fusion_Bomb:
			powerGraphicIconManager.ChangeImage(3);
			weaponIconManager.ChangeImage(7);
			break;
		case TurnData.Actions.Shield:
			powerGraphicIconManager.DeActivate();
			powerArrowManager.DeActivate();
			weaponIconManager.ChangeImage(8);
			break;
		case TurnData.Actions.Antique_Revolver:
			powerGraphicIconManager.ChangeImage(1);
			weaponIconManager.ChangeImage(9);
			break;
		case TurnData.Actions.Blunderbus:
			powerGraphicIconManager.ChangeImage(1);
			weaponIconManager.ChangeImage(10);
			break;
		case TurnData.Actions.Minigun:
			powerGraphicIconManager.ChangeImage(1);
			weaponIconManager.ChangeImage(11);
			break;
		// This case hides the graphic and disables the PowerSlider texture directly, without going
		// through its icon manager.
		case TurnData.Actions.Gravity_Rifle:
			powerGraphicIconManager.DeActivate();
			this.PowerSlider.enabled = false;
			weaponIconManager.ChangeImage(12);
			break;
		case TurnData.Actions.Missile:
			powerGraphicIconManager.ChangeImage(2);
			weaponIconManager.ChangeImage(13);
			break;
		// Missile and Slow_Missile share weapon image 13.
		case TurnData.Actions.Slow_Missile:
			powerGraphicIconManager.ChangeImage(2);
			weaponIconManager.ChangeImage(13);
			break;
		case TurnData.Actions.Rocketpod:
			powerGraphicIconManager.ChangeImage(2);
			weaponIconManager.ChangeImage(14);
			break;
		case TurnData.Actions.IPBM:
			powerGraphicIconManager.ChangeImage(2);
			weaponIconManager.ChangeImage(15);
			break;
		case TurnData.Actions.Heal_Team:
			powerGraphicIconManager.DeActivate();
			powerArrowManager.DeActivate();
			weaponIconManager.ChangeImage(16);
			break;
			
		// Any action without a case here raises an exception. A new action needs a case added.
		default:
			throw new UnityException("InputControl.cs SetGuiToDisplayAction() Unknown Action:" + Game.CurrentGame.CurrentShip.CurrentFiringSolution.ChosenAction.ToString());
		}
	}
	
	private void DoKeyboardInput() {
		// Keys are checked with GetKey, so Escape and the menu keys act on every frame they are
		// held; Return, Tab and left Control are debounced, and Return, like the all-done icon,
		// ends the turn only while the player is inputting.
		if (Input.GetKey(KeyCode.Return)) {
			// Only one key branch acts per frame, in this order: Return first, Z and X last.
			if (Time.time - returnPressTime > deBounceTime && Game.CurrentGame.CurrentState == GameModel.GameState.Inputing) {
				DoAllDone();
				returnPressTime = Time.time;
			}
		} else if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Delete)) {
			DoZoomOutFromShip();
		} else if (Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Backspace)) {
			DoGoMenu();
		} else if (Input.GetKey(KeyCode.Tab)) {
			// Next ship.
			if (Time.time - tabPressTime > deBounceTime) {
				// Tab steps to the next ship, enters Aim mode and points the camera at that ship's
				// graphic.
				Game.CurrentGame.MoveToNextShip();
				Game.CurrentGame.CurrentInputMode = Game.InputMode.Aim;
				Camera.mainCamera.GetComponent<ZoomTo>().Goto(((Ship)Game.CurrentGame.CurrentShip).displayGraphic);
				tabPressTime = Time.time;
			}
		} else if (Input.GetKey(KeyCode.LeftControl)) {
			if (Time.time - lctrlPressTime > deBounceTime) {
				SwitchMode();
				lctrlPressTime = Time.time;
			}
			
		} else if (Input.GetKey(KeyCode.LeftArrow)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					// Arrow keys change the angle by ChangeAngleSpeed per second. At 50 and 60
					// frames per second that is about 0.83 per frame.
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.Angle -= (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveAngle -= (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		} else if (Input.GetKey(KeyCode.RightArrow)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.Angle += (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveAngle += (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		} else if (Input.GetKey(KeyCode.UpArrow)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.AimUpAngle -= (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveUpAngle -= (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		} else if (Input.GetKey(KeyCode.DownArrow)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.AimUpAngle += (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveUpAngle += (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		} else if (Input.GetKey(KeyCode.Z)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					// Z and X change power or move distance at the same rate. Holding X for 2 s at
					// a speed of 50 adds 100.
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.Power-= (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance-= (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		} else if (Input.GetKey(KeyCode.X)) {
			if (Game.CurrentGame != null && Game.CurrentGame.CurrentShip != null) {
				if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.Power += (Time.deltaTime * this.ChangeAngleSpeed);
				} else if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Move) {
					Game.CurrentGame.CurrentShip.CurrentFiringSolution.MoveDistance += (Time.deltaTime * this.ChangeAngleSpeed);
				}
			}
		}
	}
	
	/// <summary>
	/// Called each frame while a game exists. It handles the debug hotkeys and then refreshes the
	/// overlay for the current debug mode.
	/// </summary>
	private void UpdateForDebug() {
		// F10 and F12 share one debounce timestamp, so pressing one blocks the other for 0.35 s.
		if (Input.GetKey(KeyCode.F10) && Time.time - f12PressTime > deBounceTime) {
			f12PressTime = Time.time;
			Game.CurrentGame.DumpOneLog();
		}
					 
		// F12 steps to the next debug mode. Turning debug off blanks the overlay once, because the
		// branches below leave it untouched in Off mode.
		if (Input.GetKey(KeyCode.F12) && Time.time - f12PressTime > deBounceTime) {
			f12PressTime = Time.time;
			Game.CurrentGame.NextDebugMode();
			
			// Clear the screen.
	        if ( Game.CurrentGame.DebugMode == GameModel.DebugModes.Off ) {
	            this.DebugInfoText.text = string.Empty;
	        }
		}
		
		// UI mode adds the touch state, the mouse state and the latest input events to the game's
		// debug text.
		if (Game.CurrentGame.DebugMode == GameModel.DebugModes.UI) {
			StringBuilder sb = new StringBuilder();
			sb.Append("mainTouchX:").AppendLine(mainTouchX.ToString());
			sb.Append("mainTouchY:").AppendLine(mainTouchY.ToString());
			sb.Append("deBounceTime:").AppendLine(deBounceTime.ToString());
			sb.Append("isDragging:").AppendLine(isDragging.ToString());
			sb.Append("isDraggingTouch:").AppendLine(isDraggingTouch.ToString());
			sb.Append("IsMouse:").AppendLine(IsMouse.ToString());
			sb.Append("Input.touchCount:").AppendLine(Input.touchCount.ToString());
			if (Input.touchCount >= 1) {
				sb.Append("Input 0 touchPhase:").AppendLine(Input.GetTouch(0).phase.ToString());
			} else {
				sb.Append("Input 0 touchPhase:");
			}
			if (Input.touchCount >= 2) {
				sb.Append("Input 1 touchPhase:").AppendLine(Input.GetTouch(1).phase.ToString());
			} else {
				sb.Append("Input 1 touchPhase:");
			}
			sb.Append("Input.GetMouseButton(0):").AppendLine(Input.GetMouseButton(0).ToString());
			sb.Append("Input.GetMouseButton(1):").AppendLine(Input.GetMouseButton(1).ToString());
			sb.Append("Input.GetMouseButton(2):").AppendLine(Input.GetMouseButton(2).ToString());
			
			int maxIndex = InputEventList.Count - 1;
			int take = 30;
			// Shows up to 31 entries. With 100 events, startIndex = max(99 - 30, 0) = 69, so
			// indices 69 to 99 are listed.
			int startIndex = System.Math.Max(maxIndex - take, 0);
			for (int i = startIndex; i <= maxIndex; i++) {
				sb.Append("GUI:").Append(i.ToString()).Append(":").AppendLine(InputEventList[i]);
			}
			this.DebugInfoText.text = Game.CurrentGame.GetDebugInfo() + "\r\nTime" + Time.time + "\r\n" + sb.ToString() ;
		} else if (Game.CurrentGame.DebugMode == GameModel.DebugModes.Log) {
			// Log mode writes the log on every frame it stays selected.
			Game.CurrentGame.WriteLog();
		} else if (Game.CurrentGame.DebugMode != GameModel.DebugModes.Off ) {
			this.DebugInfoText.text = Game.CurrentGame.GetDebugInfo() + "\r\nTime" + Time.time;
		}
	}
	
	/// <summary>
	/// Each entry is stamped with the game time in seconds.
	/// </summary>
	public void LogInputEvent(string eventDetails) {
		// The list grows to 4001 entries. The next call empties it before adding, so it restarts
		// at one entry.
		if (InputEventList.Count > 4000) {
			InputEventList.Clear();
		}
		InputEventList.Add(Time.time.ToString() + ": " + eventDetails);
	}
}
