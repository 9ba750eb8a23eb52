/*
 * Checks weapon stocks both through WeaponCollection alone and through MainScene. It covers ammo
 * counts and their text, UseWeapon's move to another weapon, the steps of GetNextWeaponInSequence,
 * the contents of each named set, and the payloads of packs. Stock loads a named set and drops
 * zero entries, so its keys are just the weapons the set holds. HudActions, which is every action
 * except Probe, DoNothing and None, is the list that sequences and sets are held to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaTro;
using UnityEngine;
using UnityGravityGE;
using Xunit;
using A = CylaTro.TurnData.Actions;

/// <summary>The stocks that turns rest on: ammo, the weapon sequence, weapon sets and packs.</summary>
public class WeaponCollectionTests
{
	/// <summary>The actions the HUD's weapon icon can show (InputControl.SetGuiToDisplayAction).</summary>
	static readonly A[] HudActions = Enum.GetValues(typeof(A)).Cast<A>().Where(a => a != A.Probe && a != A.DoNothing && a != A.None).ToArray();

	static Dictionary<A, int> Stock(string set)
	{
		return WeaponCollection.GetWeaponSet(set).WeaponsAvailable.Where(w => w.Value != 0).ToDictionary(w => w.Key, w => w.Value);
	}

	[Fact]
	public void FiniteAmmoIsSpentAUnitAtATimeAndUnlimitedAmmoNeverRunsOut()
	{
		WeaponCollection stock = new WeaponCollection();
		stock.ReceiveWeapons(new List<A> { A.Missile, A.Missile, A.Shield });
		// Two missiles and one shield go in, so every other action must read 0.
		foreach (A a in Enum.GetValues(typeof(A)))
			Assert.Equal(a == A.Missile ? 2 : a == A.Shield ? 1 : 0, stock.GetAmmoCount(a));
		Assert.Equal("x2", stock.GetAmmoCountText(A.Missile));

		// UseWeapon keeps the same action while that weapon still has ammo.
		Assert.Equal(A.Missile, stock.UseWeapon(A.Missile));
		Assert.Equal(A.Shield, stock.UseWeapon(A.Missile)); // the last one: on to the next with ammo
		Assert.Equal(0, stock.GetAmmoCount(A.Missile));
		Assert.Equal(A.Hyperspace, stock.UseWeapon(A.Hyperspace)); // not held: nothing taken
		Assert.Equal(1, stock.GetAmmoCount(A.Shield));

		// A missile turret's own stock, topped up by a pack, fires for ever.
		WeaponCollection turret = WeaponCollection.GetWeaponSet("SlowRocket");
		turret.ReceiveWeapons(new List<A> { A.Slow_Missile });
		for (int i = 0; i < 5; i++) Assert.Equal(A.Slow_Missile, turret.UseWeapon(A.Slow_Missile));
		// Five shots leave the count above zero, and the ammo text is empty.
		Assert.NotEqual(0, turret.GetAmmoCount(A.Slow_Missile));
		Assert.Equal("", turret.GetAmmoCountText(A.Slow_Missile));

		// A cargo ship's own stock is empty, so the computer fires nothing from it.
		Assert.Equal(A.DoNothing, WeaponCollection.GetWeaponSet("None").GetRandomWeapon());
		// With only the shield left, each of the 20 random draws must give Shield.
		for (int i = 0; i < 20; i++) Assert.Equal(A.Shield, stock.GetRandomWeapon());

		// Each new system arms the player afresh from the level's set.
		Player player = new Player();
		player.WeaponsAvailable.ReceiveWeapons(new List<A> { A.IPBM });
		// ArmPlayer must replace what the player held, so the IPBM given just before is gone.
		WeaponCollection.ArmPlayer(player, new GameSettings { WeaponSet = GameSettings.WeaponSets.BasicCannonOnly });
		Assert.Equal(new[] { A.Cannon }, player.WeaponsAvailable.WeaponsAvailable.Keys);
	}

	[Fact]
	public void TheWeaponSequenceSkipsEmptyWeaponsWrapsRoundAndOnlyReachesWeaponsTheHudShows()
	{
		// Lesson 1's ship starts on Cannon, which its gravity-rifle stock lacks, and is moved on.
		PlayerLoop loop = Harness.Start("MainScene");
		UnityGameManager.SetCampaign("MammothSchool.1");
		loop.Run(2);
		Assert.Equal(A.Gravity_Rifle, Game.CurrentGame.CurrentShip.CurrentFiringSolution.ChosenAction);

		WeaponCollection stock = WeaponCollection.GetWeaponSet("OneOfEach");
		// Using the set's only triple cannon leaves it at 0, and the step from Cannon must then
		// give Antimatter_Cannon.
		stock.UseWeapon(A.Tripple_Cannon);
		Assert.Equal(A.Antimatter_Cannon, stock.GetNextWeaponInSequence(A.Cannon));
		// From Teleport the sequence wraps round to Cannon, and the empty set returns the action
		// it was given.
		Assert.Equal(A.Cannon, WeaponCollection.GetWeaponSet("CannonAndTeleport").GetNextWeaponInSequence(A.Teleport));
		Assert.Equal(A.Cannon, WeaponCollection.GetWeaponSet("None").GetNextWeaponInSequence(A.Cannon));

		WeaponCollection all = WeaponCollection.GetWeaponSet("InfinateEverything");
		List<A> cycled = new List<A>();
		// The walk starts from Probe, which the HUD never shows, and takes one step per HUD
		// action. Sorting both lists means the check ignores the order of visits while still
		// requiring each action exactly once.
		A current = all.GetNextWeaponInSequence(A.Probe);
		for (int i = 0; i < HudActions.Length; i++, current = all.GetNextWeaponInSequence(current)) cycled.Add(current);
		Assert.Equal(HudActions.OrderBy(a => a), cycled.OrderBy(a => a));
	}

	[Fact]
	public void EachPlayableLevelsWeaponSetHoldsWhatItsBriefingPromises()
	{
		Assert.Equal(new[] { A.Gravity_Rifle }, Stock("VeryBasic").Keys);
		Assert.Equal(new[] { A.Cannon }, Stock("BasicCannonOnly").Keys);
		Assert.Equal(new[] { A.Missile }, Stock("BasicRocketOnly").Keys);
		Assert.Equal(new[] { A.Antique_Revolver }, Stock("BasicPistolOnly").Keys);
		Assert.Equal(new[] { A.Tripple_Cannon }, Stock("TrippleCannonOnly").Keys);
		Assert.Equal(new[] { A.Cannon, A.Gravity_Rifle }, Stock("CannonAndRifle").Keys.OrderBy(a => a));
		Assert.Equal(new[] { A.Cannon, A.Teleport }, Stock("CannonAndTeleport").Keys.OrderBy(a => a));
		// The grenade set may hold any one of three kinds, so only membership is checked.
		Assert.Contains(Stock("BasicGrenadeOnly").Keys.Single(), new[] { A.Plasma_Grenade, A.Frag_Grenade, A.Fusion_Bomb });
		Assert.Empty(Stock("Unarmed"));
		Assert.All(Stock("OneOfEach").Values, n => Assert.Equal(1, n));
		Assert.All(Stock("LimitedAmmoAll").Values, n => Assert.True(n > 0));
		Assert.Equal(HudActions.Length, Stock("InfinateEverything").Count);
		Assert.All(Stock("InfinateEverything").Values, n => Assert.Equal(WeaponCollection.Unlimited, n));

		string[] playable = { "MammothSchool", "TargetPractice", "Demo", "Test" };
		// Each level in the playable sectors is made current and applied to fresh settings. The
		// name of its weapon set must then give a non-empty stock of HUD actions.
		foreach (Level level in LevelGenerator.LoadLevels().Where(l => playable.Contains(l.SectorName)))
		{
			GameSettings settings = new GameSettings();
			Campaign.Current().SetCurrentLevelTo(level.Name);
			Campaign.Current().ApplyGameSettings(settings);
			Assert.NotEmpty(Stock(settings.WeaponSet.ToString()));
			Assert.All(Stock(settings.WeaponSet.ToString()).Keys, a => Assert.Contains(a, HudActions));
		}
	}

	[Fact]
	public void AShipTouchingAWeaponPackGainsItsPayloadForItsPlayer()
	{
		Assert.Empty(WeaponCollection.GetPayloadForCollectable(GameSettings.WeaponSets.None));
		Assert.Empty(WeaponCollection.GetSpecialPayloadForCollectable("NoSuchPayload"));
		Assert.Equal(new[] { A.Antimatter_Cannon, A.IPBM, A.Fusion_Bomb }.OrderBy(a => a),
			WeaponCollection.GetSpecialPayloadForCollectable("MegaDestructive").OrderBy(a => a));

		PlayerLoop loop = Harness.Start("MainScene");
		loop.Run(20);
		Game game = Game.CurrentGame;
		Player human = game.CurrentPlayer;
		CollectableModel pack = game.CurrentSystem.CreateCollectable(5, CollectableModel.CollectableTypes.WeaponPack);
		pack.CollectableType = CollectableModel.CollectableTypes.WeaponPack;
		pack.Payload = WeaponCollection.GetPayloadForCollectable(GameSettings.WeaponSets.Bomber);
		Assert.NotEmpty(pack.Payload);
		Assert.All(pack.Payload, a => Assert.Contains(a, Stock("Bomber").Keys));
		// Touching the ship behind its aim, so that the missile it fires does not touch the pack too.
		pack.TeleportTo(game.CurrentShip);
		// The offset is the ship's radius plus half the pack's, so the two overlap by half a pack
		// radius, on the side opposite the aim (AngleRad + π).
		pack.TeleportRadially(game.CurrentShip.CurrentFiringSolution.AngleRad + Math.PI, 0, game.CurrentShip.Radius + pack.Radius / 2);
		game.CurrentSystem.AddCollectable(pack);
		loop.Run(1);

		Harness.Press(loop, KeyCode.Return);
		Assert.True(loop.RunUntil(() => game.CurrentState == GameModel.GameState.Upkeep, 3000));
		Assert.Equal(CelestialObject.State.Dead, pack.CurrentState);
		// A payload may repeat an action, so the human's ammo for each distinct action must equal
		// how often it appears. For example, two Missile entries mean two missiles.
		foreach (A a in pack.Payload.Distinct())
			Assert.Equal(pack.Payload.Count(p => p == a), human.WeaponsAvailable.GetAmmoCount(a));
	}
}
