using System;
using System.Collections.Generic;

namespace CylaTro
{
	/// <summary>
	/// A stock of actions and their ammo: the shared stock of a player, or the own stock of a ship.
	/// Also holds the weapon sets of the game settings and the payloads of weapon packs.
	/// </summary>
	public class WeaponCollection
	{
		/// <summary>
		/// Count marking an action that never runs out. It is not zero, so GetAmmoCount reads it
		/// as held.
		/// </summary>
		public const int Unlimited = -1;

		/// <summary>
		/// The actions that can be chosen, in the order the weapon icon cycles through them. These
		/// are the actions the HUD can show; Probe, DoNothing and None are not among them.
		/// </summary>
		private static readonly TurnData.Actions[] weaponSequence = new TurnData.Actions[] {
			TurnData.Actions.Cannon, TurnData.Actions.Tripple_Cannon, TurnData.Actions.Antimatter_Cannon,
			TurnData.Actions.Gravity_Rifle, TurnData.Actions.Antique_Revolver, TurnData.Actions.Blunderbus, TurnData.Actions.Minigun,
			TurnData.Actions.Missile, TurnData.Actions.Slow_Missile, TurnData.Actions.Rocketpod, TurnData.Actions.IPBM,
			TurnData.Actions.Plasma_Grenade, TurnData.Actions.Frag_Grenade, TurnData.Actions.Fusion_Bomb,
			TurnData.Actions.Hyperspace, TurnData.Actions.Teleport, TurnData.Actions.Shield, TurnData.Actions.Heal_Team };

		/// <summary>
		/// The heavy weapons, drawn from by the Desctructive set.
		/// </summary>
		private static readonly TurnData.Actions[] destructiveWeapons = new TurnData.Actions[] {
			TurnData.Actions.Tripple_Cannon, TurnData.Actions.Antimatter_Cannon,
			TurnData.Actions.Missile, TurnData.Actions.Rocketpod, TurnData.Actions.IPBM,
			TurnData.Actions.Plasma_Grenade, TurnData.Actions.Frag_Grenade, TurnData.Actions.Fusion_Bomb };

		private Dictionary<TurnData.Actions, int> weaponsAvailable = new Dictionary<TurnData.Actions, int>();

		/// <summary>
		/// A ship's own stock.
		/// </summary>
		public WeaponCollection()
		{
		}

		/// <summary>
		/// The shared stock of a player's ships. The stock itself needs nothing of its owner.
		/// </summary>
		public WeaponCollection(Player owner)
		{
		}

		/// <summary>
		/// Ammo by action. Unlimited marks an action that never runs out; an action used up stays
		/// listed with 0.
		/// </summary>
		public Dictionary<TurnData.Actions, int> WeaponsAvailable
		{
			get
			{
				return weaponsAvailable;
			}
		}

		/// <summary>
		/// Each entry adds one unit of that action.
		/// </summary>
		public void ReceiveWeapons(List<TurnData.Actions> packs)
		{
			foreach (TurnData.Actions action in packs)
			{
				AddAmmo(action, 1);
			}
		}

		/// <summary>
		/// Adds the other stock to this one. Unlimited on either side stays unlimited.
		/// </summary>
		public void ReceiveWeapons(WeaponCollection other)
		{
			foreach (KeyValuePair<TurnData.Actions, int> weapon in other.WeaponsAvailable)
			{
				AddAmmo(weapon.Key, weapon.Value);
			}
		}

		private void AddAmmo(TurnData.Actions action, int count)
		{
			int held = GetAmmoCount(action);
			if (held == Unlimited || count == Unlimited)
			{
				weaponsAvailable[action] = Unlimited;
			}
			else
			{
				weaponsAvailable[action] = held + count;
			}
		}

		/// <summary>
		/// The ammo left, Unlimited for an action that never runs out, and 0 for an action not
		/// held or used up.
		/// </summary>
		public int GetAmmoCount(TurnData.Actions action)
		{
			int count;
			if (weaponsAvailable.TryGetValue(action, out count))
			{
				return count;
			}
			return 0;
		}

		/// <summary>
		/// "x3" for three left, "x0" for none, and "" for an unlimited action.
		/// </summary>
		public string GetAmmoCountText(TurnData.Actions action)
		{
			int count = GetAmmoCount(action);
			if (count == Unlimited)
			{
				return string.Empty;
			}
			return "x" + count.ToString();
		}

		/// <summary>
		/// The next action after current, in weaponSequence order and wrapping round, that has ammo.
		/// When no action has ammo, current is kept.
		/// </summary>
		public TurnData.Actions GetNextWeaponInSequence(TurnData.Actions current)
		{
			// An action outside the sequence gives -1, so the search starts at the first action.
			int index = Array.IndexOf(weaponSequence, current);
			for (int step = 1; step <= weaponSequence.Length; step++)
			{
				TurnData.Actions candidate = weaponSequence[(index + step) % weaponSequence.Length];
				if (GetAmmoCount(candidate) != 0)
				{
					return candidate;
				}
			}
			return current;
		}

		/// <summary>
		/// Any held action with ammo, each as likely as the others, or DoNothing when there is none.
		/// </summary>
		public TurnData.Actions GetRandomWeapon()
		{
			List<TurnData.Actions> loaded = new List<TurnData.Actions>();
			foreach (KeyValuePair<TurnData.Actions, int> weapon in weaponsAvailable)
			{
				if (weapon.Value != 0)
				{
					loaded.Add(weapon.Key);
				}
			}
			if (loaded.Count == 0)
			{
				return TurnData.Actions.DoNothing;
			}
			return loaded[Randomizer.LinearRangeOfInt(0, loaded.Count - 1)];
		}

		/// <summary>
		/// Takes one unit of the action fired, unless it is unlimited or not held, and returns the
		/// action to keep selected: the same one, or the next in sequence once it has run out.
		/// </summary>
		public TurnData.Actions UseWeapon(TurnData.Actions action)
		{
			int count = GetAmmoCount(action);
			if (count > 0)
			{
				weaponsAvailable[action] = count - 1;
				if (count == 1)
				{
					return GetNextWeaponInSequence(action);
				}
			}
			return action;
		}

		/// <summary>
		/// Replaces the player's stock with the stock of the settings' weapon set.
		/// </summary>
		public static void ArmPlayer(Player p, GameSettings s)
		{
			p.WeaponsAvailable.WeaponsAvailable.Clear();
			p.WeaponsAvailable.ReceiveWeapons(MakeWeaponSet(s.WeaponSet));
		}

		/// <summary>
		/// The weapon set of that name, e.g. "SlowRocket". Throws for a name that is no weapon set.
		/// </summary>
		public static GameSettings.WeaponSets GetWeaponSetByName(string name)
		{
			return (GameSettings.WeaponSets)Enum.Parse(typeof(GameSettings.WeaponSets), name);
		}

		/// <summary>
		/// A new stock holding the weapon set of that name; "None" gives an empty stock.
		/// </summary>
		public static WeaponCollection GetWeaponSet(string name)
		{
			return MakeWeaponSet(GetWeaponSetByName(name));
		}

		/// <summary>
		/// One weapon pack: one to three actions drawn at random from the set's actions. Empty for a
		/// set with no actions, such as None.
		/// </summary>
		public static List<TurnData.Actions> GetPayloadForCollectable(GameSettings.WeaponSets set)
		{
			List<TurnData.Actions> payload = new List<TurnData.Actions>();
			List<TurnData.Actions> actions = new List<TurnData.Actions>(MakeWeaponSet(set).WeaponsAvailable.Keys);
			if (actions.Count > 0)
			{
				int size = Randomizer.LinearRangeOfInt(1, 3);
				for (int i = 0; i < size; i++)
				{
					payload.Add(actions[Randomizer.LinearRangeOfInt(0, actions.Count - 1)]);
				}
			}
			return payload;
		}

		/// <summary>
		/// "MegaDestructive" gives one of each heavy weapon; any other name gives an empty list.
		/// </summary>
		public static List<TurnData.Actions> GetSpecialPayloadForCollectable(string name)
		{
			List<TurnData.Actions> payload = new List<TurnData.Actions>();
			if (name == "MegaDestructive")
			{
				payload.Add(TurnData.Actions.Antimatter_Cannon);
				payload.Add(TurnData.Actions.Fusion_Bomb);
				payload.Add(TurnData.Actions.IPBM);
			}
			return payload;
		}

		/// <summary>
		/// Builds the stock of a weapon set. Each set has an unlimited weapon so it never runs dry,
		/// except LimitedAmmoAll and OneOfEach, whose counts are all finite, and Unarmed and None,
		/// which hold nothing. The random sets draw afresh on every call.
		/// </summary>
		private static WeaponCollection MakeWeaponSet(GameSettings.WeaponSets set)
		{
			WeaponCollection stock = new WeaponCollection();
			switch (set)
			{
				case GameSettings.WeaponSets.Classic:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Tripple_Cannon, 2);
					stock.AddAmmo(TurnData.Actions.Missile, 2);
					stock.AddAmmo(TurnData.Actions.Plasma_Grenade, 2);
					stock.AddAmmo(TurnData.Actions.Hyperspace, 1);
					stock.AddAmmo(TurnData.Actions.Shield, 1);
					break;
				case GameSettings.WeaponSets.VeryBasic:
					stock.AddAmmo(TurnData.Actions.Gravity_Rifle, Unlimited);
					break;
				case GameSettings.WeaponSets.Basic:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Gravity_Rifle, Unlimited);
					stock.AddAmmo(TurnData.Actions.Antique_Revolver, 2);
					stock.AddAmmo(TurnData.Actions.Missile, 2);
					stock.AddAmmo(TurnData.Actions.Plasma_Grenade, 2);
					break;
				case GameSettings.WeaponSets.Explosive:
					foreach (TurnData.Actions action in weaponSequence)
					{
						stock.AddAmmo(action, 3);
					}
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					break;
				case GameSettings.WeaponSets.Rocket:
					stock.AddAmmo(TurnData.Actions.Missile, Unlimited);
					stock.AddAmmo(TurnData.Actions.Slow_Missile, 3);
					stock.AddAmmo(TurnData.Actions.Rocketpod, 3);
					stock.AddAmmo(TurnData.Actions.IPBM, 1);
					break;
				case GameSettings.WeaponSets.GunSlinger:
					stock.AddAmmo(TurnData.Actions.Antique_Revolver, Unlimited);
					stock.AddAmmo(TurnData.Actions.Gravity_Rifle, 3);
					stock.AddAmmo(TurnData.Actions.Blunderbus, 3);
					stock.AddAmmo(TurnData.Actions.Minigun, 3);
					break;
				case GameSettings.WeaponSets.Bomber:
					stock.AddAmmo(TurnData.Actions.Plasma_Grenade, Unlimited);
					stock.AddAmmo(TurnData.Actions.Frag_Grenade, 3);
					stock.AddAmmo(TurnData.Actions.Fusion_Bomb, 1);
					break;
				case GameSettings.WeaponSets.Cannon:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Tripple_Cannon, 3);
					stock.AddAmmo(TurnData.Actions.Antimatter_Cannon, 1);
					break;
				case GameSettings.WeaponSets.LimitedAmmoAll:
					foreach (TurnData.Actions action in weaponSequence)
					{
						stock.AddAmmo(action, 3);
					}
					stock.weaponsAvailable[TurnData.Actions.Cannon] = 10;
					stock.weaponsAvailable[TurnData.Actions.Gravity_Rifle] = 5;
					stock.weaponsAvailable[TurnData.Actions.Antimatter_Cannon] = 1;
					stock.weaponsAvailable[TurnData.Actions.IPBM] = 1;
					stock.weaponsAvailable[TurnData.Actions.Fusion_Bomb] = 1;
					break;
				case GameSettings.WeaponSets.OneOfEach:
					foreach (TurnData.Actions action in weaponSequence)
					{
						stock.AddAmmo(action, 1);
					}
					break;
				case GameSettings.WeaponSets.InfinateEverything:
					foreach (TurnData.Actions action in weaponSequence)
					{
						stock.AddAmmo(action, Unlimited);
					}
					break;
				case GameSettings.WeaponSets.BasicCannonOnly:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					break;
				case GameSettings.WeaponSets.Desctructive:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					for (int i = 0; i < 6; i++)
					{
						stock.AddAmmo(destructiveWeapons[Randomizer.LinearRangeOfInt(0, destructiveWeapons.Length - 1)], 1);
					}
					break;
				case GameSettings.WeaponSets.RandomMix:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					for (int i = 0; i < 8; i++)
					{
						stock.AddAmmo(weaponSequence[Randomizer.LinearRangeOfInt(1, weaponSequence.Length - 1)], 1);
					}
					break;
				case GameSettings.WeaponSets.RandomSet:
					// One of the fixed menu sets, Classic (0) to BasicCannonOnly (11).
					stock = MakeWeaponSet((GameSettings.WeaponSets)Randomizer.LinearRangeOfInt((int)GameSettings.WeaponSets.Classic, (int)GameSettings.WeaponSets.BasicCannonOnly));
					break;
				case GameSettings.WeaponSets.BasicRocketOnly:
					stock.AddAmmo(TurnData.Actions.Missile, Unlimited);
					break;
				case GameSettings.WeaponSets.BasicGrenadeOnly:
					stock.AddAmmo(TurnData.Actions.Plasma_Grenade, Unlimited);
					break;
				case GameSettings.WeaponSets.BasicPistolOnly:
					stock.AddAmmo(TurnData.Actions.Antique_Revolver, Unlimited);
					break;
				case GameSettings.WeaponSets.CannonAndRifle:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Gravity_Rifle, Unlimited);
					break;
				case GameSettings.WeaponSets.CannonAndTeleport:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Teleport, Unlimited);
					break;
				case GameSettings.WeaponSets.SlowRocket:
					stock.AddAmmo(TurnData.Actions.Slow_Missile, Unlimited);
					break;
				case GameSettings.WeaponSets.TrippleCannonOnly:
					stock.AddAmmo(TurnData.Actions.Tripple_Cannon, Unlimited);
					break;
				case GameSettings.WeaponSets.CannonPlus:
					stock.AddAmmo(TurnData.Actions.Cannon, Unlimited);
					stock.AddAmmo(TurnData.Actions.Tripple_Cannon, 2);
					stock.AddAmmo(TurnData.Actions.Gravity_Rifle, 2);
					stock.AddAmmo(TurnData.Actions.Antique_Revolver, 2);
					stock.AddAmmo(TurnData.Actions.Missile, 2);
					stock.AddAmmo(TurnData.Actions.Plasma_Grenade, 2);
					stock.AddAmmo(TurnData.Actions.Teleport, 1);
					stock.AddAmmo(TurnData.Actions.Shield, 1);
					break;
				default:
					// Unarmed and None hold nothing.
					break;
			}
			return stock;
		}
	}
}
