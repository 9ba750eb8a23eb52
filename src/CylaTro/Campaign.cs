/*
 * Holds the campaign's levels by name and turns stored progress into per-level scores, paw counts
 * and visibility. It also configures GameSettings for whichever level is current. Construction
 * loads levels and scores at once, and CampaignProgress calls RegenerateScores after every change,
 * so Scores follows saved progress. ApplyGameSettings picks a preset from the current level's
 * SettingsName, and each preset layers overrides on a shared baseline.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
	/// <summary>
	/// Singleton holding campaign levels by name and scores derived from saved progress, built when
	/// first used and again whenever progress is saved.
	/// </summary>
	public class Campaign
	{
		
		private static Campaign instance = new Campaign();
		public static Campaign Current()
		{
			return instance;
		}
		private Campaign()
		{
			Load();
		}

		/// <summary>
		/// Keyed by Level.Name; in this class only Load fills it.
		/// </summary>
		private Dictionary<string,Level> Levels = new Dictionary<string,Level>();

	    /// <summary>
	    /// Null until SetCurrentLevelTo is called, and that method does not check whether the name
	    /// exists in Levels.
	    /// </summary>
	    private string currentLevel;

		private Dictionary<string,Score> Scores = new Dictionary<string, Score>();
		
		/// <summary>
		/// Number is the stored best score: -1 means not unlocked, 0 means unlocked but not won,
		/// and above 0 means complete. A fresh Score therefore reads as not unlocked and not
		/// visible.
		/// </summary>
		public class Score
		{
			public bool IsComplete=false;
			public bool IsVisible=false;
			public int Number=-1;
			public int Paws=0;
			public Score()
			{
			}
		}

		private void Load()
		{
			Levels.Clear();

			List<Level> levels = LevelGenerator.LoadLevels();
			foreach (Level l in levels)
			{
				// Dictionary.Add throws on a repeated key, so two levels sharing a Name stop the
				// load.
				Levels.Add(l.Name,l);
			}

			RegenerateScores();
		}

		public Level GetCurrentLevel()
		{
			if (currentLevel == null)
			{
				return null;
			}
			return GetLevel(currentLevel);
		}

		public void ApplyGameSettings(GameSettings settings)
		{
			string levelType = String.Empty;
			// With no current level the default preset applies. An empty SettingsName is treated
			// the same way, and an unrecognised one matches no branch and leaves settings
			// untouched.
			if (GetCurrentLevel() == null)
			{
				levelType = "default";
			}
			else
			{
				levelType = GetCurrentLevel().SettingsName;
			}

			if (levelType == "default" || levelType == String.Empty)
			{
				// Every preset starts with SetBasics, which resets players, 3D, ships and planet
				// movement, so the overrides that follow must come after it.
				SetBasics(settings);
				SetWeaponCannon(settings);
			}
			else if (levelType == "test")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetIs3d(false);
			}
			else if (levelType == "campaign")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
			}
			else if (levelType == "campaign2")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetNumberOfPlayersOverride(2);
				settings.NumberOfHumans = 1;
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				settings.ShipMovementType = GameSettings.ShipMovementTypes.MediumControlled;
			}
			else if (levelType == "2way2dbattle")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetNumberOfPlayersOverride(2);
				settings.NumberOfHumans = 1;
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				settings.ShipMovementType = GameSettings.ShipMovementTypes.MediumControlled;
				settings.PowupScheme = GameSettings.PowupSchemes.Rare;
			}
			else if (levelType == "3way2dbattle")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetNumberOfPlayersOverride(3);
				settings.NumberOfHumans = 1;
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				settings.ShipMovementType = GameSettings.ShipMovementTypes.MediumControlled;
				settings.PowupScheme = GameSettings.PowupSchemes.Rare;
			}
			else if (levelType == "easy3d")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetNumberOfPlayersOverride(2);
				settings.NumberOfHumans = 1;
				settings.SetIs3d(true);
				settings.SetNumberOfShipsPerPlayer(0);
				settings.SetStationSizeCustom(4,1.6);
				settings.ShipMovementType = GameSettings.ShipMovementTypes.MediumControlled;
				settings.PowupScheme = GameSettings.PowupSchemes.Rare;
			}
			else if (levelType == "campaignmovingplanets")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				SetMovingPlanets(settings);
			}
			else if (levelType == "campaign3d")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				// Set3d below turns 3D back on, so it has to run after this call for the level to
				// end up in 3D.
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				Set3d(settings);
			}
			else if (levelType == "campaignmovingplanets3d")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				SetMovingPlanets(settings);
				Set3d(settings);
			}
			else if (levelType == "campaignmovefast")
			{
				SetBasics(settings);
				SetWeaponCannon(settings);
				settings.SetIs3d(false);
				settings.SetNumberOfShipsPerPlayer(0);
				settings.ShipMovementType = GameSettings.ShipMovementTypes.VFastControlled;
			}
		}

		/// <summary>
		/// Baseline shared by all presets: one human, zero gravity, no power-ups, a single game and
		/// static planets.
		/// </summary>
		private void SetBasics(GameSettings settings)
		{
			settings.GameMode = GameSettings.GameTypes.Campaign;
			settings.SetNumberOfPlayersOverride(1);
			settings.NumberOfHumans = 1;
			settings.ShipMovementType = GameSettings.ShipMovementTypes.MediumControlled;
			settings.SetCpuSkillLevels(GameSettings.CpuSkillLevels.SuperBot);
			settings.SetOverridePlanetSize(1.0);
			settings.SetStationSizeCustom(3.5,1.0);
			settings.SetGravityFactor(0);
			settings.SetNumberOfShipsPerPlayer(1);
			settings.SetExplosions(GameSettings.ExplosionStyles.Normal);
			settings.PowupScheme = GameSettings.PowupSchemes.None;
			settings.ShipHealth = 80;
			settings.SetOverrideNumberOfGames(1);
			settings.PlanetMovementType = GameSettings.PlanetMovementTypes.None;
			settings.SetDestructablePlanets(GameSettings.DestructablePlanetsMode.Normal);
			settings.SetIs3d(false);
		}

		private void SetWeaponCannon(GameSettings settings)
		{
			// A level with an empty WeaponsName, or no current level at all, gets the
			// InfinateEverything set.
			if (GetCurrentLevel() != null && GetCurrentLevel().WeaponsName != string.Empty)
			{
				settings.WeaponSet = GameSettings.GetWeaponSetByName(GetCurrentLevel().WeaponsName);
			}
			else
			{
				settings.WeaponSet = GameSettings.WeaponSets.InfinateEverything;
			}
		}

		private void SetMovingPlanets(GameSettings settings)
		{
			settings.PlanetMovementType = GameSettings.PlanetMovementTypes.NormalSpeed;
		}

		private void Set3d(GameSettings settings)
		{
			settings.SetIs3d(true);
			settings.SetZFactor(3);
			settings.SetExplosions(GameSettings.ExplosionStyles.Large);
		}

		public string CurrentLevelName
		{
			get
			{
				return currentLevel;
			}
		}

		public void SetCurrentLevelTo(string levelName)
		{
			currentLevel = levelName;
		}

		/// <summary>
		/// An unknown name yields a new, unstored Level rather than null.
		/// </summary>
		public Level GetLevel(string levelName)
		{
			if (Levels.ContainsKey(levelName))
			{
				return Levels[levelName];
			}
			return new Level();
		}

		/// <summary>
		/// An unknown name gets a fresh Score with Number -1 that is not visible.
		/// </summary>
		public Score GetScoreForLevel(string levelName)
		{
			if (Scores.ContainsKey(levelName))
			{
				return Scores[levelName];
			}
			return new Score();
		}

		public void RegenerateScores()
		{
			Scores.Clear();
			foreach (Level l in Levels.Values)
			{
				Score s = new Score();
				s.Number = CampaignProgress.GetProgress().GetScore(l.Name);
				s.IsComplete = (s.Number>0);
				// The comparisons are strict: with Paw1=100, Paw2=200 and Paw3=300, a score of 250
				// earns 2 paws, while exactly 200 earns only 1.
				if (s.Number > l.Paw3)
				{
					s.Paws=3;
				}
				else if (s.Number > l.Paw2)
				{
					s.Paws=2;
				}
				else if (s.Number > l.Paw1)
				{
					s.Paws=1;
				}
				else
				{
					s.Paws=0;
				}

				Scores.Add(l.Name,s);
			}

			// Visibility reads other levels' scores, so it runs as a second pass after every Score
			// exists. A level shows once any one of its prerequisites is complete.
			foreach (Level l in Levels.Values)
			{
				bool isVisible = false;
				for (int i=0;i<l.prerequisiteLevels.Count;i++)
				{
					string pre = l.prerequisiteLevels[i];
					if (Scores.ContainsKey(pre) && Scores[pre].IsComplete)
					{
						isVisible = true;
					}
				}
				// Levels with no prerequisites, or unlocked or won themselves, are always visible.
				if (l.prerequisiteLevels.Count == 0 || Scores[l.Name].Number >= 0)
				{
					isVisible=true;
				}
				Scores[l.Name].IsVisible = isVisible;
			}
		}
	}
}
