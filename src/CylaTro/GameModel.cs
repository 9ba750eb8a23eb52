/*
 * Runs one turn-based game as a state machine: players enter moves, a worker thread lets each
 * player think, and a fixed-step simulation then advances the star system. An upkeep phase
 * follows, animating hyperspace jumps and teleports, and its end-of-turn events decide whether the
 * next turn starts or the game finishes. The model owns the players list, the current player and
 * ship, the Stats record and the current StarSystemModel, and every phase reads or changes these.
 * Derived classes supply the system, the canvas drawing and the ending presentation through
 * abstract and virtual members. Win, loss and draw record survivors in Stats, and every ending
 * saves the campaign score and calls GameOver. Tournament sub-games are chained by NextSubGame,
 * which reuses the same players.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

namespace CylaTro
{
    /// <summary>
    /// Derived classes must implement GameOver, ShowWinnerMessage, HideWinnerMessage and
    /// CreateSystem. The constructor calls CreateSystem, so the override runs before the derived
    /// constructor's own body has run.
    /// </summary>
    public abstract class GameModel
    {
        #region Enums

        /// <summary>
        /// The usual cycle is Inputing, then Thinking once the last human ends the turn, then
        /// Simulating once the worker thread is done, then CompletedSimulation, then Upkeep. From
        /// there it returns to Inputing or moves to FinishedSubGame or FinishedGame. NotStarted is
        /// the first member, so it is the default value of CurrentState.
        /// </summary>
        public enum GameState
        {
            NotStarted,
            Inputing,
            Thinking,
            Simulating,
            CompletedSimulation,
            Upkeep,
            FinishedSubGame,
            FinishedGame
        }

        /// <summary>
        /// NextDebugMode steps through these in declaration order and wraps from Log back to Off,
        /// so reordering members changes the cycle. GetDebugString has a case for each mode except
        /// Off.
        /// </summary>
        public enum DebugModes
        {
            Off,
            UI,            
            Basic,
            Progress,
            Scores,            
            Player,
            Game,
            Ships,
            Planets,
            Collectables,
            Bullets,
            Fields,
            Particles,
            Stats,
            Log,
        }

        #endregion

        #region Properties
        private int turnCount;
        private int gameNumber;
        private string winningMessage = string.Empty;
        private GameSettings gameSettings;
        private StarSystemModel currentSystem;
        private List<Player> players = new List<Player>();
        private Player currentPlayer;
        protected GameCanvasBase gameCanvas;
        /// <summary>
        /// Set by the main thread in Think and cleared by the worker thread in WorkThreadThink. It
        /// is read through IsThinking, and volatile makes the worker's write visible to the polling
        /// thread.
        /// </summary>
        private volatile bool isThinking = false;
        /// <summary>
        /// Number of simulation steps run per SimulationTick before a redraw. It is also the amount
        /// added to itterations on each tick.
        /// </summary>
        private int itterationsPerDisplay = 6;
        protected Stats stats = new Stats();        
        /// <summary>
        /// Reset at the end of each upkeep so the next DoUpkeep call records a fresh start time.
        /// </summary>
        private bool recordedUpkeepStartTime = false;
        private float upkeepStartTime = 0f;
        /// <summary>
        /// Width of both the shrink window and the grow window, as a fraction of the whole upkeep.
        /// </summary>
        private float startHyperspaceFraction = 0.4f;
        /// <summary>
        /// Length of the upkeep in the same units as the currentTime passed to DoUpkeep.
        /// </summary>
        private float upkeepDurationTime = 5f;
        private ScoreSystem scoreSystem;
        private EventSet eventSet;
        /// <summary>
        /// Counts simulation steps within the current simulation phase. It is reset when a
        /// simulation starts and compared with ItterationsToUse and with 500 in SimulationTick.
        /// </summary>
        private long itterations = 0;
        /// <summary>
        /// Once nothing is active, the countdown runs from 100 down to below zero, one tick at a
        /// time, before the simulation stops.
        /// </summary>
        private int finalCountDown = 0;
        private bool onFinalCountDown = false;
        private Stats.GameStats.GameResult gameResult = Stats.GameStats.GameResult.Undecided;
        /// <summary>
        /// Prefix for the ending messages in tournament games, refreshed at the end of each upkeep.
        /// </summary>
        private string GameNumberNotification = string.Empty;

        /// <summary>
        /// Public field with no guard, so any caller can change the phase directly.
        /// </summary>
        public GameState CurrentState;

        public const int DebugLineBreak = 200;
        private DebugModes debugMode = DebugModes.Off;
        protected bool doDisplay = true;

        #endregion

      
        #region Constructor
        /// <summary>
        /// The generators run first so that the lookups by name below can find their entries.
        /// Outside campaign games scoreSystem stays null, which is why the Stats debug mode checks
        /// it before asking for a score.
        /// </summary>
        public GameModel(GameSettings settingsToUse)
        {
            gameSettings = settingsToUse;
            EventSetGenerator.GenerateEventSets();
            ScoreSysGenerator.GenerateScoreSystems();

            if (settingsToUse.GameMode == GameSettings.GameTypes.Campaign)
            {
                string eventSetToUse = Campaign.Current().GetCurrentLevel().SingleEventSet;
                eventSet = EventSet.GetEventSet(eventSetToUse);

                string scoreSysToUse=Campaign.Current().GetCurrentLevel().SingleGoal;
                scoreSystem = ScoreSystem.GetScoreSystem(scoreSysToUse);
            }
            else
            {
                eventSet = EventSet.GetEventSet(gameSettings.EventSetToUse);
            }
                       
            // CreateSystem is abstract, so the derived override runs here before the derived
            // constructor body has run.
            currentSystem = CreateSystem();
        }       
        #endregion


        #region Logging
        /// <summary>
        /// These static log settings are shared by every instance. DumpOneLog appends to
        /// LogFilePath followed by LogFileName, and WriteLog uses LogFrequency as the step
        /// interval.
        /// </summary>
        public static string LogFileName = "MsbLog.txt";
        public static string LogFilePath = "./";
        public static int LogFrequency = 500;
        #endregion

       
        public int TurnCount
        {
            get { return turnCount; }
            set { turnCount = value; }
        }

        public int GameNumber
        {
            get { return gameNumber; }
            set { gameNumber = value; }
        }

        public string WinningMessage
        {
            get { return winningMessage; }
            set { winningMessage = value; }
        }

        public StarSystemModel CurrentSystem
        {
            get { return currentSystem; }
        }

        public GameSettings GameSettings
        {
            get { return gameSettings; }
            set { gameSettings = value; }
        }

        public List<Player> Players
        {
            get { return players; }
        }

        public Player CurrentPlayer
        {
            get { return currentPlayer; }
        }

        /// <summary>
        /// Null when no player is current, for example while all players think after the last human
        /// has ended the turn.
        /// </summary>
        public ShipModel CurrentShip
        {
            get
            {
                if (CurrentPlayer == null) 
                    return null;
                else 
                    return CurrentPlayer.CurrentShip;
            }
        }

        public int GetNumberOfHitsFromStats(int label, int playerId)
        {
           return stats.GetNumberOfHits(label,playerId);
        }

        public int GetNumberOfKillsFromStats(int label, int playerId)
        {
            return stats.GetNumberOfKills(label,playerId);
        }

        public double GetAverageAccuracyFromStats(int label, int playerId)
        {
            return stats.GetAverageAccuracy(label,playerId);
        }

        #region Game State Handling

        /// <summary>
        /// After generation, players[0] becomes current whether or not it is human, and input
        /// starts at once, which also launches the AI thinking thread. The players list must be
        /// non-empty by this point.
        /// </summary>
        public void GenerateSystem(GameSettings settingsToUse)
        {
            currentSystem.GenerateFromGameSettings(settingsToUse,this);
            
            currentPlayer = players[0];
            StartInputtingMode();

            if (CurrentShip != null)
            {
                CurrentShip.IsShowingFiringSolution = true;
            }
        }

        /// <summary>
        /// Like GenerateSystem, but reuses the existing players and leaves the start of input to
        /// its caller, NextSubGame. Unlike GenerateSystem, it assumes CurrentShip is not null.
        /// </summary>
        public void GenerateSystemNoNewPlayers(GameSettings settingsToUse)
        {
            currentSystem.GenerateFromGameSettingsWithExistingPlayers(settingsToUse,this);
            
            currentPlayer = players[0];
            CurrentShip.IsShowingFiringSolution = true;
        }

        public void SetGameCanvas(GameCanvasBase gc)
        {
            this.gameCanvas = gc;
        }

        /// <summary>
        /// Tests the position in the whole list, not among humans, so a later CPU player means a
        /// human is never the last player. GetIndexForPlayer throws if the current player is not in
        /// the list.
        /// </summary>
        public bool IsLastPlayer
        {
            get
            {
                if (currentPlayer == null)
                {
                    return false;
                }
                return GetIndexForPlayer(currentPlayer) == (players.Count - 1);
            }
        }

        /// <summary>
        /// Hook for derived classes; the base version does nothing.
        /// </summary>
        public virtual void UpdateGui(string message)
        {
        }

        #region Thinking

        /// <summary>
        /// Only the state changes here. The worker thread was already started by
        /// StartInputtingMode, so Thinking is a wait for it to finish.
        /// </summary>
        private void StateChange_StartThinking()
        {
            CurrentState = GameState.Thinking;
        }


        /// <summary>
        /// Does nothing while the worker thread still has isThinking set. The first call after it
        /// clears starts the simulation.
        /// </summary>
        public virtual void CheckThinking()
        {
            if (IsThinking())
            {
                return;
            }

            StateChange_StartSimulation();
        }
        #endregion

        #region Simulation

        /// <summary>
        /// Counters are reset here so that the step limit and the 500-step test in SimulationTick
        /// measure from this simulation's start. The limit is copied from the settings into the
        /// shared Constants instance, which SimulationTick reads.
        /// </summary>
        public virtual void StateChange_StartSimulation()
        {
            HideAllFiringSolutions();
            this.CurrentState = GameState.Simulating;
            ClearEffects();
            FireWeapons();
            this.itterations = 0;
            this.finalCountDown = 0;
            this.onFinalCountDown = false;
            Constants.Instance.ItterationsToUse = gameSettings.GetItterationsToUse();
        }

        private void ClearEffects()
        {
            currentSystem.ClearEffects();
        }
       
        #endregion


        #region Thinking
        /// <summary>
        /// The flag is set before the thread starts. Otherwise CheckThinking could read false in
        /// the gap before the worker runs and start simulating too early.
        /// </summary>
        private void Think()
        {
            isThinking = true;

            System.Threading.ThreadStart mThreadDelegate = new System.Threading.ThreadStart(WorkThreadThink);
            System.Threading.Thread mThread = new System.Threading.Thread(mThreadDelegate);
            mThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and calls Think on each player in list order against the
        /// current system. The thread is never joined; the only signal that it has finished is the
        /// cleared flag.
        /// </summary>
        private void WorkThreadThink()
        {
            foreach (Player p in players)
            {
                p.Think(CurrentSystem, this);
            }
            isThinking = false;
        }        

        public bool IsThinking()
        {
            return isThinking;
        }

        

        /// <summary>
        /// Thinking is launched first so that AI planning overlaps human input, even though the
        /// state is set to Inputing. Every player's ships then have their entered-turn mark
        /// cleared.
        /// </summary>
        public virtual void StartInputtingMode()
        {
            Think();

            CurrentState = GameState.Inputing;

            if (CurrentPlayer != null)
            {
                StartInputModeForPlayer(CurrentPlayer);
            }

            foreach (Player p in Players)
            {
                foreach (ShipModel ship in p.Ships)
                {
                    ship.ClearEnteredTurn();
                }
            }
        }
        
        /// <summary>
        /// CompletedSimulation is set but moved on from at once, because upkeep starts in the same
        /// call.
        /// </summary>
        public virtual void StopSimulation()
        {
            CurrentState = GameState.CompletedSimulation;
            StateChange_StartUpkeep();
        }
        #endregion

    
        #region Upkeep
        /// <summary>
        /// Radii are stored so the upkeep shrink and grow animations can be undone by RestoreRadius
        /// at the end of upkeep. Sleeping bullets are removed at that point, while
        /// ClearTrailsEveryTurn keeps the bullets and only clears their paths; any other mode
        /// leaves bullets as they are.
        /// </summary>
        public virtual void StateChange_StartUpkeep()
        {
            CurrentState = GameState.Upkeep;

            foreach (ShipModel sm in CurrentSystem.Ships)
            {
                sm.StoreRadius();
            }

            if (this.GameSettings.BulletCleanupMode == GameSettings.BulletCleanupModes.ClearBulletsEveryTurn)
            {
                SleepAllBullets();
            }
            else if (this.GameSettings.BulletCleanupMode == GameSettings.BulletCleanupModes.ClearTrailsEveryTurn)
            {
                ClearAllBulletTrails();
            }           
        }

        /// <summary>
        /// Elapsed time over duration. For example, a start of 10, a current time of 12.5 and a
        /// duration of 5 give (12.5 - 10) / 5 = 0.5.
        /// </summary>
        private float UpkeepFraction(float currentTime)
        {
            return (currentTime - upkeepStartTime) / (upkeepDurationTime);    
        }

        /// <summary>
        /// Each jumping ship shrinks and then grows around its UpkeepActionTime. With an action
        /// time of 0.5 and a window of 0.4, the shrink runs between 0.1 and 0.5 and the grow runs
        /// from 0.5 to 0.9. At 0.3 the shrink fraction is (0.3 - 0.1) / 0.4 = 0.5.
        /// </summary>
        public virtual void DoUpkeep(float deltaTime, float currentTime)
        {
            if (!recordedUpkeepStartTime)
            {
                recordedUpkeepStartTime = true;
                upkeepStartTime = currentTime;
            }

            float upkeepFraction = UpkeepFraction(currentTime);

            foreach (ShipModel sm in currentSystem.Ships)
            {
                sm.TurnHealFxOff();

                // Only ships that hyperspace or teleport this turn are animated; every ship has
                // its heal effect turned off.
                if (sm.IsHyperspacingThisTurn || (sm.PrevFiringSolution.ChosenAction==TurnData.Actions.Teleport))
                {
                    // The grow window is tested first and includes both ends, so the move itself
                    // happens on the first frame at or after UpkeepActionTime.
                    if ((upkeepFraction >= sm.UpkeepActionTime) && (upkeepFraction <= (sm.UpkeepActionTime + startHyperspaceFraction)))
                    {
                        float fraction = ((float)(upkeepFraction - (sm.UpkeepActionTime)) / (startHyperspaceFraction));
                        sm.GrowShrinkTemporary(true,fraction);
                        
                        // The window spans many frames, and DoneHyperspace keeps the jump or
                        // teleport to one per upkeep.
                        if (!sm.DoneHyperspace)
                        {
                            if (sm.PrevFiringSolution.ChosenAction == TurnData.Actions.Teleport)
                            {
                                currentSystem.Teleport(sm,sm.CurrentFiringSolution);
                            }
                            else
                            {
                                currentSystem.Hyperspace(sm);
                            }
                            sm.DoneHyperspace = true;
                            sm.CreateHyperspaceFX();
                        }
                      
                    }
                    else if ((upkeepFraction > (sm.UpkeepActionTime - startHyperspaceFraction)) && (upkeepFraction < sm.UpkeepActionTime))
                    {
                        float fraction = ((float)(upkeepFraction - (sm.UpkeepActionTime - startHyperspaceFraction)) / (startHyperspaceFraction));                       
                        sm.GrowShrinkTemporary(false, fraction);
                        // StartedHyperspace keeps the effect created at the start of the shrink to
                        // one per upkeep.
                        if (!sm.StartedHyperspace)
                        {
                            sm.CreateHyperspaceFX();
                            sm.StartedHyperspace = true;
                        }
                    }
                }
               
            }

            // The test is strictly greater than 1, so upkeep ends on the first frame after the
            // full duration has passed.
            if (upkeepFraction > 1.0f)
            {
                StateChange_EndUpkeep();
            }
        }



        /// <summary>
        /// End-of-turn events run before the state test below. They can finish the game and move
        /// the state off Upkeep, so the test picks either the next turn or the score board. Only a
        /// next turn advances the turn count, so the board's score is the one the game saved.
        /// </summary>
        public virtual void StateChange_EndUpkeep()
        {
            // Shields drop, particles are cleared and removed including sleeping ones, and dead or
            // sleeping bullets are removed with their stats applied. The particle pool is then
            // emptied.
            DoShieldEtc();           
            currentSystem.ClearParticles();
            RemoveDeadParticles(true);
            RemoveDeadObjects(true);
            particlePool.Clear();

            // The notification is refreshed before the events run, because an ending triggered by
            // those events uses GameNumberNotification as the prefix of its message.
            UpdateNumberOfGamesNotification();
            CheckForEndTurnEvents();

            recordedUpkeepStartTime = false;

            // Clears the per-upkeep hyperspace flags and restores the radii saved in
            // StateChange_StartUpkeep.
            foreach (ShipModel sm in CurrentSystem.Ships)
            {
                sm.StartedHyperspace = false;
                sm.DoneHyperspace = false;
                sm.RestoreRadius();
            }

            if (CurrentState == GameState.Upkeep)
            {
                turnCount++;
                MoveToFirstShip();
                StartInputtingMode();
            }
            else if (CurrentState == GameState.FinishedSubGame)
            {
                // FinishedGame matches neither branch; the ending method that set it has already
                // called GameOver.
                ShowScoreBoard();
            }
        }
        #endregion

        /// <summary>
        /// With 3 games and GameNumber 0 this gives "Game 1/3: "; with GameNumber 2 the test 3 &gt;
        /// 3 fails and it gives "Final Game: ". Outside tournaments the prefix keeps its earlier
        /// value.
        /// </summary>
        private void UpdateNumberOfGamesNotification()
        {
            if(this.GameSettings.GameMode==GameSettings.GameTypes.Tournament)
            {
                if (this.GameSettings.NumberOfGames > (GameNumber+1))
                {
                    GameNumberNotification = "Game " + (GameNumber + 1) + "/" + this.GameSettings.NumberOfGames + ": ";
                }
                else
                {
                    GameNumberNotification = "Final Game: ";
                }
            }            
        }

        /// <summary>
        /// Returns -1 when there is no current level name; otherwise returns the saved campaign
        /// score for that level.
        /// </summary>
        public int GetBestScore()
        {
            string levelName = Campaign.Current().CurrentLevelName;
            if (levelName == null)
            {
                return -1;
            }

            return CampaignProgress.GetProgress().GetScore(levelName);
        }

        /// <summary>
        /// Thresholds are checked from highest to lowest. With Paw1 = 100, Paw2 = 200 and Paw3 =
        /// 300, a score of 250 gives 2 and a score of 99 gives 0. This needs a campaign score
        /// system.
        /// </summary>
        public int GetCurrentPaws()
        {
            int currentScore = GetCurrentScore();
            if (currentScore >= Campaign.Current().GetCurrentLevel().Paw3)
            {
                return 3;
            }
            else if (currentScore >= Campaign.Current().GetCurrentLevel().Paw2)
            {
                return 2;
            }
            else if (currentScore >= Campaign.Current().GetCurrentLevel().Paw1)
            {
                return 1;
            }
            
            return 0;
        }

        /// <summary>
        /// Uses the same thresholds as GetCurrentPaws, applied to the saved best score instead of
        /// the live one.
        /// </summary>
        public int GetBestPaws()
        {
            int highScore = GetBestScore();
            if (highScore >= Campaign.Current().GetCurrentLevel().Paw3)
            {
                return 3;
            }
            else if (highScore >= Campaign.Current().GetCurrentLevel().Paw2)
            {
                return 2;
            }
            else if (highScore >= Campaign.Current().GetCurrentLevel().Paw1)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Campaign games only. It is empty once the game has finished; on turn 0 it shows the
        /// level's briefing, and on later turns the event set's notifications.
        /// </summary>
        public string BriefingMessage()
        {
            if (this.GameSettings.GameMode == GameSettings.GameTypes.Campaign)
            {
                if (CurrentState == GameState.FinishedGame || CurrentState == GameState.FinishedSubGame)
                {
                    return string.Empty;
                }

                if (turnCount == 0)
                {
                    return Campaign.Current().GetCurrentLevel().InGameBriefing;
                }
                else
                {
                    return eventSet.GetNotifications(CurrentSystem, this);
                    
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Hook called at the end of upkeep when a sub-game has finished; the base version does
        /// nothing.
        /// </summary>
        public virtual void ShowScoreBoard()
        {
        }

        
        void DoShieldEtc()
        {           
                        
            foreach(ShipModel ship in currentSystem.Ships)
            {
                ship.TurnShieldOff();
            }
        }

        /// <summary>
        /// GameNumber is incremented first, so the tournament test uses the new value. With 3
        /// games, finishing game index 2 gives GameNumber 3, which is not below 3, so nothing is
        /// rebuilt. Ship limits are reset for every player in all cases.
        /// </summary>
        public void NextSubGame()
        {
            GameNumber++;
                     
            gameResult = Stats.GameStats.GameResult.Undecided;

            foreach (Player player in Players)
            {
                player.ResetMaxNumberOfShips();
            }
            
            if (this.GameSettings.GameMode == GameSettings.GameTypes.Tournament && GameNumber < this.GameSettings.NumberOfGames)
            {
                // The old system is cleared from the canvas before a new one replaces it, and the
                // players are kept.
                currentSystem.Clear(gameCanvas);
                currentSystem = CreateSystem();
                GenerateSystemNoNewPlayers(this.GameSettings);
                MoveToFirstShip();
                Display();
                StartInputtingMode();
                // Reset after StartInputtingMode, so input for the new sub-game starts on turn 0
                // once this method returns.
                turnCount = 0;
                HideWinnerMessage();
                stats.ClearDeathRecord();
            }
        }

        /// <summary>
        /// A loss always scores 0, and negative scores are clamped, so a raw score of -12 returns
        /// 0. This relies on scoreSystem, which only the campaign path of the constructor sets.
        /// </summary>
        public int GetCurrentScore()
        {
            if (CurrentGameResult == Stats.GameStats.GameResult.Loss)
            {
                return 0;
            }
            
            int score = (int)scoreSystem.GetScore(CurrentSystem,this);
            if (score < 0)
            {
                score = 0;
            }
            return score;
        }

        private void CheckForEndTurnEvents()
        {
            eventSet.CheckForEndTurnEvents(CurrentSystem,this);
        }

        /// <summary>
        /// Deaths are recorded by RemoveDeadObjects through stats.RecordDeath.
        /// </summary>
        public int GetNumberOfDeadByLabel(int label)
        {
            return stats.GetDeathCountForLabel(label);
        }

        /// <summary>
        /// Adds planets, ships and collectables still in the system lists whose CheckLabel matches;
        /// bullets and fields are not counted.
        /// </summary>
        public int GetNumberAliveByLabel(int label)
        {
            int aliveCount = 0;

            aliveCount += GetNumberOfPlanetsAliveByLabel(label);
            aliveCount += GetNumberOfShipsAliveByLabel(label);
            aliveCount += GetNumberOfCollectablesAliveByLabel(label);

            return aliveCount;
        }

        public int GetNumberOfPlanetsAliveByLabel(int label)
        {
            int aliveCount=0;

            foreach (PlanetModel planet in CurrentSystem.Planets)
            {
                if (planet.CheckLabel(label))
                {
                    aliveCount++;
                }
            }

            return aliveCount;
        }

        public int GetNumberOfShipsAliveByLabel(int label)
        {
            int aliveCount = 0;

            foreach (ShipModel ship in CurrentSystem.Ships)
            {
                if (ship.CheckLabel(label))
                {
                    aliveCount++;
                }
            }

            return aliveCount;
        }

        public int GetNumberOfCollectablesAliveByLabel(int label)
        {
            int aliveCount = 0;

            foreach (CollectableModel collectable in CurrentSystem.Collectables)
            {
                if (collectable.CheckLabel(label))
                {
                    aliveCount++;
                }
            }

            return aliveCount;
        }

        #region GameEnding
        /// <summary>
        /// Applies only in tournaments and overwrites the message the ending method set earlier. On
        /// the last game it names the first row of the score board; earlier games give, for
        /// example, "Game 1 of 3".
        /// </summary>
        private void SetWinningMessage()
        {
            if (this.GameSettings.GameMode == GameSettings.GameTypes.Tournament)
            {
                if (this.GameSettings.NumberOfGames <= (GameNumber + 1))
                {
                    WinningMessage = string.Empty + stats.GetScoreBoard()[0].player.DisplayName + " win!";
                }
                else
                {
                    WinningMessage = "Game " + (GameNumber + 1) + " of " + this.GameSettings.NumberOfGames;
                }
            }
            
        }

        

        /// <summary>
        /// Bullets are killed before the survivor record, so their stats are applied first.
        /// Survivors map each alive player's Id to its ship count.
        /// </summary>
        public void GameLost()
        {
            gameResult = Stats.GameStats.GameResult.Loss;
            // In a multi-game the state becomes FinishedSubGame, so the end of upkeep shows the
            // score board instead of stopping.
            CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = GameNumberNotification + "Game Lost!";
            ShowWinnerMessage();
            KillAllBullets();
            
            {
                Stats.GameStats gs = new Stats.GameStats();
                gs.Survivors = new Dictionary<int, int>();
                gs.Result = Stats.GameStats.GameResult.Loss;
                gs.GameId = gameNumber;
                gs.WinnerId = -1;

                foreach (Player p in players)
                {
                    if (p.IsAlive())
                    {
                        gs.Survivors.Add(p.Id, p.Ships.Count);                        
                    }
                }

                stats.UpdateForGame(gs);
            }

            Display();
            SaveScore();
            GameOver();
            SetWinningMessage();
        }

        public Stats.GameStats.GameResult CurrentGameResult
        {
            get { return gameResult; }
        }

        /// <summary>
        /// Follows the same steps as GameLost, but records a Draw with no winner.
        /// </summary>
        public void WeHaveADraw()
        {
            gameResult = Stats.GameStats.GameResult.Draw;
            CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = GameNumberNotification + "Nobody wins!";
            ShowWinnerMessage();
            KillAllBullets();
            {
                Stats.GameStats gs = new Stats.GameStats();
                gs.Survivors = new Dictionary<int, int>();
                gs.Result = Stats.GameStats.GameResult.Draw;
                gs.GameId = gameNumber;
                gs.WinnerId = -1;

                foreach (Player p in players)
                {
                    if (p.IsAlive())
                    {
                        gs.Survivors.Add(p.Id, p.Ships.Count);
                    }
                }

                stats.UpdateForGame(gs);
            }

            Display();
            SaveScore();
            GameOver();
            SetWinningMessage();
        }


        /// <summary>
        /// Leaves the result Undecided, adds no GameStats entry and does not call
        /// SetWinningMessage.
        /// </summary>
        public void NoHumansLeft()
        {
            gameResult = Stats.GameStats.GameResult.Undecided;
            CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = GameNumberNotification + "No humans left!";
            KillAllBullets();
            ShowWinnerMessage();
            Display();
            SaveScore();
            GameOver();           
        }

        /// <summary>
        /// Compares references, so only the very same object counts, not an equal one.
        /// </summary>
        public bool IsCurrentShip(ShipModel testShip)
        {
            return ReferenceEquals(testShip,CurrentShip);
        }

        #region Abstract Methods Which Get Overridden By UnitySetup
        public abstract void GameOver();
        public abstract void ShowWinnerMessage();
        public abstract void HideWinnerMessage();
        public abstract StarSystemModel CreateSystem();
        #endregion
        #endregion

        /// <summary>
        /// GameNumber counts from 0, so with 3 games this is true when GameNumber is 2.
        /// </summary>
        public bool IsLastGame()
        {
            return (GameNumber + 1 == gameSettings.NumberOfGames);
        }

        public bool IsMultiGame()
        {
            return gameSettings.IsMultiGame();
        }


        /// <summary>
        /// A null player means nobody survived, which is a loss in campaign games and a draw in
        /// other modes. The winner path sets no message of its own, so outside tournaments
        /// WinningMessage keeps its previous text. Here GameOver runs before SaveScore.
        /// </summary>
        public void WeHaveAWinner(Player alivePlayer)
        {
            if (alivePlayer == null)
            {
                if (this.GameSettings.GameMode == GameSettings.GameTypes.Campaign)
                {
                    GameLost();
                }
                else
                {
                    WeHaveADraw();
                }
            }
            else
            {
                gameResult = Stats.GameStats.GameResult.Win;
                CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
                ShowWinnerMessage();
                KillAllBullets();
                {
                    Stats.GameStats gs = new Stats.GameStats();
                    gs.Survivors = new Dictionary<int, int>();
                    gs.Result = Stats.GameStats.GameResult.Win;
                    gs.GameId = gameNumber;
                    gs.WinnerId = alivePlayer.Id;

                    foreach (Player p in players)
                    {
                        if (p.IsAlive())
                        {
                            gs.Survivors.Add(p.Id, p.Ships.Count);
                        }
                    }

                    stats.UpdateForGame(gs);
                }
                Display();
                GameOver();
                SaveScore();
                SetWinningMessage();
            }
        }

        /// <summary>
        /// Only campaign games save progress, storing the current score under the current level
        /// name.
        /// </summary>
        private void SaveScore()
        {
            if (gameSettings.GameMode == GameSettings.GameTypes.Campaign)
            {
                string levelName = Campaign.Current().CurrentLevelName;
                CampaignProgress.GetProgress().UpdateProgress(levelName, GetCurrentScore());
            }
        }

        /// <summary>
        /// Alive bullets vanish, and the removal pass with removeSleeping set then drops them
        /// together with any sleeping bullets, applying their stats.
        /// </summary>
        private void KillAllBullets()
        {           
            foreach (BulletModel bm in CurrentSystem.Bullets)
            {
                if (bm.CurrentState == (CelestialObject.State.Alive))
                {
                    bm.Vanish();
                }
            }

            RemoveDeadObjects(true);
        }

        /// <summary>
        /// Keeps alive bullets in play and only clears their drawn paths.
        /// </summary>
        private void ClearAllBulletTrails()
        {
            foreach (BulletModel bm in CurrentSystem.Bullets)
            {
                if (bm.CurrentState == (CelestialObject.State.Alive))
                {
                    bm.ClearPaths();
                }
            }
        }

        /// <summary>
        /// Sleeping bullets stay in the list until a removal pass with removeSleeping set, such as
        /// the one at the end of upkeep.
        /// </summary>
        private void SleepAllBullets()
        {
            foreach (BulletModel bm in CurrentSystem.Bullets)
            {
                if (bm.CurrentState == (CelestialObject.State.Alive))
                {
                    bm.Sleep();
                }
            }
        }

        public Stats.ScoreRow[] GetScore()
        {
            return stats.GetScoreBoard();
        }

        public long Itterations
        {
            get { return itterations; }
            set { itterations = value; }
        }

        /// <summary>
        /// Each tick runs the steps, redraws if enabled, sleeps bullets outside the boundary, and
        /// stops at the step limit. It then updates bullet paths and counts active bullets, fields
        /// and collapsing planets.
        /// </summary>
        public virtual void SimulationTick()
        {
            DoNItterations(itterationsPerDisplay);
                        
            if (doDisplay)
            {
                Display();
            }
            CheckBoundaryConditions();
            if (itterations > Constants.Instance.ItterationsToUse)
            {
                StopSimulation();
            }

            int bulletsAlive = 0;
            foreach (BulletModel bm in CurrentSystem.Bullets)
            {
                bm.UpdatePath();
                if (bm.IsAlive())
                {
                    bulletsAlive++;
                }
            }

            int planetsCollapsing = 0;
            foreach (PlanetModel p in CurrentSystem.Planets)
            {
                if (p.IsCollapsing)
                {
                    planetsCollapsing++;
                }
            }
            int fieldsAlive = 0;
            foreach (FieldModel fm in CurrentSystem.Fields)
            {
                if (fm.IsAlive())
                {
                    fieldsAlive++;
                }
            }
            int shipsMoving = 0;
            foreach (ShipModel sm in CurrentSystem.Ships)
            {
                if (sm.IsCurrentlyMoving)
                {
                    shipsMoving++;
                }
            }
            // Itterations rises by 6 per tick, so the earliest start is tick 84, at 504. Once
            // everything has settled, the countdown starts only once per simulation.
            if (itterations > 500 && bulletsAlive == 0 && !onFinalCountDown && fieldsAlive==0 && planetsCollapsing==0)
            {
                onFinalCountDown = true;
                finalCountDown = 100;
            }

            if (onFinalCountDown)
            {
                // Counter values of 100, 50 and 0 give fractions of 0.0, 0.5 and 1.0.
                // DoAppearances therefore receives values from TurnCount to TurnCount + 1, and the
                // simulation stops after 101 countdown ticks.
                double fraction = 1.0 - ((double)(finalCountDown) * 0.01);
                CurrentSystem.DoAppearances(this.TurnCount + fraction);
                finalCountDown--;
                if (finalCountDown < 0)
                {
                    StopSimulation();
                }
            }

        }

        /// <summary>
        /// The loop runs DoItteration N times. Particles get one move aged by N time steps, and
        /// the counter advances by itterationsPerDisplay rather than by N.
        /// </summary>
        void DoNItterations(long N)
        {            
            for (int i = 0; i < N; i++)
            {
                DoItteration();                
            }
            ItterateParticles(N);
            itterations += itterationsPerDisplay;            
        }
        #region Particles
        /// <summary>
        /// Removed particles collect here from RemoveDeadParticles; the pool is emptied at the end
        /// of upkeep.
        /// </summary>
        public List<ParticleModel> particlePool = new List<ParticleModel>();
        /// <summary>
        /// Above 200 particles some are culled each tick, 4 at a time, or 40 when above 400.
        /// </summary>
        private int MaxParticles = 200;
        private int MaxMaxParticles = 400;
        private int numberToRemovePerItteration = 4;
        private List<ParticleModel> deadParticles = new List<ParticleModel>();
        

        /// <summary>
        /// Three passes run in order: accelerations from every planet are set, then particles move
        /// one time step, then they age by N steps and collide with planets. Blast particles skip
        /// collisions.
        /// </summary>
        private void ItterateParticles(long N)
        {
            foreach (ParticleModel m in currentSystem.Particles)
            {
                if (m.CurrentState == CelestialObject.State.Alive)
                {
                    m.ClearAcceleration();

                    foreach (PlanetModel p in currentSystem.Planets)
                    {
                        m.AddAccelerationDueTo(p);
                    }
                }
            }            

            foreach (ParticleModel m in currentSystem.Particles)
            {
                if (m.CurrentState == CelestialObject.State.Alive)
                {
                    m.Move(Constants.Instance.TimeStep);
                }
            }

            double timeToAge = Constants.Instance.TimeStep*N;            

            foreach (ParticleModel m in currentSystem.Particles)
            {
                if (m.CurrentState == CelestialObject.State.Alive)
                {
                    m.Age(timeToAge);
                    if (m.ParticleType != ParticleModel.ParticleTypes.Blast)
                    {
                        foreach (PlanetModel p in currentSystem.Planets)
                        {
                            m.CollideWith(p);
                        }
                    }
                }
            }

            // With 450 particles, 40 random particles die this tick; with 250, 4 die; with 150,
            // none do.
            if (currentSystem.Particles.Count > MaxMaxParticles)
            {
                numberToRemovePerItteration = 40;
            }
            else
            {
                numberToRemovePerItteration = 4;
            }

            if (currentSystem.Particles.Count > MaxParticles)
            {
                for (int i = 0; i < numberToRemovePerItteration; i++)
                {
                    currentSystem.Particles[Randomizer.LinearRangeOfInt(0, (currentSystem.Particles.Count - 1))].Die();
                }
            }

            RemoveDeadParticles(false);
            // Child particles spawn only while the list holds fewer than 600.
            if (currentSystem.Particles.Count < 600)
                currentSystem.SpawnChildParticles();

        }
        #endregion

        /// <summary>
        /// Squared distance from the system centre, at half the width and half the height, is
        /// compared with the squared boundary radius, which avoids a square root. Bullets outside
        /// are put to sleep, not killed, so the end of upkeep removes them.
        /// </summary>
        private void CheckBoundaryConditions()
        {
            foreach (BulletModel bm in currentSystem.Bullets)
            {
                if (bm.CurrentState == CelestialObject.State.Alive)
                {                    
                    if ((bm.GetDistanceSquaredTo(CurrentSystem.SystemWidth * 0.5, CurrentSystem.SystemHeight * 0.5,0)) >CurrentSystem.SystemBoundaryRadiusSquared)
                    {
                        bm.Sleep();
                    }
                }
            }
        }

        /// <summary>
        /// One physics step uses the three movement flags from the settings, then spawns children,
        /// then removes dead objects while keeping sleeping ones.
        /// </summary>
        private void DoItteration()
        {
            currentSystem.DoItteration(this.gameSettings.DoPlanetsMove, this.gameSettings.DoShipsMoveByGravity, this.gameSettings.DoShipsMove);             
            currentSystem.SpawnChildren();
            RemoveDeadObjects(false);                      
        }

        #region RemoveDeadObjectsFromSystem
        /// <summary>
        /// Collects first and removes afterwards, because removing from a List&lt;T&gt; during
        /// foreach throws. Each removed particle is cleared from the canvas and added to the pool.
        /// </summary>
        public virtual void RemoveDeadParticles(bool removeSleeping)
        {
            deadParticles.Clear();
            foreach (ParticleModel particle in currentSystem.Particles)
            {
                if ((particle.CurrentState == CelestialObject.State.Dead) || (removeSleeping && particle.CurrentState == CelestialObject.State.Sleeping))
                {
                    deadParticles.Add(particle);
                }
            }

            foreach (ParticleModel particle in deadParticles)
            {
                particle.Clear(gameCanvas);
                currentSystem.Particles.Remove(particle);
                particlePool.Add(particle);
            }
        }

        /// <summary>
        /// Reusable scratch lists, each cleared at the start of its pass in RemoveDeadObjects.
        /// </summary>
        private List<PlanetModel> deadPlanets = new List<PlanetModel>();
        private List<BulletModel> deadBullets = new List<BulletModel>();
        private List<ShipModel> deadShips = new List<ShipModel>();
        private List<CollectableModel> deadCollectables = new List<CollectableModel>();
        private List<FieldModel> deadFields = new List<FieldModel>();        

        /// <summary>
        /// Only bullets honour removeSleeping; other kinds go only when Dead. Bullets and fields
        /// apply their stats while being collected, and every removed object is recorded as a
        /// death. After ships are removed, each player drops its own dead ships.
        /// </summary>
        public virtual void RemoveDeadObjects(bool removeSleeping)
        {
            deadBullets.Clear();
            foreach (BulletModel bm in currentSystem.Bullets)
            {
                if ((bm.CurrentState == CelestialObject.State.Dead)||(removeSleeping &&bm.CurrentState==CelestialObject.State.Sleeping))
                {
                    deadBullets.Add(bm);
                    bm.ApplyStats(ref this.stats);
                }
            }
            foreach (BulletModel bm in deadBullets)
            {
                bm.Clear(gameCanvas);
                currentSystem.Bullets.Remove(bm);
                stats.RecordDeath(bm);
            }

            deadShips.Clear();
            foreach (ShipModel sM in currentSystem.Ships)
            {
                if (sM.CurrentState == CelestialObject.State.Dead)
                {
                    deadShips.Add(sM);
                }
            }
            foreach (ShipModel sM in deadShips)
            {
                sM.Clear(gameCanvas);
                currentSystem.Ships.Remove(sM);
                stats.RecordDeath(sM);
            }

            foreach (Player p in this.players)
            {
                p.RemoveDeadShips();
            }

            deadPlanets.Clear();
            foreach (PlanetModel pM in currentSystem.Planets)
            {
                if (pM.CurrentState == CelestialObject.State.Dead)
                {
                    deadPlanets.Add(pM);
                }
            }
            foreach (PlanetModel pM in deadPlanets)
            {
                pM.Clear(gameCanvas);
                currentSystem.Planets.Remove(pM);
                stats.RecordDeath(pM);
            }

            deadFields.Clear();
            foreach (FieldModel fM in currentSystem.Fields)
            {
                if (fM.CurrentState == CelestialObject.State.Dead)
                {
                    deadFields.Add(fM);
                    fM.ApplyStats(ref this.stats);
                }
            }
            foreach (FieldModel fM in deadFields)
            {
                fM.Clear(gameCanvas);
                currentSystem.Fields.Remove(fM);
                stats.RecordDeath(fM);
                
            }

            deadCollectables.Clear();
            foreach (CollectableModel cM in currentSystem.Collectables)
            {
                if (cM.CurrentState == CelestialObject.State.Dead)
                {
                    deadCollectables.Add(cM);
                }
            }
            foreach (CollectableModel cM in deadCollectables)
            {
                cM.Clear(gameCanvas);
                currentSystem.Collectables.Remove(cM);
                stats.RecordDeath(cM);
            }
        }

        

        #endregion

        #region common actions

        private void FireWeapons()
        {
            currentSystem.FireWeapons();
        }

       

        /// <summary>
        /// Finds the next alive human after the current player, or from the start when there is
        /// none. For players [human A, CPU B, human C] with A current, B is skipped and C is
        /// returned. With C current, the index reaches the end and null is returned.
        /// </summary>
        private Player GetNextPlayer()
        {
            Player next = null;
            int nextIndex;

            if (currentPlayer == null)
            {
                nextIndex = 0;
            }
            else
            {
                nextIndex = GetIndexForPlayer(currentPlayer) + 1;
                if (nextIndex >= players.Count)
                {
                    return null;
                }
            }

            next = players[nextIndex];

            while (next.IsAlive()==false || next.IsHuman!=true)
            {
                nextIndex++;
                if (nextIndex == players.Count)
                {
                    return null;
                }
                next = players[nextIndex];
            }

            next = players[nextIndex];
            return next;
        }

        /// <summary>
        /// Matches by reference and throws ArgumentException when the player is absent.
        /// </summary>
        private int GetIndexForPlayer(Player playerToFind)
        {
            int index = 0;
            foreach (Player check in players)
            {
                if (ReferenceEquals(check,playerToFind))
                {
                    return index;
                }
                index++;
            }
            throw new System.ArgumentException("Player not found in list. Player:" + playerToFind.ToString());
        }

        /// <summary>
        /// Clearing the current player makes the search start at index 0. If no alive human exists,
        /// as in an all-AI game, play goes straight to Thinking; otherwise that player's first ship
        /// is selected.
        /// </summary>
        internal void MoveToFirstShip()
        {
            this.currentPlayer = null;
            this.currentPlayer = GetNextPlayer();
            if (currentPlayer == null)
            {
                StateChange_StartThinking();
                return;
            }
            CurrentPlayer.CurrentShip = currentPlayer.Ships[0];
            CurrentPlayer.CurrentShip.IsShowingFiringSolution = true;
        }

        /// <summary>
        /// The player chooses which ship comes next; only the firing-solution display is switched
        /// here.
        /// </summary>
        internal void MoveToNextShip()
        {
            if (CurrentShip != null)
            {
                CurrentShip.IsShowingFiringSolution = false;
            }

            CurrentPlayer.MoveToNextShip();
            CurrentShip.IsShowingFiringSolution = true;        
        }

        /// <summary>
        /// Besides selecting the ship, this marks it as having entered its turn.
        /// </summary>
        public void MoveToShip(ShipModel ship)
        {
            if (CurrentShip != null)
            {
                CurrentShip.IsShowingFiringSolution = false;
            }

            CurrentPlayer.MoveToShip(ship);
            this.CurrentShip.IsShowingFiringSolution = true;
            this.CurrentShip.RegisterEnteredTurn();
        }
        
        

        public void ClearSelectedShip()
        {
            if (CurrentShip != null)
            {
                CurrentShip.IsShowingFiringSolution = false;
            }

            if (CurrentPlayer != null)
            {
                CurrentPlayer.CurrentShip = null;
            }
        }

        public void HideAllFiringSolutions()
        {
            foreach (Player p in this.players)
            {
                foreach (ShipModel sm in p.Ships)
                {
                    sm.IsShowingFiringSolution = false;
                }
            }
        }

        private void MoveToPreviousShip()
        {
            CurrentShip.IsShowingFiringSolution = false;
            currentPlayer.MoveToPrevShip();
            CurrentShip.IsShowingFiringSolution = true;
        }

        /// <summary>
        /// The first NumberOfHumans players keep their default setting and the rest become AI at
        /// the configured skill. For 4 players and 1 human, index 0 is left as constructed and
        /// indexes 1 to 3 are CPU. Names are taken from PlayerDisplayNames by index.
        /// </summary>
        public void CreatePlayers(GameSettings settingsToUse)
        {
            Players.Clear();

            for (int i = 0; i < settingsToUse.NumberOfPlayers; i++)
            {
                Player p =CreateNewPlayer(Player.PlayerDisplayNames[i] ,i);

                if (i+1 > settingsToUse.NumberOfHumans)
                {
                    p.IsHuman = false;
                    p.AiLevel = settingsToUse.CpuSkillLevel;
                }

            }
        }

        /// <summary>
        /// The first player added becomes current.
        /// </summary>
        public Player CreateNewPlayer(string playerName,int id)
        {
            Player p = new Player();
            p.DisplayName = playerName;
            p.MainColour = Player.GetMainColourForPlayer(id);
            p.SecondaryColour = Player.GetSecondaryColourForPlayer(id);
            p.Id = id;

            if (players.Count == 0)
            {
                currentPlayer = p;
            }            

            players.Add(p);
            return p;
        }


        protected virtual void StartInputModeForPlayer(Player thePlayer)
        {
            if (thePlayer != null)
            {
                thePlayer.StartInputMode();
            }
        }

        /// <summary>
        /// If the current player is last in the list, play moves to Thinking, and GetNextPlayer
        /// from the last index returns null, so no player stays current. Otherwise the next alive
        /// human gets input. When none remains, play moves to Thinking and the search from index 0
        /// makes the first alive human current again.
        /// </summary>
        public void EndTurn()
        {
            if (IsLastPlayer)
            {
                // Simulating is replaced at once by Thinking in the next call.
                CurrentState = GameState.Simulating;
                StateChange_StartThinking();
                currentPlayer = GetNextPlayer();                

                if (CurrentPlayer != null)
                {
                    StartInputModeForPlayer(CurrentPlayer);
                }
            }
            else
            {
                if (currentPlayer != null && currentPlayer.CurrentShip != null)
                {
                    currentPlayer.CurrentShip.IsShowingFiringSolution = false;
                }

                currentPlayer = GetNextPlayer();
                if (currentPlayer == null)
                {
                    StateChange_StartThinking();
                    currentPlayer = GetNextPlayer();                    
                }
                else
                {
                    StartInputModeForPlayer(currentPlayer);
                    currentPlayer.CurrentShip.IsShowingFiringSolution = true;
                }
            }
        }

           

        public void NextShip()
        {
            MoveToNextShip();
        }

        public void PreviousShip()
        {
            MoveToPreviousShip();
        }
        #endregion
        #endregion
        
        #region Display/Graphics methods
        public virtual void DisplayShipsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayShips(gameCanvas);
        }

        public virtual void DisplayParticlesOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayParticles(gameCanvas);
        }

        public virtual void DisplayPlanetsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayPlanets(gameCanvas);
        }        

        public virtual void DisplayBulletsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayBullets(gameCanvas);
        }

        /// <summary>
        /// Draws the system first and then the information overlay that derived classes may add.
        /// </summary>
        public virtual void Display()
        {
            currentSystem.Display(gameCanvas);
            DisplayInformation(gameCanvas);
        }

        protected virtual void DisplayInformation(GameCanvasBase gcb)
        {
            //overridden in derived classes if required.
        }        

        #endregion

        #region Debug/Log

        public DebugModes DebugMode
        {
            get { return debugMode; }
        }

        /// <summary>
        /// Relies on the enum order. For example Stats goes to Log, and Log wraps to Off.
        /// </summary>
        public void NextDebugMode()
        {
            if (DebugMode == DebugModes.Log)
                debugMode = DebugModes.Off;
            else
                debugMode++;
        }

        /// <summary>
        /// Remembers the last step dumped, so repeated WriteLog calls while Itterations is
        /// unchanged write only once.
        /// </summary>
        private long loggedItteration = -1;

        /// <summary>
        /// Writes eleven sections in a fixed order and leaves out UI, Progress and Log. The
        /// StreamWriter opens in append mode, so earlier dumps are kept, and the same text also
        /// goes to the Unity console.
        /// </summary>
        public void DumpOneLog()
        {
            loggedItteration = Itterations;

            System.Text.StringBuilder sb=new System.Text.StringBuilder();

            sb.AppendLine().Append("I T T E R A T I O N :").Append(Itterations).AppendLine().AppendLine();
            GetDebugString(DebugModes.Basic, ref sb);
            GetDebugString(DebugModes.Game, ref sb);
            GetDebugString(DebugModes.Player, ref sb);
            GetDebugString(DebugModes.Ships, ref sb);
            GetDebugString(DebugModes.Planets, ref sb);
            GetDebugString(DebugModes.Bullets, ref sb);
            GetDebugString(DebugModes.Collectables, ref sb);
            GetDebugString(DebugModes.Fields, ref sb);
            GetDebugString(DebugModes.Particles, ref sb);
            GetDebugString(DebugModes.Stats, ref sb);
            GetDebugString(DebugModes.Scores, ref sb);
            
                        
            using (StreamWriter streamWriter = new StreamWriter(LogFilePath+LogFileName, true))
            {
                streamWriter.Write(sb.ToString());                
            }

            Debug.Log(sb.ToString());
        }

        /// <summary>
        /// Itterations rises by 6 per tick, so it matches multiples of both 6 and 500, which means
        /// every 1500 steps, along with step 0.
        /// </summary>
        public void WriteLog()
        {	  
	       if(((Itterations%LogFrequency)==0) && (loggedItteration!=Itterations))
	       {
		      DumpOneLog();
	       }          
	    }
        
        /// <summary>
        /// Every mode starts with a separator line; Off has no case, so it produces only the
        /// separator.
        /// </summary>
        public void GetDebugString(DebugModes dMode,ref System.Text.StringBuilder sb)
        {
            sb.AppendLine("----------------------------");
            switch (dMode)
            {
                case DebugModes.Log:
                    sb.AppendLine("LOG");
                    sb.Append("Log:").Append(LogFilePath).Append(LogFileName).AppendLine();
                    break;

                case DebugModes.UI:
                    sb.Append("GameState:").Append(CurrentState.ToString()).AppendLine();
                    break;

                case DebugModes.Basic:
                    sb.Append("Players:").Append(Players.Count.ToString()).AppendLine();
                    sb.Append("Ships:").Append(CurrentSystem.Ships.Count.ToString()).AppendLine();
                    sb.Append("Bullets:").Append(CurrentSystem.Bullets.Count.ToString()).AppendLine();
                    sb.Append("Planets:").Append(CurrentSystem.Planets.Count.ToString()).AppendLine();
                    sb.Append("Fields:").Append(CurrentSystem.Fields.Count.ToString()).AppendLine();
                    sb.Append("Bullets:").Append(CurrentSystem.Bullets.Count.ToString()).AppendLine();
                    sb.Append("Collectables:").Append(CurrentSystem.Collectables.Count.ToString()).AppendLine();
                    sb.Append("Particles:").Append(CurrentSystem.Particles.Count.ToString()).AppendLine();
                    sb.Append("GameState:").Append(CurrentState.ToString()).AppendLine();
                    sb.Append(CurrentSystem.ToString()).AppendLine();
                    break;

                case DebugModes.Progress:
                    sb.Append("Campaign Progress:");
                    sb.Append(CampaignProgress.GetProgress().ToString());
                    break;

                case DebugModes.Scores:
                    sb.Append("Scores:");

                    foreach (Stats.ScoreRow sr in GetScore())
                    {
                        sb.Append(sr.ToString());
                    }
                    break;

                case DebugModes.Game:
                    sb.Append(this.GameSettings.ToString());
                    sb.Append("Game:").AppendLine(this.ToString());
                    break;

                case DebugModes.Player:
                    sb.AppendLine("PLAYERS: " + Players.Count);
                    sb.Append("CurrentPlayer:").AppendLine(CurrentPlayer != null ? CurrentPlayer.DisplayName.ToString() : "Null");
                    sb.Append("CurrentPlayerID:").AppendLine(CurrentPlayer != null ? CurrentPlayer.Id.ToString() : "Null");

                    foreach (Player p in this.Players)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(p.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Ships:
                    sb.AppendLine("SHIPS: " + CurrentSystem.Ships.Count);
                    sb.Append("CurrentShip:").AppendLine(CurrentPlayer != null && CurrentShip != null ? CurrentShip.DisplayName.ToString() : "Null");
                    sb.Append("CurrentShipID:").AppendLine(CurrentPlayer != null && CurrentShip != null ? CurrentShip.Id.ToString() : "Null");

                    foreach (ShipModel sm in CurrentSystem.Ships)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(sm.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Planets:
                    sb.AppendLine("PLANETS: " + CurrentSystem.Planets.Count);

                    foreach (PlanetModel pm in CurrentSystem.Planets)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(pm.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Bullets:
                    sb.AppendLine("BULLETS: " + CurrentSystem.Bullets.Count);

                    foreach (BulletModel bm in CurrentSystem.Bullets)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(bm.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Fields:
                    sb.AppendLine("FIELDS: " + CurrentSystem.Fields.Count);

                    foreach (FieldModel fm in CurrentSystem.Fields)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(fm.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Collectables:
                    sb.AppendLine("COLLECTABLES: " + CurrentSystem.Collectables.Count);

                    foreach (CollectableModel cm in CurrentSystem.Collectables)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(cm.ToString()).AppendLine();
                    }
                    break;

                case DebugModes.Particles:
                    sb.AppendLine("PARTICLES: " + CurrentSystem.Particles.Count);

                    foreach (ParticleModel pc in CurrentSystem.Particles)
                    {
                        sb.AppendLine("----------------------------");
                        sb.Append(pc.ToString()).AppendLine();
                    }
                    break;

                // The score and paws come from the score system and the campaign's level, so
                // only a campaign game, which has a score system, shows them.
                case DebugModes.Stats:
                    sb.AppendLine("STATS: ");
                    sb.AppendLine("----------------------------");
                    if (scoreSystem != null)
                    {
                        sb.AppendLine("GameScore=" + this.GetCurrentScore());
                        sb.AppendLine("StarRating=" + this.GetCurrentPaws());
                    }
                    sb.AppendLine(stats.ToString());
                    break;
            }

            
        }

        /// <summary>
        /// Returns an empty string when debugging is off; otherwise returns the text for the
        /// current mode only.
        /// </summary>
        public virtual string GetDebugInfo()
        {
            if (DebugMode == DebugModes.Off)
                return string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();            
            GetDebugString(DebugMode, ref sb);

            return sb.ToString();
        }
        #endregion
                        
        #region ToString() 

        /// <summary>
        /// Adds the upkeep timing on a second line after the main state summary.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[GameModel: TurnCount={0}, GameNumber={1}, WinningMessage={2}, Players={3}, CurrentPlayer={4}, CurrentShip={5}, IsLastPlayer={6}, Itterations={7}, GameState={8}]", TurnCount, GameNumber, WinningMessage, Players.Count, CurrentPlayer != null ? CurrentPlayer.DisplayName : "NULL", (CurrentPlayer != null && CurrentShip != null) ? CurrentShip.DisplayName : "NULL", IsLastPlayer, Itterations, CurrentState.ToString())
                  +"\r\n"
                +string.Format("UpkeepStart={0}, UpkeepDuration={1}",upkeepStartTime,upkeepDurationTime);
        }

        #endregion
        
    }
}
