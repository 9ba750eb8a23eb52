using System;
using CylaTro;
using UnityEngine;

// Make sure that you use the class name to match the file name. thanks...

namespace UnityGravityGE
{
	/// <summary>
	/// Visual game model; the static CurrentGame holds the one game in progress.
	/// </summary>
	public class Game: GameModel
	{
		/// <summary>
		/// The game object is a singleton.  This will ensure its so.
		/// </summary>
		private static Game game = null;
		public static Game CurrentGame
		{
			get { return Game.game; }
			set { Game.game = value; }
		}

        /// <summary>
        /// Represents an input mode
        /// </summary>
        public enum InputMode { Aim, Move, ZoomOut, None }    // External Input  

        public Game.InputMode currentInputMode = Game.InputMode.None;
        public Game.InputMode CurrentInputMode
        {
            get { return this.currentInputMode; }
            set { this.currentInputMode = value; }
        }
        /// <summary>
        /// Toggles between Aim and Move; ZoomOut and None map to themselves.
        /// </summary>
        public Game.InputMode NextInputMode
        {
            get
            {
                if (this.currentInputMode == Game.InputMode.Aim) return Game.InputMode.Move;
                if (this.currentInputMode == Game.InputMode.Move) return Game.InputMode.Aim;
                return this.currentInputMode;
            }
        }

        protected override void StartInputModeForPlayer(Player thePlayer)
        {
            base.StartInputModeForPlayer(thePlayer);
            // The animation is started later in DisplayInformation, once the game is in the
            // Inputing state and has a current player.
            this.kickoffStartPlayerAnimation = true;
        }

        public static void StartNewGame(GameSettings gs, GameCanvasLink theCanvasLink)
        {
			// Replaces any current game; call FinalizeCurrentGame first so the old one is stopped.
			game = new Game(gs, theCanvasLink);
        }

        private Game(GameSettings gs, GameCanvasLink theCanvasLink) : base(gs) {
            SetGameCanvas(theCanvasLink);
        }

		public override StarSystemModel CreateSystem() {
			return new StarSystem();
		}

		/// <summary>
		/// store the time for the beginning of the turn
		/// </summary>
		public override void StateChange_StartSimulation() {
			base.StateChange_StartSimulation();
			this.lastTick = System.DateTime.Now;
		}
        protected System.DateTime lastTick;
 
        public override void SimulationTick() {
            // Marks when the latest tick ran.
            this.lastTick = System.DateTime.Now;
            base.SimulationTick();
        }

		public override void CheckThinking() {
			base.CheckThinking();
		}

		public override void StartInputtingMode() {
			// start input mode
			base.StartInputtingMode();
		}

		public override void StopSimulation() {
			base.StopSimulation();
			// Forces a collection after each simulation, to free the objects made during that
			// turn.
			System.GC.Collect();
		}
        bool kickoffEndGameAnimation = false;
        bool kickoffStartPlayerAnimation = false;

		public override void GameOver() {
            // Sets a flag only; the scoreboard zoom happens on the next DisplayInformation call.
            this.kickoffEndGameAnimation = true;
		}

		protected override void DisplayInformation(GameCanvasBase gc) {
			base.DisplayInformation(gc);
            // The start-player animation wins over the end-game zoom in any call where both flags
            // are set.
            if (this.kickoffStartPlayerAnimation
                && this.CurrentState == GameState.Inputing) {

                // The flag stays set until a current player exists, so the animation is not lost.
                if (this.CurrentPlayer != null) {
                    this.kickoffStartPlayerAnimation = false;
                    // Campaign games skip the per-player camera intro.
                    if (this.GameSettings.GameMode != GameSettings.GameTypes.Campaign) {
                        ((GameCanvasLink)gc).GameCanvasGUI.cameraHolder.GetComponent<CameraHolder>()
                            .StartAnimation("StartPlayer", this.CurrentPlayer.Id);
                    }
                }
            }
            else if (this.kickoffEndGameAnimation) {
                this.kickoffEndGameAnimation = false;
                UnityEngine.Camera.mainCamera.GetComponent<ZoomTo>().ZoomToScoreboard();
            }
		}

		public override void ShowScoreBoard() {
            base.ShowScoreBoard();
		}

		public override void ShowWinnerMessage() {
            // this make not seem so abrupt...
            this.kickoffEndGameAnimation = true;
		}

		public override void HideWinnerMessage() {
		}

		/// <summary>
		/// Call this to stop the simulation
		/// </summary>
		public static void FinalizeCurrentGame() {
			if (Game.CurrentGame != null) {
				// Sets a very large iteration count before the reference is dropped, so that any
				// remaining simulation loop can end.
				Game.CurrentGame.Itterations = 100000000; // so we don't hang here in GC...
				Game.CurrentGame = null;
			}
			System.GC.Collect();
		}
	}
}
