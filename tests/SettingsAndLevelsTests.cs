/*
 * Drives settings, level scripts, layouts and helpers directly. A GameSettings is clicked through
 * its options by id and its derived values are read back. Campaign levels are started through
 * Harness and played to their end. Layout layers are built by hand and passed to SystemBuilder,
 * and a private Scenario method is reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>The model's settings, level scripts, layouts and helpers, played or called directly.</summary>
public class SettingsAndLevelsTests
{
	/// <summary>The setting's label after each click on it, with what the settings then hold, for every label it has.</summary>
	static List<(string label, T held)> Cycle<T>(GameSettings settings, int id, Func<T> held)
	{
		List<(string, T)> seen = new List<(string, T)>();
		// Clicks once per enum value of the setting, reading the label and the held value after
		// each click, so a setting with four values yields four pairs.
		for (int i = 0; i < settings.GetSettingById(id).enumValues.Length; i++)
		{
			settings.GetSettingById(id).IncrementAndSave();
			seen.Add((settings.GetSettingById(id).GetDesc(), held()));
		}
		return seen;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheCrystalLessonIsWonByItsThreeTargetsAndLostAfterItsSixteenTurns(bool targetsDestroyed)
	{
		PlayerLoop loop = Harness.StartLevel("MammothSchool.10");
		Game game = Game.CurrentGame;
		if (targetsDestroyed)
			foreach (ShipModel target in game.CurrentSystem.Ships.Where(s => s.CheckLabel(1)).ToList()) target.Die();
		else game.TurnCount = 15; // the sixteenth turn

		Harness.Press(loop, KeyCode.Return);
		// The >= comparison accepts FinishedSubGame and every state after it in the enum's order.
		Assert.True(loop.RunUntil(() => game.CurrentState >= GameModel.GameState.FinishedSubGame, 3000));
		Assert.Equal(targetsDestroyed ? Stats.GameStats.GameResult.Win : Stats.GameStats.GameResult.Loss, game.CurrentGameResult);
	}

	[Fact]
	public void TheSettingsMenuSetsWhatItsLabelsSayAndShowsACampaignsWeaponSet()
	{
		GameSettings settings = new GameSettings();
		settings.GetSettingById(1).IncrementAndSave();
		Assert.Equal("3 players", settings.GetSettingById(1).GetDesc());
		Assert.Equal(3, settings.NumberOfPlayers);

		// The first factor is damage and the second is size. Each label is matched by its words.
		// For example, a label containing "Tiny" expects size 0.2, and a label with none of the
		// listed words expects 1.0.
		foreach ((string label, double[] factors) in Cycle(settings, 21, () => new[] { settings.GetExplosionDamageFactor(), settings.GetExplosionSizeFactor() }))
		{
			Assert.Equal(label.Contains("eak") ? 0.3 : label.Contains("Strong") ? 3.0 : 1.0, factors[0]);
			Assert.Equal(label.Contains("Tiny") ? 0.2 : label.Contains("Small") ? 0.5 : label.Contains("Large") ? 1.5 : label.Contains("Mammoth") ? 3.0 : 1.0, factors[1]);
		}

		List<(string label, GameSettings.WeaponSets set)> sets = Cycle(settings, 18, () => settings.WeaponSet);
		Assert.Contains(("random mix", GameSettings.WeaponSets.RandomMix), sets);
		Assert.Contains(("random set", GameSettings.WeaponSets.RandomSet), sets);

		// A campaign level's weapon set has no menu label; the board shows it blank.
		settings.GameMode = GameSettings.GameTypes.Campaign;
		Campaign.Current().SetCurrentLevelTo("MammothSchool.2");
		settings.ApplyGameType();
		Assert.Equal("", settings.GetSettingById(18).GetDesc());
	}

	[Theory]
	[InlineData(GameSettings.GameTypes.VeryEasyQuick, 0.0)]
	[InlineData(GameSettings.GameTypes.EasyQuick, 0.0)]
	[InlineData(GameSettings.GameTypes.ExplosiveQuick, 2.0)]
	public void AQuickPresetMovesItsPlanetsAtItsSpeed(GameSettings.GameTypes preset, double factor)
	{
		GameSettings settings = new GameSettings();
		settings.GameMode = preset;
		settings.ApplyGameType();
		// The factor and DoPlanetsMove must agree: 0 keeps planets still and 2.0 moves them.
		Assert.Equal(factor, settings.PlanetMovementFactor);
		Assert.Equal(factor != 0, settings.DoPlanetsMove);
	}

	[Fact]
	public void ALayoutsShipOfPlayerNumberZeroGoesToTheFirstPlayer()
	{
		Harness.StartLevel("MammothSchool.5");
		Game game = Game.CurrentGame;
		// The ship is made straight from the "ship0" layout entity, not by the level. It must be
		// owned by player 0 and listed among that player's ships.
		ShipModel ship = (ShipModel)LayoutEntity.GetEntity("ship0").GetNewEntity(game.GameSettings, game.CurrentSystem, game);
		Assert.Same(game.Players[0], ship.OwningPlayer);
		Assert.Contains(ship, game.Players[0].Ships);
	}

	[Fact]
	public void TheFirearmLessonsTargetsAllLieOnItsRing()
	{
		Harness.StartLevel("MammothSchool.8");
		List<CollectableModel> targets = Game.CurrentGame.CurrentSystem.Collectables.Where(c => c.CheckLabel(1)).ToList();
		Assert.Equal(40, targets.Count);
		// The ring's centre is the system's, at (100, 100).
		Assert.All(targets, t => Assert.InRange(Math.Sqrt((t.X - 100) * (t.X - 100) + (t.Y - 100) * (t.Y - 100) + t.Z * t.Z), 100, 125));
	}

	[Fact]
	public void ALayerWhoseReferenceLayerHasNoMembersYetIsStillAdded()
	{
		Harness.StartLevel("MammothSchool.5");
		Game game = Game.CurrentGame;
		Layout layout = new Layout();
		// The moons layer is listed before the "planets" layer it refers to, so that reference
		// layer is still empty when moons are reached.
		LayoutLayer moons = new LayoutLayer("moons", layout);
		moons.AddEntity(LayoutEntity.GetEntity("moon"));
		moons.Number = new RandomInt(1);
		moons.geom = LayoutGeom.GetGeom("close");
		moons.RefLayer = "planets";
		moons.RecalcRefLayerEachTime = true;
		moons.MovementType = LayoutLayer.MovementTypes.OrbitRef;
		layout.Layers.Add(moons);
		LayoutLayer planets = new LayoutLayer("planets", layout);
		planets.AddEntity(LayoutEntity.GetEntity("earthlike"));
		planets.Number = new RandomInt(1);
		planets.geom = LayoutGeom.GetGeom("center");
		layout.Layers.Add(planets);
		int before = game.CurrentSystem.Planets.Count;

		// The menu's default settings, in which planets move and so orbit their reference.
		SystemBuilder.BuildToLayout(game.CurrentSystem, new GameSettings(), layout, game);

		// One moon and one earthlike planet, each RandomInt(1), give the rise of two.
		Assert.Equal(before + 2, game.CurrentSystem.Planets.Count);
	}

	[Theory]
	[InlineData("ab cd", 3, "ab\r\ncd")]
	[InlineData("abc", 3, "abc")]
	[InlineData("one two three", 5, "one\r\ntwo\r\nthree")]
	public void LineBreaksGoAtSpacesWithinTheWidthAndKeepEveryCharacter(string words, int width, string wrapped)
	{
		Assert.Equal(wrapped, MiscHelperMethods.AddLineBreaks(words, width));
	}

	[Fact]
	public void AnIntegerRangeDrawsItsUpperBoundAsOftenAsItsLower()
	{
		RandomInt coin = new RandomInt(0, 1);
		// The sum counts the draws that gave 1. The 800 to 1200 band allows for chance around an
		// expected 1000, and a range that never drew its upper bound would sum to 0.
		int ones = Enumerable.Range(0, 2000).Sum(i => coin.Value);
		Assert.InRange(ones, 800, 1200);
	}

	[Fact]
	public void LotsOfWildCardPlanetsAddMoreBodiesThanFew()
	{
		Harness.StartLevel("MammothSchool.5");
		StarSystemModel system = Game.CurrentGame.CurrentSystem;
		// ApplyWildCards is private and static, so it is invoked by reflection with a null target.
		MethodInfo applyWildCards = typeof(Scenario).GetMethod("ApplyWildCards", BindingFlags.NonPublic | BindingFlags.Static);
		Func<GameSettings.WildCardPlanetsMode, int> added = mode =>
		{
			GameSettings settings = new GameSettings();
			settings.WildcardPlanets = mode;
			int count = 0;
			for (int i = 0; i < 100; i++)
			{
				int before = system.Planets.Count;
				applyWildCards.Invoke(null, new object[] { settings, system });
				count += system.Planets.Count - before;
				// The planets added by each call are removed again, so all 100 calls start from
				// the level's own planet count.
				system.Planets.RemoveRange(before, system.Planets.Count - before);
			}
			return count;
		};
		Assert.True(added(GameSettings.WildCardPlanetsMode.Lots) > added(GameSettings.WildCardPlanetsMode.Few));
	}
}
