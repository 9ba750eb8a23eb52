/*
 * Holds the options for one match as small integer indexes and enum values, each paired with a
 * parallel array of values and a parallel array of menu labels. A menu reads an option by number
 * through GetSettingById, which packs the current index, the label array and a back reference into
 * a Setting. Setting.IncrementAndSave cycles that index and writes it back through
 * SetValueOfIndex, so both switches must use the same number for the same option. Gameplay code
 * reads resolved values through properties that index the value arrays, and override flags for
 * players, ships, games, planet size and a custom station size win over the indexes. ApplyGameType
 * lets the current campaign apply its settings, or expands a quick game type into a fixed preset
 * and turns it into a Tournament. Setting either movement factor recomputes DoShipsMove,
 * DoPlanetsMove and OnlyBulletsMove together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace CylaTro
{

	public class GameSettings
	{
		#region Statics and Constants
		public static bool IsDebug = true;
		#endregion

		#region Variables
		/// <summary>
		/// Highest index GetSettingById accepts, and the number of the last case in both
		/// GetValueForIndex and SetValueOfIndex (27, Bullet Clear Up); raise it when adding a
		/// setting.
		/// </summary>
		private int numberOfSettings = 27;

		/// <summary>
		/// Index into numberOfPlayersList, read only while NumberOfPlayersIsOverride is false; for
		/// example 1 gives 3 players.
		/// </summary>
		private int numberOfPlayersId = 0;
		/// <summary>
		/// Index into numberOfHumansList, not a count: 0 means one human.
		/// </summary>
		private int numberOfHumans = 0;
		/// <summary>
		/// Index into numberOfCelestialBodiesList and its labels, which follow NumberOfPlanetsTypes
		/// order; the start value 2 gives 45 and 'lots of planets'.
		/// </summary>
		private int numberOfCelestialBodiesId = 2;
		/// <summary>
		/// Index into stationSizeFactors and stationSizesDesc; ignored by StationSize once
		/// stationSizeIsCustom is true.
		/// </summary>
		private int stationSizeId = 2;
		private bool stationSizeIsCustom = false;
		/// <summary>
		/// Index into weaponPackSizes, not the size itself; 0 gives 3.
		/// </summary>
		private int weaponPackSize = 0;
		/// <summary>
		/// Index into gravityFactors, not the factor; 0 gives 1 (normal gravity).
		/// </summary>
		private int gravityFactor = 0;
		private int numberOfShipsPerPlayerId = 0;
		/// <summary>
		/// When true, NumberOfShipsPerPlayer returns overrideValueShipsPerPlayer and skips the
		/// maxTotalShips cap; SetNumberOfShipsPerPlayer sets it and SetNumberOfShipsPerPlayerById
		/// clears it.
		/// </summary>
		private bool overrideShipsPerPlayer = false;
		private int overrideValueShipsPerPlayer = 1;
		private bool overrideNumberOfGames = false;
		private bool overridePlanetSize = false;
		private WildCardPlanetsMode wildcardPlanets = WildCardPlanetsMode.Off;
		/// <summary>
		/// Stored as the menu index and returned unchanged by MaxPowUps, so index 2, labelled '2
		/// Powups', gives 2.
		/// </summary>
		private int maxPowUps = 2;
		private bool onlyBulletsMove = false;
		private double shipMaxSpeedFactor = 0.9d;
		private double shipFrictionFactor = 0.95d;
		private bool doShipsMoveByGravity = false;
		private ExplosionStyles explosions = ExplosionStyles.Normal;
		private int healingFactor = 0;
		private TeamPositioningSchemes teamPositioning = TeamPositioningSchemes.StandardTeamClustering;

		private DestructablePlanetsMode destructablePlanets = DestructablePlanetsMode.Normal;
		/// <summary>
		/// Labels in DestructablePlanetsMode order, so the mode cast to int is the menu index.
		/// </summary>
		private string[] destructablePlanetsDesc = new string[] { "Planets indestructable", "planets tough", "planets destructable", "planets weak", "planets fragile" };
		private int[] destructablePlanetsImage = new int[] { }; 

		private int[] numberOfPlayersList = new int[] { 2, 3, 4 };
		private string[] numberOfPlayersDesc = new string[] { "2 players", "3 players", "4 players" };
		/// <summary>
		/// SetNumberOfPlayersId, used by the NumberOfPlayers setter and menu index 1, clears this
		/// flag; SetNumberOfPlayersOverride sets it.
		/// </summary>
		private bool NumberOfPlayersIsOverride = true;
		private int OverrideNumberOfPlayers = 1;

		private int[] numberOfHumansList = new int[] { 1, 2, 3, 4};
		private string[] numberOfHumansDesc = new string[] { "1 Human Player", "2 Human Players", "3 Human Players", "4 Human Players" };

		private bool is3d = true;
		private bool[] is3dvalues = new bool[]{false, true };
		/// <summary>
		/// Menu value 0 is '3D' and 1 is '2D'; case 24 converts with Is3d ? 0 : 1 when reading and
		/// valueId == 0 when writing.
		/// </summary>
		private string[] is3dDesc = new string[] { "3D", "2D" };

		/// <summary>
		/// Values in NumberOfPlanetsTypes order, paired entry for entry with
		/// numberOfCelestialBodiesDesc.
		/// </summary>
		private int[] numberOfCelestialBodiesList = new int[] {949, 12, 45, 60, 4, 3, 2, 1, 0 };
		private string[] numberOfCelestialBodiesDesc = new string[] { "normal number of planets", "fewer planets", "lots of planets", "loads of planets", "four planets", "three planets", "two planets", "one planets", "no planets" };

		private double basicSize = 3.5d;
		/// <summary>
		/// Multipliers on basicSize chosen by stationSizeId; index 0 is 1 (normal ships), so the
		/// list is not sorted by size.
		/// </summary>
		private double[] stationSizeFactors = new double[] { 1d, 0.3d, 0.6d, 1.3d, 2.0d };
		private string[] stationSizesDesc = new string[] { "normal ships", "tiny ships", "small ships", "large ships", "mammoth ships" };
		/// <summary>
		/// Extra multiplier that StationSize and StationSizeFactor apply in 3D only; custom sizes
		/// are not scaled by it.
		/// </summary>
		public double stationSize3dFactor = 1.6d;
		private double stationSizeCustom = 1.0d;
		private double stationSizeFactorCustom = 1.0d;

		/// <summary>
		/// Index 0 is 3, the normal size, so the menu starts on the default; indexes 1, 2 and 3
		/// give 1, 2 and 5.
		/// </summary>
		private double[] weaponPackSizes = new double[] { 3d, 1d, 2d, 5d };
		private string[] weaponPackSizesDesc = new string[] { "normal sized weaponpack", "tiny weapon packs", "small weapon packs", "large weaponpacks" };

		private CpuSkillLevels cpuSkillLevel = CpuSkillLevels.SuperBot;
		/// <summary>
		/// Labels follow CpuSkillLevels order, so (int)cpuSkillLevel is the menu index.
		/// </summary>
		private string[] cpuSkillLevelDesc = new string[] { "CPU: 1) Randbot", "CPU: 2) AimBot", "CPU: 3) CleverBot", "CPU: 4) SuperBot", "CPU: 5) MegaBot", "CPU: 6) UberBot" };

		/// <summary>
		/// Indexes 5 and 6 give 0 and -0.5, labelled no gravity and reverse gravity.
		/// </summary>
		private double[] gravityFactors = new double[] { 1d, 2d, 5d, 0.5d, 0.1d, 0d, -0.5 };
		private string[] gravityFactorsDesc = new string[] { "normal gravity", "strong gravity", "insane gravity", "weaker gravity", "micro gravity", "no gravity", "reverse gravity" };


		private string[] gameModeDesc = new string[] { "Game: Single", "Game: Tournament"};
		/// <summary>
		/// Starts as Campaign, so ApplyGameType hands this object to the current campaign unless
		/// the mode is changed first.
		/// </summary>
		private GameTypes gameMode = GameTypes.Campaign;
		public string CampaignLevelName = "TargetPractice.3";

		/// <summary>
		/// Entry equals index + 1; NumberOfShipsPerPlayer may still lower it through the
		/// maxTotalShips cap.
		/// </summary>
		private int[] numberOfShipsPerPlayerList = new int[] { 1, 2, 3, 4, 5, 6 };
		private string[] numberOfShipsPerPlayerDesc = new string[] { "1 Ship/team", "2 Ships/team", "3 Ships/team", "4 Ships/team", "5 Ships/team", "6 Ships/team" };

		/// <summary>
		/// Index into numberOfGamesList, not a count: the start value 1 gives 5 games.
		/// </summary>
		private int numberOfGames = 1;
		private int[] numberOfGamesList = new int[] { 3, 5, 7, 10, 20, 50};
		private string[] numberOfGamesDesc = new string[] { "3 games", "5 games", "7 games", "10 games", "20 games", "50 games" };
		private int overrideNumberOfGamesValue = 1;

		/// <summary>
		/// Index into planetSizeList; 1 gives 1.0 (normal planets).
		/// </summary>
		private int planetSize = 1;
		private double[] planetSizeList = new double[] { 2d, 1d, 0.5d, 0.1d};
		private string[] planetSizeDesc = new string[] { "Large planets", "Normal planets", "Small planets", "Tiny planets" };
		private double overridePlanetSizeValue = 1d;

		public double ShipHealth = 30.0d;
		public double AIHealthFactor = 0.7d;

		/// <summary>
		/// Index shared by scenarioList and scenarioDesc, which have the same 20 entries in the
		/// same order; 19 is Test in both.
		/// </summary>
		private int scenario = 19;
		/// <summary>
		/// Inside this class the bare name Scenario in an expression binds to the Scenario
		/// property, so the initializer names the type through CylaTro.
		/// </summary>
		private Scenario.ScenarioType[] scenarioList = new Scenario.ScenarioType[] {CylaTro.Scenario.ScenarioType.Random,
																					CylaTro.Scenario.ScenarioType.AsteroidBelt,
																					CylaTro.Scenario.ScenarioType.Planetary, 
																					CylaTro.Scenario.ScenarioType.Jovian, 
																					CylaTro.Scenario.ScenarioType.Solar, 
																					CylaTro.Scenario.ScenarioType.StarCluster, 
																					CylaTro.Scenario.ScenarioType.Binary, 
																					CylaTro.Scenario.ScenarioType.Tripple, 
																					CylaTro.Scenario.ScenarioType.RedGiant, 
																					CylaTro.Scenario.ScenarioType.Supergiant, 
																					CylaTro.Scenario.ScenarioType.SuperBinary, 
																					CylaTro.Scenario.ScenarioType.WhiteDwarf, 
																					CylaTro.Scenario.ScenarioType.WhiteDwarfs, 
																					CylaTro.Scenario.ScenarioType.BlackHole, 
																					CylaTro.Scenario.ScenarioType.BlackHoles, 
																					CylaTro.Scenario.ScenarioType.WormHole, 
																					CylaTro.Scenario.ScenarioType.WormHoles, 
																					CylaTro.Scenario.ScenarioType.WhiteHole, 
																					CylaTro.Scenario.ScenarioType.WhiteHoles,
																					CylaTro.Scenario.ScenarioType.Test};
		private string[] scenarioDesc = new string[] { "Random", "AsteroidBelt", "Planetary", "Jovian", "Solar", "StarCluster", "Binary", "Tripple", "RedGiant", "Supergiant", "SuperBinary", "WhiteDwarf", "WhiteDwarfs", "BlackHole", "BlackHoles", "WormHole", "WormHoles", "WhiteHole", "WhiteHoles","Test"};

		private string[] wildcardPlanetsDesc = new string[] { "wildcard planets off", "some wildcard planets ", "lots of wildcard planets", "few wildcard planets" };
		private string[] turnLengthDesc = new string[] { "normal turns", "short turns", "tiny turns", "longer turns" };
		/// <summary>
		/// Longer makes GetItterationsToUse return 6000.
		/// </summary>
		private TurnLengthMode turnLength = TurnLengthMode.Longer;
		
		/// <summary>
		/// Index into numberOfTurnsList; the start value 2 gives 5.
		/// </summary>
		private int numberOfTurnsId = 2;
		private int[] numberOfTurnsList = new int[] { 1, 2, 5, 7, 10, 20, 50, 500 };
		private string[] numberOfTurnsDesc = new string[] { "1 turn", "3 turns", "5 turns", "7 turns", "10 turns", "20 turns", "50 turns", "500 turns" };

		private string[] maxPowUpsDesc = new string[] { "No Powup Limits", "1 Powup", "2 Powups", "3 Powups", "4 Powups", "5 Powups" };

		private string[] powupsSetDesc = new string[] { "No weapon drops", "Weapon drops rare", "Weapon drops common", "Adundance of weapon drops" };
		private PowupSchemes powupScheme = PowupSchemes.Rare;

		private string[] weaponSetDesc = new string[] { "classic weapons", "very basic weapons.", "basic weapons", "lots of weapons", "rockets only", "guns only", "bombs only", "cannons only", "limited ammo", "one of each", "infinate weapons", "basic cannon", "destructive weapons", "random mix", "random set" };
		private WeaponSets weaponSet = WeaponSets.Basic;

		private string[] planetMovementDesc = new string[] {"stationary planets", "very slow planets", "slow planets", "medium speed planets", "faster planets", "super fast planets" };
		private PlanetMovementTypes planetMovementType = PlanetMovementTypes.NormalSpeed;
		private bool doPlanetsMove = true;

		/// <summary>
		/// Changed only through PlanetMovementFactor, which keeps doPlanetsMove and onlyBulletsMove
		/// in step; SetPlanetMovement's cases range from 0 to 5.
		/// </summary>
		private double planetMovementFactor = 1.0d;

		private string[] shipMovementDesc = new string[] { "No Ship Movement", "Slow Movement", "Medium Movement", "Fast Movement", "Very Fast Movement" };
		private ShipMovementTypes shipMovementType = ShipMovementTypes.MediumControlled;
		private bool doShipsMove = true;
		
		/// <summary>
		/// Starts at 0.25 and changes only when ShipMovementFactor is set, which SetShipMovement
		/// does with values from 0 to 1.
		/// </summary>
		private double shipMovementFactor = 0.25d;

		private double collectableMovementFactor = 0.25d;

		public WinMessageTypes WinMessage = WinMessageTypes.LevelMessage;

		private string[] explosionsDesc = new string[] { "Standard Explosions", "Weak Explosions", "Strong Explosions", "Tiny and Weak Explosions", "Tiny Explosions", "Tiny but Strong Explosions", "Small and Weak Explosions", "Small Explosions", "Small but Strong Explosions", "Large but Weak Explosions", "Large Explosions", "Large and Strong Explosions", "Mammoth but weak Explosions", "Mammoth Explosions", "Mammoth and Strong Explosions" };
		private int[] explosionsImage = new int[] { }; 

		/// <summary>
		/// Index into zFactors; 2 gives 0.5, labelled 'Z-axis 1/2'.
		/// </summary>
		private int zFactorId = 2;
		private double[] zFactors = new double[] { 1.0d, 0.8d, 0.5d, 0.3d, 0.1d};
		private string[] zFactorsDesc = new string[] { "Square arena", "Normal", "Z-axis 1/2", "0.3 zaxis", "0.1 z-axis" };

		/// <summary>
		/// Indexes 5 to 7 are negative and labelled as damage; index 0 gives no change.
		/// </summary>
		private double[] healingFactors = new double[] { 0.0d, 0.005d, 0.02d, 0.05d, 0.1d, -0.005d, -0.01d, -0.02d};
		private string[] healingFactorsDesc = new string[] { "No auto healing", "slight healing", "slow healing", "fast healing", "very fast healing", "slow damage", "faster damage", "rapid damage" };

		private string[] teamPositioningDesc = new string[] { "No team clustering", "Tight clustering", "Standard Clustering", "Loose Clustering" };

		
		#endregion

		#region Methods

		/// <summary>
		/// Equals the highest setting index, which is also the number of cases 1 to 27 in the
		/// switches.
		/// </summary>
		public int NumberOfSettings
		{
			get { return numberOfSettings; }
		}

		/// <summary>
		/// Snapshot of one menu option: settingValue is copied out when built, while enumValues
		/// refers to the same label array GameSettings holds. Because this is a struct,
		/// IncrementAndSave changes only the copy it runs on plus the parent's field, so other
		/// copies keep the old value.
		/// </summary>
		public struct Setting
		{

			public int id;
			public string name;
			public int settingValue;
			public GameSettings parent;
			public string[] enumValues;

			public string GetDesc()
			{
				// A value the menu has no text for, such as a campaign level's weapon set, is blank.
				return settingValue < enumValues.Length ? enumValues[settingValue] : string.Empty;
			}

			/// <summary>
			/// Example: Number of Players has three labels; value 2 steps to 3, which is not below
			/// 3, so it wraps to 0 and SetValueOfIndex(1, 0) then gives 2 players.
			/// </summary>
			public void IncrementAndSave()
			{
				settingValue = settingValue + 1;

				if (settingValue >= enumValues.Length)
				{
					settingValue = 0;
				}


				// Writes through the same id that built this Setting; without it the new value
				// would live only in this struct copy.
				parent.SetValueOfIndex(id, settingValue);
			}


		}

		/// <summary>
		/// The check lets 0 through numberOfSettings inclusive pass; anything else throws
		/// ArgumentOutOfRangeException before GetValueForIndex runs.
		/// </summary>
		public Setting GetSettingById(int index)
		{
			if (index < 0 || index > numberOfSettings)
			{
				throw new System.ArgumentOutOfRangeException();
			}

			return GetValueForIndex(index);
		}

		public List<Setting> GetSettingsList()
		{
			return new List<Setting>();
		}

		/// <summary>
		/// Builds a new Setting on each call. Case order does not matter, only case numbers, and
		/// each number must mean the same option in SetValueOfIndex. Enum options are cast to int,
		/// so each enum's member order must match its label array.
		/// </summary>
		private Setting GetValueForIndex(int index)
		{
			Setting s = new Setting();
			s.parent = this;
			s.id = index;

			switch (index)
			{
				case 11:
					s.name = "game mode";
					s.settingValue = (int)GameMode;
					// settingValue is the GameTypes value and SetValueOfIndex casts it back; the
					// labels come from MiscHelperMethods.GetStringArray over the enum type.
					s.enumValues = MiscHelperMethods.GetStringArray(typeof(GameTypes));
					break;



				case 1:
					s.name = "Number of Players";
					s.settingValue = numberOfPlayersId;
					s.enumValues = numberOfPlayersDesc;
					break;

				case 2:
					s.name = "Number of Humans";
					// Exposes the stored index (0 for one human), which lines up with
					// numberOfHumansDesc.
					s.settingValue = numberOfHumans;
					s.enumValues = numberOfHumansDesc;
					break;



				case 3:
					s.name = "Ships/player";
					s.settingValue = numberOfShipsPerPlayerId;
					s.enumValues = numberOfShipsPerPlayerDesc;
					break;

				case 4:
					s.name = "Number of Planets";
					s.settingValue = numberOfCelestialBodiesId;
					s.enumValues = numberOfCelestialBodiesDesc;
					break;

				case 5:
					s.name = "AI Skill";
					s.settingValue = (int)cpuSkillLevel;
					s.enumValues = cpuSkillLevelDesc;
					break;

				case 6:
					s.name = "Ship Size";
					s.settingValue = stationSizeId;
					s.enumValues = stationSizesDesc;
					break;

				case 12:
					s.name = "Number of games";
					s.settingValue = numberOfGames;
					s.enumValues = numberOfGamesDesc;
					break;




				case 7:
					s.name = "Scenario";
					s.settingValue = GetScenarioIndex();
					s.enumValues = scenarioDesc;
					break;

				case 13:
					s.name = "Gravity Strength";
					s.settingValue = gravityFactor;
					s.enumValues = gravityFactorsDesc;
					break;

				case 8:
					s.name = "Planet Size";
					s.settingValue = planetSize;
					s.enumValues = planetSizeDesc;
					break;

				case 9:
					s.name = "Wild card planets";
					s.settingValue = (int)wildcardPlanets;
					s.enumValues = wildcardPlanetsDesc;
					break;


				case 10:
					s.name = "Turn Length";
					s.settingValue = (int)turnLength;
					s.enumValues = turnLengthDesc;
					break;

				

				case 14:
					s.name = "Ship Movement";
					s.settingValue = (int)ShipMovementType;
					s.enumValues = shipMovementDesc;
					break;

				case 15:
					s.name = "Planet Movement";
					s.settingValue = (int)planetMovementType;
					s.enumValues = planetMovementDesc;
					break;

				//powupscheme
				case 16:
					s.name = "Powups";
					s.settingValue = (int)PowupScheme;
					s.enumValues = powupsSetDesc;
					break;

				//DestructablePlanets
				case 17:
					s.name = "Destructable Planets";
					s.settingValue = (int)destructablePlanets;
					s.enumValues = destructablePlanetsDesc;
					break;

				case 18:
					s.name = "Weapon set";
					s.settingValue = (int)weaponSet;
					s.enumValues = weaponSetDesc;
					break;



				case 19:
					s.name = "Number of turns in game";
					s.settingValue = numberOfTurnsId;
					s.enumValues = numberOfTurnsDesc;
					break;

				case 20:
					s.name = "Weapon pack size";
					s.settingValue = weaponPackSize;
					s.enumValues = weaponPackSizesDesc;
					break;

				case 21:
					s.name = "Explosions";
					s.settingValue = (int)explosions;
					s.enumValues = explosionsDesc;
					break;

				case 22:
					s.name = "Healing";
					s.settingValue = healingFactor;
					s.enumValues = healingFactorsDesc;
					break;


				case 23:
					s.name = "TeamPositioning";
					s.settingValue = (int)teamPositioning;
					s.enumValues = teamPositioningDesc;
					break;

				case 24:
					s.name = "Is3d";
					// Maps true to 0 so that is3dDesc[0], '3D', is shown.
					s.settingValue = Is3d ? 0 : 1;
					s.enumValues = is3dDesc;
					break;


				case 25:
					s.name = "Max Pow Ups";
					s.settingValue = maxPowUps;
					s.enumValues = maxPowUpsDesc;
					break;

				case 26:
					s.name = "ZFactor";
					s.settingValue = zFactorId;
					s.enumValues = zFactorsDesc;
					break;

				case 27:
					s.name = "Bullet Clear Up";
					// bulletCleanupMode and its labels are declared near the end of the class;
					// field order does not matter here.
					s.settingValue = (int)bulletCleanupMode;
					s.enumValues = bulletCleanupModeDesc;
					break;


			}



			return s;
		}

		/// <summary>
		/// Inverse of GetValueForIndex: stores a menu index into the matching field. Values are
		/// stored without range checks, so callers must pass an index inside the matching label
		/// array; setting numbers with no case fall through and change nothing.
		/// </summary>
		public void SetValueOfIndex(int index, int valueId)
		{
			switch (index)
			{
				case 11:
					gameMode = (GameTypes)valueId;
					break;

				case 1:
					// Goes through the setter so the menu's pick clears the player count override.
					SetNumberOfPlayersId(valueId);
					break;

				case 2:
					numberOfHumans = valueId;
					break;


				case 3:
					// Clears the ships override, so the menu choice replaces a count set by
					// SetNumberOfShipsPerPlayer.
					SetNumberOfShipsPerPlayerById(valueId);
					break;

				case 4:
					numberOfCelestialBodiesId = valueId;
					break;

				case 5:
					cpuSkillLevel = (CpuSkillLevels)valueId;
					break;

				case 6:
					stationSizeId = valueId;
					break;

				case 12:
					// Only the index changes; while overrideNumberOfGames is set, NumberOfGames
					// keeps returning overrideNumberOfGamesValue.
					numberOfGames = valueId;
					break;

				case 7:
					scenario = valueId;
					break;

				case 13:
					gravityFactor = valueId;
					break;

				case 8:
					planetSize = valueId;
					break;

				case 9:
					wildcardPlanets = (WildCardPlanetsMode)valueId;
					break;

				case 10:
					turnLength = (TurnLengthMode)valueId;
					break;

				case 14:
					// Assigned through the property so ShipMovementFactor, DoShipsMove and
					// OnlyBulletsMove are recomputed with it.
					ShipMovementType = (ShipMovementTypes)valueId;
					break;

				case 15:
					// Through the property, so PlanetMovementFactor, DoPlanetsMove and
					// OnlyBulletsMove follow the new type.
					PlanetMovementType = (PlanetMovementTypes)valueId;
					break;

				case 16:
					powupScheme = (PowupSchemes)valueId;
					break;

				case 17:
					destructablePlanets = (DestructablePlanetsMode)valueId;
					break;

				case 18:
					weaponSet = (WeaponSets)valueId;
					break;

				case 19:
					numberOfTurnsId = valueId;
					break;

				case 20:
					weaponPackSize = valueId;
					break;

				case 21:
					explosions = (ExplosionStyles)valueId;
					break;

				case 22:
					healingFactor = valueId;
					break;

				case 23:
					teamPositioning = (TeamPositioningSchemes)valueId;
					break;

				case 24:
					// Menu value 0 is '3D', any other value 2D.
					is3d = valueId == 0;
					break;

				case 25:
					maxPowUps = valueId;
					break;

				case 26:
					zFactorId = valueId;
					break;

				case 27:
					bulletCleanupMode = (BulletCleanupModes)valueId;
					break;
			}


		}

		#region preGameMethods

		/// <summary>
		/// Each quick preset rewrites gameMode to Tournament, so calling this a second time changes
		/// nothing. NumberOfHumans must already be set, because most presets derive the player
		/// count from it.
		/// </summary>
		public void ApplyGameType()
		{
			if (gameMode == GameTypes.Campaign)
			{
				// Runs before the quick-preset chain and is not part of it, so the chain then
				// tests gameMode as the campaign left it.
				Campaign.Current().ApplyGameSettings(this);
			}


			if (gameMode == GameTypes.VeryEasyQuick)
			{
				gameMode = GameTypes.Tournament;

				// One human gets one CPU opponent: NumberOfPlayers = 2 stores id 0 and clears the
				// player override. With 3 humans the setter stores id 1, and the getter reads 3.
				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 2;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}

				ShipMovementType = ShipMovementTypes.None;
				// These are raw index writes: planetSize 2 is 0.5 (small planets), stationSizeId 4
				// is 2.0 (mammoth ships), gravityFactor 3 is 0.5 (weaker gravity).
				planetSize = 2;
				stationSizeId = 4;
				gravityFactor = 3;
				cpuSkillLevel = CpuSkillLevels.AimBot;
				// Sets the ships override, so the maxTotalShips cap in NumberOfShipsPerPlayer does
				// not apply to presets.
				SetNumberOfShipsPerPlayer(1);
				explosions = ExplosionStyles.Large;
				weaponSet = WeaponSets.VeryBasic;
				powupScheme = PowupSchemes.None;
				// Index 0 gives 3 games unless a games override is active.
				numberOfGames = 0;

				// Set through the property so PlanetMovementFactor and DoPlanetsMove change with it.
				PlanetMovementType = PlanetMovementTypes.None;
				destructablePlanets = DestructablePlanetsMode.Fragile;

				is3d = false;

				//ai difficulty 2
			}
			else if (gameMode == GameTypes.EasyQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 2;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}

				ShipMovementType = ShipMovementTypes.MediumControlled;
				planetSize = 2;
				stationSizeId = 3;
				gravityFactor = 3;
				cpuSkillLevel = CpuSkillLevels.CleverBot;
				SetNumberOfShipsPerPlayer(1);
				numberOfGames = 1;
				explosions = ExplosionStyles.Large;
				weaponSet = WeaponSets.Cannon;
				powupScheme = PowupSchemes.Abundant;
				// Index 3 gives a weapon pack size of 5 (large weaponpacks).
				weaponPackSize = 3;

				PlanetMovementType = PlanetMovementTypes.None;
				destructablePlanets = DestructablePlanetsMode.Weak;

				is3d = false;

			}
			else if (gameMode == GameTypes.SniperQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 2;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}


				ShipMovementType = ShipMovementTypes.SlowControlled;
				planetSize = 1;
				stationSizeId = 1;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.SuperBot;
				explosions = ExplosionStyles.Small;
				SetNumberOfShipsPerPlayer(2);
				numberOfGames = 5;
				weaponSet = WeaponSets.BasicCannonOnly;
				powupScheme = PowupSchemes.None;

				PlanetMovementType = PlanetMovementTypes.None;
				destructablePlanets = DestructablePlanetsMode.Normal;

				is3d = false;

			}
			else if (gameMode == GameTypes.ExplosiveQuick)
			{
				gameMode = GameTypes.Tournament;
				// Four players whatever the human count.
				NumberOfPlayers = 4;

				ShipMovementType = ShipMovementTypes.FastControlled;
				planetSize = 1;
				stationSizeId = 3;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.CleverBot;
				// MammothAndStrong gives size factor 3.0, damage factor 3.0 and impulse factor 5.0
				// in the explosion methods below.
				explosions = ExplosionStyles.MammothAndStrong;
				SetNumberOfShipsPerPlayer(2);
				numberOfGames = 3;
				weaponSet = WeaponSets.Explosive;
				powupScheme = PowupSchemes.Abundant;
				weaponPackSize = 3;

				PlanetMovementType = PlanetMovementTypes.Fast;

				is3d = true;

			}
			else if (gameMode == GameTypes.StandardQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					// One or two humans both give three players; with 3 or 4 humans the player
					// count equals the human count.
					NumberOfPlayers = 3;
				}
				else if (NumberOfHumans == 2)
				{
					NumberOfPlayers = 3;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}
				ShipMovementType = ShipMovementTypes.MediumControlled;
				planetSize = 1;
				stationSizeId = 4;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.CleverBot;
				explosions = ExplosionStyles.Normal;
				SetNumberOfShipsPerPlayer(1);
				numberOfGames = 3;
				weaponSet = WeaponSets.Classic;
				powupScheme = PowupSchemes.Common;
				weaponPackSize = 0;
				PlanetMovementType = PlanetMovementTypes.None;

				is3d = false;

			}
			else if (gameMode == GameTypes.ExpertQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 3;
				}
				else if (NumberOfHumans == 2)
				{
					NumberOfPlayers = 3;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}

				ShipMovementType = ShipMovementTypes.MediumControlled;
				planetSize = 1;
				stationSizeId = 2;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.MegaBot;
				explosions = ExplosionStyles.Normal;
				SetNumberOfShipsPerPlayer(2);
				// Index 4 gives 20 games.
				numberOfGames = 4;
				weaponSet = WeaponSets.Classic;
				powupScheme = PowupSchemes.Rare;
				weaponPackSize = 2;
				PlanetMovementType = PlanetMovementTypes.Slow;

				is3d = true;

			}
			else if (gameMode == GameTypes.MasterQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 3;
				}
				else if (NumberOfHumans == 2)
				{
					NumberOfPlayers = 3;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}

				ShipMovementType = ShipMovementTypes.MediumControlled;
				planetSize = 1;
				stationSizeId = 1;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.MegaBot;
				explosions = ExplosionStyles.Normal;
				SetNumberOfShipsPerPlayer(3);
				numberOfGames = 4;
				weaponSet = WeaponSets.Classic;
				powupScheme = PowupSchemes.Rare;
				weaponPackSize = 1;
				PlanetMovementType = PlanetMovementTypes.NormalSpeed;

				is3d = true;

			}
			else if (gameMode == GameTypes.DebugQuick)
			{
				gameMode = GameTypes.Tournament;

				if (NumberOfHumans == 1)
				{
					NumberOfPlayers = 3;
				}
				else if (NumberOfHumans == 2)
				{
					NumberOfPlayers = 3;
				}
				else
				{
					NumberOfPlayers = NumberOfHumans;
				}

				ShipMovementType = ShipMovementTypes.FastControlled;
				planetSize = 1;
				stationSizeId = 0;
				gravityFactor = 0;
				cpuSkillLevel = CpuSkillLevels.UberBot;
				explosions = ExplosionStyles.Normal;
				SetNumberOfShipsPerPlayer(1);
				numberOfGames = 3;
				weaponSet = WeaponSets.InfinateEverything;
				powupScheme = PowupSchemes.Common;
				weaponPackSize = 0;
				PlanetMovementType = PlanetMovementTypes.NormalSpeed;

				// Index 19 picks Test from scenarioList.
				scenario = 19;

				is3d = true;

			}


		}

		
		#region Destructable Planets
		public bool ArePlanetsDestructable
		{
			// False only for Indestructable; Tough still counts as destructable, with damage
			// factor 0.1.
			get { return destructablePlanets != DestructablePlanetsMode.Indestructable; }


		}

		public void SetDestructablePlanets(int number)
		{
			// No range check; a value outside 0 to 4 is a mode GetPlanetDamageFactor sends to its
			// default of 0, while ArePlanetsDestructable still returns true.
			destructablePlanets = (DestructablePlanetsMode)number;
		}

		public void SetDestructablePlanets(DestructablePlanetsMode newMode)
		{
			destructablePlanets = newMode;
		}

		public double GetPlanetDamageFactor()
		{
			// Multiplier by mode, from 0 for Indestructable up to 10 for Fragile; Normal is 1.
			switch (destructablePlanets)
			{
				case DestructablePlanetsMode.Indestructable:
					return 0d;
				
				case DestructablePlanetsMode.Tough:
					return 0.1;

				case DestructablePlanetsMode.Normal:
					return 1d;

				case DestructablePlanetsMode.Weak:
					return 2d;

				case DestructablePlanetsMode.Fragile:
					return 10d;

				default:
					return 0d;
			}

		}
		#endregion


		#region You
		/// <summary>
		/// Makes NumberOfPlayers return this number directly, bypassing numberOfPlayersList and its
		/// 2 to 4 range.
		/// </summary>
		public void SetNumberOfPlayersOverride(int number)
		{
			NumberOfPlayersIsOverride = true;
			OverrideNumberOfPlayers = number;
		}

		public int NumberOfPlayers
		{
			get
			{
				// The override flag starts true with a value of 1, so until the setter or menu
				// index 1 is used this returns 1, not a list entry.
				if (NumberOfPlayersIsOverride)
				{
					return OverrideNumberOfPlayers;
				}
				else
				{
					return numberOfPlayersList[numberOfPlayersId];
				}
			}

			set
			{
				// Maps a player count to its list index: 2, 3 and 4 become 0, 1 and 2; any other
				// count stores an index outside numberOfPlayersList. It also clears the player
				// override.
				SetNumberOfPlayersId(value - 2);
			}
		}

		private void SetNumberOfPlayersId(int number)
		{
			NumberOfPlayersIsOverride = false;
			numberOfPlayersId = number;
		}

		public int NumberOfHumans
		{
			get
			{
				// numberOfHumans is an index, so a stored 0 reads as 1 human.
				return numberOfHumansList[numberOfHumans];
			}

			set
			{
				// Counts 1 to 4 become indexes 0 to 3.
				SetNumberOfHumans(value - 1);
			}
		}

		private void SetNumberOfHumans(int number)
		{
			numberOfHumans = number;
		}
		#endregion

		public bool Is3d
		{
			get
			{
				return is3d;
			}

		}

		public bool Is2d
		{
			get
			{
				return !is3d;
			}

		}

		public void SetIs3d(bool isIt)
		{
			is3d = isIt;
		}

		#region Number of Planets
		public int MaxNumberOfCelestialBodies
		{
			get
			{
				// Example: id 4 (four planets) gives 4, id 8 gives 0.
				return numberOfCelestialBodiesList[numberOfCelestialBodiesId];
			}
		}

		private void SetMaxNumberOfPlanetsId(int id)
		{
			numberOfCelestialBodiesId = id;
		}

		private void SetMaxNumberOfPlanetsByType(NumberOfPlanetsTypes type)
		{
			// Relies on NumberOfPlanetsTypes being in the same order as
			// numberOfCelestialBodiesList.
			numberOfCelestialBodiesId = (int)type;
		}

		public NumberOfPlanetAdjustTypes NumberOfPlanetsAdjustment
		{
			get
			{
				// Only the first four ids have their own adjustment; Four, Three, Two, One and
				// None all fall to LoadsLess.
				switch (numberOfCelestialBodiesId)
				{
					case (int)NumberOfPlanetsTypes.Normal:
						return NumberOfPlanetAdjustTypes.Normal;
					case (int)NumberOfPlanetsTypes.Fewer:
						return NumberOfPlanetAdjustTypes.Less;
					case (int)NumberOfPlanetsTypes.More:
						return NumberOfPlanetAdjustTypes.More;
					case (int)NumberOfPlanetsTypes.LoadsMore:
						return NumberOfPlanetAdjustTypes.LoadsMore;
					default:
						return NumberOfPlanetAdjustTypes.LoadsLess;
				}
			}
		}

		public double NumberOfPlanetsAdjustmentFactor
		{
			get
			{
				// Same grouping as NumberOfPlanetsAdjustment: id 2 (More) gives 2.0, while id 5
				// (three planets) falls to the default 0.2.
				switch (numberOfCelestialBodiesId)
				{
					case (int)NumberOfPlanetsTypes.Normal:
						return 1.0d;
					case (int)NumberOfPlanetsTypes.Fewer:
						return 0.5d;
					case (int)NumberOfPlanetsTypes.More:
						return 2.0d;
					case (int)NumberOfPlanetsTypes.LoadsMore:
						return 5.0d;
					default:
						return 0.2d;
				}
			}
		}
		#endregion

		#region Station Size

		public double StationSize
		{
			get
			{
				// A custom size is returned as given, whatever Is3d says.
				if (stationSizeIsCustom)
				{
					return stationSizeCustom;
				}
				else
				{
					// Example: stationSizeId 2 is 0.6, so 2D gives 3.5 * 0.6 = 2.1 and 3D gives
					// 1.6 * 3.5 * 0.6 = 3.36.
					return Is3d ? stationSize3dFactor * basicSize * stationSizeFactors[stationSizeId] : basicSize * stationSizeFactors[stationSizeId];
				}
			}
		}

		public double StationSizeFactor
		{
			get
			{
				if (stationSizeIsCustom)
				{
					return stationSizeFactorCustom;
				}
				else
				{
					// Same as StationSize without basicSize: id 2 gives 0.6 in 2D and 0.96 in 3D.
					return Is3d ? stationSize3dFactor * stationSizeFactors[stationSizeId] : stationSizeFactors[stationSizeId];
				}
			}
		}

		public void SetStationSizeCustom(double newSize, double newFactor)
		{
			// Both values are used as given, with no 3D scaling; nothing in this class clears
			// stationSizeIsCustom once it is set.
			stationSizeCustom = newSize;
			stationSizeFactorCustom = newFactor;
			stationSizeIsCustom = true;
		}

		#endregion

		#region Weapon Pack Size

		public double WeaponPackSize
		{
			get
			{
				// Example: index 3 gives 5 and index 0 gives 3.
				return weaponPackSizes[weaponPackSize];

			}


		}

		private void SetWeaponPackSize(int id)
		{
			weaponPackSize = id;
		}

		#endregion

		#region Cpu Skill Level

		public CpuSkillLevels CpuSkillLevel
		{
			get
			{
				return cpuSkillLevel;
			}
		}

		public void SetCpuSkillLevels(CpuSkillLevels level)
		{
			cpuSkillLevel = level;
		}
		#endregion

		#region Gravity
		//grav 1 is normal
		public double GravityFactor
		{
			get
			{
				// Example: index 6 gives -0.5, index 0 gives 1.
				return gravityFactors[gravityFactor];
			}

		}

		public void SetGravityFactor(int gravityFactor)
		{
			this.gravityFactor = gravityFactor;
		}
		#endregion

		#region GameType
		public bool IsMultiGame()
		{
			// Quick types count only after ApplyGameType has turned them into Tournament; before
			// that this returns false for them.
			return ((GameMode == GameTypes.Campaign) || (GameMode == GameTypes.Tournament));
		}

		//multiGameMode
		public GameTypes GameMode
		{
			get { return gameMode; }
			set { gameMode = value; }
		}

		public void SetGameMode(int gameModeId)
		{
			gameMode = (GameTypes)gameModeId;
		}
		#endregion

		#region Number of ships per player
		//	numberOfShipsPerPlayer
		public int NumberOfShipsPerPlayer
		{
			// The cap uses integer division: 3 players asking for 6 ships is 18, above 16, so 16 /
			// 3 gives 5 each.
			get
			{
				if (overrideShipsPerPlayer)
				{
					return overrideValueShipsPerPlayer;
				}
				else
				{
					// Example: ship option index 5 (6 ships) with 4 players gives 6 * 4 = 24, which
					// is above maxTotalShips (16), so 16 / 4 = 4 is returned.
					return (numberOfShipsPerPlayerList[numberOfShipsPerPlayerId] * NumberOfPlayers) > maxTotalShips ? maxTotalShips / NumberOfPlayers : numberOfShipsPerPlayerList[numberOfShipsPerPlayerId];
				}
			}
		}

		public void SetNumberOfShipsPerPlayerById(int id)
		{
			// Returns to the list index and its cap; the menu uses this through SetValueOfIndex
			// case 3.
			overrideShipsPerPlayer = false;
			numberOfShipsPerPlayerId = id;
		}

		public void SetNumberOfShipsPerPlayer(int number)
		{
			// Fixed count per player, returned without the maxTotalShips cap.
			overrideShipsPerPlayer = true;
			overrideValueShipsPerPlayer = number;
		}
		#endregion

		#region Number of Games
		public int NumberOfGames
		{
			get
			{
				if (overrideNumberOfGames)
				{
					return overrideNumberOfGamesValue;
				}
				else
				{
					// Index lookup, used only while no games override is set.
					return numberOfGamesList[numberOfGames];
				}

			}
		}

		private void SetNumberOfGames(int index)
		{
			// Clears the override so the list index is read again.
			overrideNumberOfGames = false;

			numberOfGames = index;
		}

		public void SetOverrideNumberOfGames(int number)
		{
			overrideNumberOfGamesValue = number;
			overrideNumberOfGames = true;
		}
		#endregion

		#region Planet Size
		public double PlanetSize
		{
			get
			{
				if (overridePlanetSize)
				{
					// The override is a size value, not an index into planetSizeList.
					return overridePlanetSizeValue;
				}
				else
				{
					return planetSizeList[planetSize];
				}
			}
		}

		private void SetPlanetSize(int index)
		{
			overridePlanetSize = false;

			planetSize = index;
		}

		public void SetOverridePlanetSize(double overrideSize)
		{
			overridePlanetSize = true;
			overridePlanetSizeValue = overrideSize;
		}
		#endregion


		#region SCENARIO
		public Scenario.ScenarioType Scenario
		{
			get
			{
				// Resolves the stored index through scenarioList; GetValueForIndex reports the raw
				// index instead.
				return scenarioList[scenario];
			}
		}

		private int GetScenarioIndex()
		{
			return scenario;
		}

		private void SetScenario(int index)
		{
			scenario = index;
		}


		#endregion

		#region Wildcard Planets

		public WildCardPlanetsMode WildcardPlanets
		{
			get { return wildcardPlanets; }
			set { wildcardPlanets = value; }
		}

		public void SetWildcardPlanets(int wildcardPlanetsId)
		{
			this.WildcardPlanets = (WildCardPlanetsMode)wildcardPlanetsId;
		}

		#endregion

		#region Turn Length
		//turnLength
		public TurnLengthMode TurnLength
		{
			get { return turnLength; }
			set { turnLength = value; }
		}

		public void SetTurnLength(int turnLengthId)
		{
			this.TurnLength = (TurnLengthMode)turnLengthId;
		}

		public int GetItterationsToUse()
		{
			// Fixed iteration counts per turn length; any value outside the enum falls back to
			// 2500, the same as Normal.
			switch (this.TurnLength)
			{
				case TurnLengthMode.Normal:
					return 2500;
				case TurnLengthMode.Longer:
					return 6000;
				case TurnLengthMode.Short:
					return 1000;
				case TurnLengthMode.Tiny:
					return 500;
				default:
					return 2500;
			}
		}
		#endregion

		#region Number Of Turns
		public int NumberOfTurns
		{
			get
			{
				// Example: id 7 gives 500.
				return numberOfTurnsList[numberOfTurnsId];
			}


		}

		private void SetNumberOfTurns(int index)
		{
			numberOfTurnsId = index;
		}
		#endregion

		#region MaxPowUps

		public int MaxPowUps
		{
			get
			{
				return maxPowUps;
			}
		}

		public void SetMaxPowUps(int theMaxPowUps)
		{
			maxPowUps = theMaxPowUps;
		}
		#endregion

		#region powup scheme
		public PowupSchemes PowupScheme
		{
			get { return powupScheme; }
			set { powupScheme = value; }
		}

		public void SetPowupScheme(int powupSchemeId)
		{
			this.PowupScheme = (PowupSchemes)powupSchemeId;
		}
		#endregion

		#region weaponSet
		public static WeaponSets GetWeaponSetByName(string name)
		{
			// Static pass-through to WeaponCollection; it reads no instance state.
			return WeaponCollection.GetWeaponSetByName(name);
		}

		public WeaponSets WeaponSet
		{
			get { return weaponSet; }
			set { weaponSet = value; }
		}

		public void SetWeaponSet(int weaponSetId)
		{
			this.WeaponSet = (WeaponSets)weaponSetId;
		}
		#endregion



		#region Planet Movement
		public PlanetMovementTypes PlanetMovementType
		{
			get { return planetMovementType; }
			set
			{
				// The type field is written here and again inside SetPlanetMovement; an int
				// outside 0 to 5 keeps the type but leaves PlanetMovementFactor and DoPlanetsMove
				// unchanged.
				planetMovementType = value;
				SetPlanetMovement((int)value);
			}
		}

		public void SetPlanetMovement(int planetMovementId)
		{
			// Each case sets the type and assigns through PlanetMovementFactor, so DoPlanetsMove
			// and OnlyBulletsMove follow.
			switch (planetMovementId)
			{
				case 0:
					planetMovementType = PlanetMovementTypes.None;
					PlanetMovementFactor = 0.0d;
					break;

				case 1:
					planetMovementType = PlanetMovementTypes.VerySlow;
					PlanetMovementFactor = 0.2d;
					break;

				case 2:
					planetMovementType = PlanetMovementTypes.Slow;
					PlanetMovementFactor = 0.5d;
					break;

				case 3:
					planetMovementType = PlanetMovementTypes.NormalSpeed;
					PlanetMovementFactor = 1.0d;
					break;

				case 4:
					planetMovementType = PlanetMovementTypes.Fast;
					PlanetMovementFactor = 2.0d;
					break;

				case 5:
					planetMovementType = PlanetMovementTypes.VeryFast;
					PlanetMovementFactor = 5.0d;
					break;
			}
		}
		#endregion

		#region Ship Movement

		//DONT SET THESE EXTERNALLY SET THE ONE ABOVE
		public bool OnlyBulletsMove
		{
			get { return onlyBulletsMove; }
			// A direct write lasts only until either movement factor is set again, since both
			// setters recompute this flag.
			set { onlyBulletsMove = value; }
		}

		//DONT SET THESE EXTERNALLY SET THE ONE ABOVE
		public bool DoPlanetsMove
		{
			get { return doPlanetsMove; }
			set { doPlanetsMove = value; }
		}

		public double PlanetMovementFactor
		{
			get { 	return planetMovementFactor;	}
			set
			{   
				planetMovementFactor = value;
				// Any nonzero factor, negative included, counts as moving.
				DoPlanetsMove = (planetMovementFactor != 0.0d);
				// Uses the current ship flag, so once ships are set to None, setting planets to
				// None makes OnlyBulletsMove true, as VeryEasyQuick does; the order of the two
				// calls does not matter.
				OnlyBulletsMove = !DoPlanetsMove && !DoShipsMove;
			}
		}

		public ShipMovementTypes ShipMovementType
		{
			get { return shipMovementType; }
			set
			{
				shipMovementType = value;
				SetShipMovement((int)shipMovementType);
			}
		}

		public void SetShipMovement(int shipMovementId)
		{
			// Assigning ShipMovementFactor already recomputes doShipsMove and OnlyBulletsMove; the
			// direct assignments after it give the same result for cases 1 to 4. Case 0 leaves
			// OnlyBulletsMove as the property computed it, true only if planets are also still. An
			// id outside 0 to 4 changes nothing.
			switch (shipMovementId)
			{
				case 0:
					shipMovementType = ShipMovementTypes.None;
					ShipMovementFactor = 0.0d;
					DoShipsMoveByGravity = false;
					doShipsMove = false;
					break;

				case 1:
					shipMovementType = ShipMovementTypes.SlowControlled;
					ShipMovementFactor = 0.08d;
					onlyBulletsMove = false;
					DoShipsMoveByGravity = false;
					doShipsMove = true;
					break;

				case 2:
					shipMovementType = ShipMovementTypes.MediumControlled;
					ShipMovementFactor = 0.15d;
					onlyBulletsMove = false;
					DoShipsMoveByGravity = false;
					doShipsMove = true;
					break;

				case 3:
					shipMovementType = ShipMovementTypes.FastControlled;
					ShipMovementFactor = 0.3d;
					onlyBulletsMove = false;
					DoShipsMoveByGravity = false;
					doShipsMove = true;
					break;

				case 4:
					shipMovementType = ShipMovementTypes.VFastControlled;
					ShipMovementFactor = 1.0d;
					onlyBulletsMove = false;
					DoShipsMoveByGravity = false;
					doShipsMove = true;
					break;
			}

		}


		//messily set by itself really		
		public double ShipMaxSpeedFactor
		{
			get { return shipMaxSpeedFactor; }
			set { shipMaxSpeedFactor = value; }
		}

		public double ShipFrictionFactor
		{
			get { return shipFrictionFactor; }
			set { shipFrictionFactor = value; }
		}

		//set by other method
		public bool DoShipsMove
		{
			get { return doShipsMove; }
			set { doShipsMove = value; }
		}

		public bool DoShipsMoveByGravity
		{
			get { return doShipsMoveByGravity; }
			set { doShipsMoveByGravity = value; }
		}


		//only this is set directly	
		public double ShipMovementFactor
		{
			get { return shipMovementFactor; }
			set
			{
				shipMovementFactor = value;
				// Same coupling as PlanetMovementFactor: 0.15 sets DoShipsMove true and
				// OnlyBulletsMove false.
				DoShipsMove = (ShipMovementFactor != 0.0d);
				OnlyBulletsMove = !DoPlanetsMove && !DoShipsMove;
			}
		}
	#endregion

		public double CollectableMovementFactor
		{
			get { return collectableMovementFactor; }
			set { collectableMovementFactor = value; }
		}

		public ExplosionStyles Explosions
		{
			get { return explosions; }
		}

		public void SetExplosions(ExplosionStyles explosionsSet)
		{
			explosions = explosionsSet;
		}

		public double GetExplosionDamageFactor()
		{
			// Plain sizes give 1.0, the five Strong styles 3.0, and every Weak style falls through
			// to 0.3.
			if ((explosions == ExplosionStyles.Large)
				|| (explosions == ExplosionStyles.Mammoth)
				|| (explosions == ExplosionStyles.Normal)
				|| (explosions == ExplosionStyles.Small)
				|| (explosions == ExplosionStyles.Tiny))
			{
				return 1.0d;
			}
			else if ((explosions == ExplosionStyles.LargeAndStrong)
				|| (explosions == ExplosionStyles.MammothAndStrong)
				|| (explosions == ExplosionStyles.Strong)
				|| (explosions == ExplosionStyles.SmallAndStrong)
				|| (explosions == ExplosionStyles.TinyAndStrong))
			{
				return 3.0d;
			}

			return 0.3d;
		}

		public double GetExplosionImpulseFactor()
		{
			// Same grouping as GetExplosionDamageFactor, with 5.0 for Strong styles and 0.1 for
			// Weak ones.
			if ((explosions == ExplosionStyles.Large)
				|| (explosions == ExplosionStyles.Mammoth)
				|| (explosions == ExplosionStyles.Normal)
				|| (explosions == ExplosionStyles.Small)
				|| (explosions == ExplosionStyles.Tiny))
			{
				return 1.0d;
			}
			else if ((explosions == ExplosionStyles.LargeAndStrong)
				|| (explosions == ExplosionStyles.MammothAndStrong)
				|| (explosions == ExplosionStyles.Strong)
				|| (explosions == ExplosionStyles.SmallAndStrong)
				|| (explosions == ExplosionStyles.TinyAndStrong))
			{
				return 5.0d;
			}

			return 0.1d;
		}

		public double GetExplosionSizeFactor()
		{
			// Size depends only on the size word: none 1.0, Tiny 0.2, Small 0.5, Large 1.5, and
			// the Mammoth styles fall through to 3.0.
			if ((explosions == ExplosionStyles.Normal)
				|| (explosions == ExplosionStyles.Weak)
				|| (explosions == ExplosionStyles.Strong))
			{
				return 1.0d;
			}
			else if ((explosions == ExplosionStyles.Tiny)
				|| (explosions == ExplosionStyles.TinyAndStrong)
				|| (explosions == ExplosionStyles.TinyAndWeak))
			{
				return 0.2d;
			}
			else if ((explosions == ExplosionStyles.Small)
				|| (explosions == ExplosionStyles.SmallAndStrong)
				|| (explosions == ExplosionStyles.SmallAndWeak))
			{
				return 0.5d;
			}
			else if ((explosions == ExplosionStyles.Large)
				|| (explosions == ExplosionStyles.LargeAndStrong)
				|| (explosions == ExplosionStyles.LargeAndWeak))
			{
				return 1.5d;
			}

			return 3.0d;
		}

		public double ZFactor
		{
			// Example: the start id 2 gives 0.5.
			get { return zFactors[zFactorId]; }
		}

		public void SetZFactor(int zFactorId)
		{
			this.zFactorId = zFactorId;
		}

		public double HealingFactor
		{
			// Example: index 2 gives 0.02 and index 7 gives -0.02.
			get { return healingFactors[healingFactor]; }
		}

		private void SetHealingFactor(int healingFactorId)
		{
			healingFactor = healingFactorId;
		}

		public TeamPositioningSchemes TeamPositioning
		{
			get
			{
				return teamPositioning;
			}
		}

	

	 

		private BulletCleanupModes bulletCleanupMode = BulletCleanupModes.ClearTrailsEveryTurn;
		/// <summary>
		/// Labels in BulletCleanupModes order, so the mode cast to int is the menu index.
		/// </summary>
		private string[] bulletCleanupModeDesc = new string[] { "Bullets stay", "Clear trails every turn", "Clear bullets every turn" };


		public BulletCleanupModes BulletCleanupMode
		{
			get { return bulletCleanupMode; }
		}


		/// <summary>
		/// Ceiling on ships per player times players, used by NumberOfShipsPerPlayer when no ships
		/// override is set.
		/// </summary>
		private int maxTotalShips = 16;

		private double massRadiusRelationship = 1.5d;
		public double MassRadiusRelationship
		{
			get { return massRadiusRelationship; }
		}

		private double systemAspectRatio = 1.0d;


		public double SystemAspectRatio
		{
			get { return systemAspectRatio; }
			set { systemAspectRatio = value; }
		}




		#region these are not used
		public string EventSetToUse = "default"; 
		#endregion

		#endregion

		#region Enums
		/// <summary>
		/// Order must match destructablePlanetsDesc, because the menu casts between the two.
		/// </summary>
		public enum DestructablePlanetsMode
		{
			Indestructable,
			Tough,
			Normal,
			Weak,
			Fragile
		}

		/// <summary>
		/// Fifteen members in the same order as explosionsDesc; the three explosion factor methods
		/// group them by size and strength words.
		/// </summary>
		public enum ExplosionStyles
		{
			Normal,
			Weak,
			Strong,
			TinyAndWeak,
			Tiny,
			TinyAndStrong,
			SmallAndWeak,
			Small,
			SmallAndStrong,
			LargeAndWeak,
			Large,
			LargeAndStrong,
			MammothAndWeak,
			Mammoth,
			MammothAndStrong
		}

		public enum BulletCleanupModes
		{
			None,
			ClearTrailsEveryTurn,
			ClearBulletsEveryTurn
		}

		/// <summary>
		/// Order must match teamPositioningDesc.
		/// </summary>
		public enum TeamPositioningSchemes
		{
			None,
			TightTeamClustering,
			StandardTeamClustering,
			LooseTeamClustering,


		}


		public enum CpuSkillLevels
		{
			RandBot, //1
			AimBot, //2
			CleverBot, //3
			SuperBot, //4
			MegaBot, //5
			UberBot
		}


		/// <summary>
		/// Members from VeryEasyQuick on are presets that ApplyGameType replaces with Tournament;
		/// Single is left unchanged.
		/// </summary>
		public enum GameTypes
		{
			Single,
			Tournament,
			Campaign,
			VeryEasyQuick,
			EasyQuick,
			ExplosiveQuick, //"Imminent Explosion"
			SniperQuick, //"Battle Stations"
			StandardQuick, //"standard"
			ExpertQuick, //"Expert"
			MasterQuick, //"Master"
			DebugQuick//"Debug"
		}

		/// <summary>
		/// Explicit values from -2 to 2 around Normal = 0.
		/// </summary>
		public enum NumberOfPlanetAdjustTypes
		{
			LoadsLess = -2,
			Less = -1,
			Normal = 0,
			More = 1,
			LoadsMore = 2
		}
		/// <summary>
		/// Order must match numberOfCelestialBodiesList and its labels, since ids index both.
		/// </summary>
		public enum NumberOfPlanetsTypes
		{
			Normal,
			Fewer,
			More,
			LoadsMore,
			Four,
			Three,
			Two,
			One,
			None
		}

		/// <summary>
		/// Order matches planetMovementDesc and SetPlanetMovement's cases 0 to 5.
		/// </summary>
		public enum PlanetMovementTypes
		{
			None,
			VerySlow,
			Slow,
			NormalSpeed,
			Fast,
			VeryFast
		}

		/// <summary>
		/// Order must match powupsSetDesc.
		/// </summary>
		public enum PowupSchemes
		{
			None,
			Rare,
			Common,
			Abundant
		}

		/// <summary>
		/// Order matches shipMovementDesc and SetShipMovement's cases 0 to 4.
		/// </summary>
		public enum ShipMovementTypes
		{
			None,
			SlowControlled,
			MediumControlled,
			FastControlled,
			VFastControlled
		}

		/// <summary>
		/// Order must match turnLengthDesc.
		/// </summary>
		public enum TurnLengthMode
		{
			Normal,
			Short,
			Tiny,
			Longer,

		}

		public enum WeaponSets
		{
			/// <summary>
			/// After Classic (0), VeryBasic is pinned to 1 so the following members count up
			/// through BasicCannonOnly (11). Desctructive takes 12 and RandomMix restarts at 13.
			/// Menu indexes 0..14 cast straight to these values, which weaponSetDesc labels.
			/// </summary>
			Classic,
			Desctructive = 12,
			VeryBasic = 1,
			Basic,
			Explosive,
			Rocket,
			GunSlinger,
			Bomber,
			Cannon,
			LimitedAmmoAll,
			OneOfEach,
			InfinateEverything,
			BasicCannonOnly,
			RandomMix = 13,
			RandomSet,
			/// <summary>
			/// From here the values (15 to 23, and None at 100) have no weaponSetDesc entry, so
			/// GetDesc gives blank and IncrementAndSave from any of them wraps to Classic (0).
			/// </summary>
			BasicRocketOnly,
			BasicGrenadeOnly,
			BasicPistolOnly,
			CannonAndRifle,
			CannonAndTeleport,
			SlowRocket,
			Unarmed,
			TrippleCannonOnly,
			CannonPlus,
			
			None = 100
		}

		//wildcardPlanets
		public enum WildCardPlanetsMode
		{
			/// <summary>
			/// Order must match wildcardPlanetsDesc.
			/// </summary>
			Off,
			Some,
			Lots,
			Few
		}

		public enum WinMessageTypes
		{
			Scores,
			LevelMessage
		}
		#endregion
		#endregion


		public GameSettings DeepCopy()
		{
			throw new System.NotImplementedException("GameSettings.DeepCopy needs updating");
		}

		public override string ToString()
		{
			// Writes one 'Name:value' line per entry. It reads the public getters, so it shows
			// resolved values after overrides and lookups rather than stored indexes; the
			// CollectableSize line holds WeaponPackSize.
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("ArePlanetsDestructable:" + ArePlanetsDestructable.ToString());
			sb.AppendLine("CpuSkillLevel:" + CpuSkillLevel.ToString());

			sb.AppendLine("CollectableSize:" + WeaponPackSize.ToString());
			

			sb.AppendLine("DoPlanetsMove:" + DoPlanetsMove.ToString());
			sb.AppendLine("DoShipsMove:" + DoShipsMove.ToString());
			
			sb.AppendLine("Explosions:" + explosions.ToString());
			sb.AppendLine("ExplosionsSize:" + GetExplosionSizeFactor().ToString());
			sb.AppendLine("ExplosionsImpulseFactor:" + GetExplosionImpulseFactor().ToString());
			sb.AppendLine("ExplosionsDamage:" + GetExplosionDamageFactor().ToString());



			sb.AppendLine("GameMode:" + GameMode.ToString());
			sb.AppendLine("GravityFactor:" + GravityFactor.ToString());
			sb.AppendLine("HealingFactor:" + HealingFactor.ToString());

			


			sb.AppendLine("MassRadiusRelationship:" + MassRadiusRelationship.ToString());
			sb.AppendLine("MaxNumberOfCelestialBodies:" + MaxNumberOfCelestialBodies.ToString());

			sb.AppendLine("NumberOfGames:" + NumberOfGames.ToString());
			
			sb.AppendLine("NumberOfHumans:" + NumberOfHumans.ToString());
			sb.AppendLine("NumberOfPlayers:" + NumberOfPlayers.ToString());
			sb.AppendLine("NumberOfSettings:" + NumberOfSettings.ToString());

			sb.AppendLine("NumberOfShipsPerPlayer:" + NumberOfShipsPerPlayer.ToString());
			sb.AppendLine("NumberOfTurns:" + NumberOfTurns.ToString());


			sb.AppendLine("OnlyBulletsMove:" + OnlyBulletsMove.ToString());


			sb.AppendLine("PlanetMovementFactor:" + PlanetMovementFactor.ToString());
			sb.AppendLine("PlanetMovementType:" + PlanetMovementType.ToString());
			sb.AppendLine("PlanetSize:" + PlanetSize.ToString());
			sb.AppendLine("PowupScheme:" + PowupScheme.ToString());


			sb.AppendLine("Scenario:" + Scenario.ToString());

			sb.AppendLine("ShipFrictionFactor:" + ShipFrictionFactor.ToString());
			sb.AppendLine("ShipMaxSpeedFactor:" + ShipMaxSpeedFactor.ToString());
			sb.AppendLine("ShipMovementFactor:" + ShipMovementFactor.ToString());
			sb.AppendLine("ShipMovementType:" + ShipMovementType.ToString());
			


			sb.AppendLine("StationSize:" + StationSize.ToString());
			sb.AppendLine("SystemAspectRatio:" + SystemAspectRatio.ToString());
			

			sb.AppendLine("TurnLength:" + TurnLength.ToString());
			
			sb.AppendLine("WeaponSet:" + WeaponSet.ToString());
			sb.AppendLine("WildcardPlanets:" + WildcardPlanets.ToString());
			
			sb.AppendLine("Is3D:" + Is3d.ToString());
			sb.AppendLine("MaxPowups:" + MaxPowUps.ToString());

			return sb.ToString();


		}

		 
	}






}
