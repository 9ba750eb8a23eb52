/*
 * Builds the table of named templates, keyed by a short string, from which the rest of the program
 * can create ships, shockwave fields, planets, stars, collectables and regions. LoadLayoutEntities
 * creates an empty dictionary and hands it in turn to AddShipEntities, AddFieldEntities and
 * AddBasicEntities, which each append fully populated LayoutEntity objects under fixed keys. No
 * entry is looked up while the table is built. Some entries name other entries by key in their
 * Fragments or Children lists, so the table only holds together if those names keep matching keys
 * added here. Every call starts from a new dictionary and new LayoutEntity objects, so callers
 * never share instances between calls.
 */
namespace CylaTro
{
	public static class LayoutEntityGenerator
	{
		/// <summary>
		/// Returns a new dictionary holding every template defined in this class. Dictionary.Add
		/// throws ArgumentException on a repeated key, so a key must be unique across all three Add
		/// methods, not just within one.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, LayoutEntity> LoadLayoutEntities()
		{
			// Uses the default string comparer, so lookups are case-sensitive:
			// "crystalDestructive" and "cargoStrong2" must be asked for with exactly that casing.
			var allLayoutEntities = new System.Collections.Generic.Dictionary<string, LayoutEntity>();
			
			// The order of these three calls only decides insertion order and which Add throws if
			// a key is repeated. The cross-references in Children and Fragments are plain strings,
			// so fields and basic entries need not exist before one another.
			AddShipEntities(ref allLayoutEntities);
			AddFieldEntities(ref allLayoutEntities);
			AddBasicEntities(ref allLayoutEntities);
			return allLayoutEntities;
		}
		
		/// <summary>
		/// Adds the planet, asteroid, star, remnant, collectable and region templates. Any property
		/// an entry does not set keeps whatever a freshly constructed LayoutEntity holds.
		/// </summary>
		private static void AddBasicEntities(ref System.Collections.Generic.Dictionary<string, LayoutEntity> allLayoutEntities)
		{
			// One variable is reused for every entry, but each block begins with a new
			// LayoutEntity. Dropping one of those reassignments would make the next block
			// overwrite an object already stored under the previous key.
			var tempEntity = new LayoutEntity();

			tempEntity.Radius = new RandomDouble(2.0);
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.EarthLike;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			// Fragments and Children are appended to right after construction, so the code relies
			// on LayoutEntity creating these lists itself. The fragment name "default" is this
			// entry's own key.
			tempEntity.Fragments.Add("default");
			allLayoutEntities.Add("default",tempEntity);

			tempEntity = new LayoutEntity();
			// "meteor" and the asteroid variants below share the key "asteroid" as their fragment
			// name, so renaming the "asteroid" entry means updating every one of these strings.
			tempEntity.Radius = new RandomDouble(0.4,2);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(100);
			tempEntity.Health = new RandomDouble(100);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.2);
			allLayoutEntities.Add("meteor",tempEntity);

			tempEntity = new LayoutEntity();
			// The only basic entries built with the five-argument RandomDouble form are this one
			// and "toughasteroid".
			tempEntity.Radius = new RandomDouble(1.0,4.0,0.15,4,10);
			tempEntity.Density = new RandomDouble(0.4);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(100);
			// Health starts at 50 against a MaxHealth of 100, unlike the other asteroid entries,
			// where the two are equal.
			tempEntity.Health = new RandomDouble(50);
			// ImpactDamageModifier is set on this entry alone; every other entry keeps the
			// constructor's value.
			tempEntity.ImpactDamageModifier = new RandomDouble(0.01);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.02);
			allLayoutEntities.Add("fatmeteor",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(1.0,10.0);
			tempEntity.Density = new RandomDouble(0.8);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(100);
			tempEntity.Health = new RandomDouble(100);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.01);
			allLayoutEntities.Add("asteroid",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(1.0,30.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(100);
			tempEntity.Health = new RandomDouble(100);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.01);
			allLayoutEntities.Add("largeasteroid",tempEntity);

			tempEntity = new LayoutEntity();
			// Unlike the asteroid entries above, this one and "toughasteroid" add no Fragments
			// entry.
			tempEntity.Radius = new RandomDouble(0.5,10.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			tempEntity.MaxHealth = new RandomDouble(10);
			tempEntity.Health = new RandomDouble(10);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.2);

			allLayoutEntities.Add("explosiveasteroid",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(3.0,5,0.1,5,12);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Asteroid;
			// MaxHealth and Health of 1000 are ten times the 100 used by the plain asteroid
			// entries.
			tempEntity.MaxHealth = new RandomDouble(1000);
			tempEntity.Health = new RandomDouble(1000);
			tempEntity.HealthRadius = new RandomDouble(10);
			tempEntity.MinRadiusHealthFactor = new RandomDouble(0.05);
			tempEntity.MovementFactor = new RandomDouble(0.2);

			allLayoutEntities.Add("toughasteroid",tempEntity);

			// Earth-like planets still list "asteroid" as their fragment key. Density is left
			// unset here, whereas "earthlikehardlargelight" sets 0.9 and raises health from 150 to
			// 850.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(5.0,20.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.EarthLike;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(150);
			tempEntity.Health = new RandomDouble(150);
			tempEntity.MovementFactor = new RandomDouble(0.01);
			allLayoutEntities.Add("earthlike",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(14.0,21.0);
			tempEntity.Density = new RandomDouble(0.9);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.EarthLike;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(850);
			tempEntity.Health = new RandomDouble(850);
			tempEntity.MovementFactor = new RandomDouble(0.01);
			allLayoutEntities.Add("earthlikehardlargelight",tempEntity);

			// The gas giant is the only Planet entry whose bullet response is PassThrough, and it
			// lists no fragments.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(5.0,20.0);
			tempEntity.Density = new RandomDouble(0.5);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.GasGiant;

			tempEntity.MaxHealth = new RandomDouble(150);
			tempEntity.Health = new RandomDouble(150);
			tempEntity.MovementFactor = new RandomDouble(0.01);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.PassThrough;
			allLayoutEntities.Add("gasgiant",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(2.0,7.0);
			tempEntity.Density = new RandomDouble(0.9);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Moon;
			tempEntity.Fragments.Add("asteroid");
			tempEntity.MaxHealth = new RandomDouble(50);
			tempEntity.Health = new RandomDouble(50);
			// A MovementFactor of 1.085 is far above the 0.01 used by the other solid planets. It
			// matches the 1.0 used by ships more closely than any planet value.
			tempEntity.MovementFactor = new RandomDouble(1.085);
			allLayoutEntities.Add("moon",tempEntity);

			// Star templates do not list fragments. Instead they list Children: a list of three
			// candidate lists, each holding two keys of other entries in this dictionary.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(120.0,160.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				// Each inner list is appended before it is indexed. Indices 0, 1 and 2 therefore
				// line up with the three lists added here only while Children starts empty on a
				// new LayoutEntity.
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("supernova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("supernova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				// The third list swaps "whitedwarf" for "blackhole"; the first two are identical.
				// Supergiant-class stars pair each remnant with "supernova", and smaller stars
				// pair it with "nova".
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("supernova");
			tempEntity.MaxHealth = new RandomDouble(2000);
			tempEntity.Health = new RandomDouble(2000);
			tempEntity.MovementFactor = new RandomDouble(0.002);
			// Every star entry uses KillSkim as its bullet response.
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("supergiant",tempEntity);

			// Differs from "supergiant" only in Radius, Density 1.1 and health 3000 against 2000;
			// its Children lists are the same.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(190.0,210.0);
			tempEntity.Density = new RandomDouble(1.1);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("supernova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("supernova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("supernova");
			tempEntity.MaxHealth = new RandomDouble(3000);
			tempEntity.Health = new RandomDouble(3000);
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("ubergiant_1",tempEntity);

			// Smaller stars from here on use "nova" in place of "supernova" in their Children
			// lists.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(20.0,41.0);
			tempEntity.Density = new RandomDouble(0.8);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("nova");
			tempEntity.MaxHealth = new RandomDouble(1500);
			tempEntity.Health = new RandomDouble(1500);
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("star",tempEntity);

			// "starspecial1" and "starspecial2" are identical except for the single-argument
			// Radius, 30 against 50.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(30.0);
			tempEntity.Density = new RandomDouble(0.8);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("nova");
			tempEntity.MaxHealth = new RandomDouble(1500);
			tempEntity.Health = new RandomDouble(1500);
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("starspecial1",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(50.0);
			tempEntity.Density = new RandomDouble(0.8);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("nova");
			tempEntity.MaxHealth = new RandomDouble(1500);
			tempEntity.Health = new RandomDouble(1500);
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("starspecial2",tempEntity);

			// Carries the highest health of the "nova" stars, 2800 against 1500, with
			// MovementFactor 0.0025 instead of 0.002.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(12.0,20.0);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Star;
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[0].Add("whitedwarf");
				tempEntity.Children[0].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[1].Add("whitedwarf");
				tempEntity.Children[1].Add("nova");
				tempEntity.Children.Add(new System.Collections.Generic.List<string>());
				tempEntity.Children[2].Add("blackhole");
				tempEntity.Children[2].Add("nova");
			tempEntity.MaxHealth = new RandomDouble(2800);
			tempEntity.Health = new RandomDouble(2800);
			tempEntity.MovementFactor = new RandomDouble(0.0025);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			allLayoutEntities.Add("smallstrongstar",tempEntity);

			// "whitedwarf", "blackhole" and "wormhole" all set DamageFactor to 0 and set no health
			// values. They are the remnant keys that the star Children lists name.
			tempEntity = new LayoutEntity();
			tempEntity.Density = new RandomDouble(30.0);
			// The two-argument form is given the same value twice here, as it is for "target" and
			// "targetbouncing".
			tempEntity.Radius = new RandomDouble(4.0,4);
			tempEntity.DamageFactor = new RandomDouble(0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.WhiteDwarf;
			allLayoutEntities.Add("whitedwarf",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(1.4,2.0);
			// Density 140 is the highest of any entry; "whitedwarf" uses 30, and most other
			// entries use values near 1.
			tempEntity.Density = new RandomDouble(140.0);
			tempEntity.DamageFactor = new RandomDouble(0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.BlackHole;
			// Absorb for the black hole and Teleport for the wormhole are the only uses of those
			// two bullet responses in this table.
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.Absorb;
			tempEntity.MovementFactor = new RandomDouble(0.002);
			allLayoutEntities.Add("blackhole",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(2.0,20.0);
			tempEntity.Density = new RandomDouble(0.7);
			tempEntity.DamageFactor = new RandomDouble(0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Planet;
			tempEntity.PlanetTypeToMake = PlanetModel.PlanetTypes.Wormhole;
			tempEntity.MovementFactor = new RandomDouble(0.002);
			tempEntity.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.Teleport;
			allLayoutEntities.Add("wormhole",tempEntity);

			// Collectables use CollectableTypeToMake instead of PlanetTypeToMake, and they set
			// Health without MaxHealth.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(1.0,2.0);
			tempEntity.Density = new RandomDouble(2.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Collectable;
			tempEntity.CollectableTypeToMake = CollectableModel.CollectableTypes.WeaponPack;
			tempEntity.MovementFactor = new RandomDouble(0.02);
			tempEntity.Health = new RandomDouble(10);
			allLayoutEntities.Add("crystal",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(4.0);
			tempEntity.Density = new RandomDouble(2.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Collectable;
			tempEntity.CollectableTypeToMake = CollectableModel.CollectableTypes.WeaponPack;
			// The payload is a free-form string, so a misspelling here is not caught at compile
			// time.
			tempEntity.CollectableSpecialPayload = "MegaDestructive";
			tempEntity.MovementFactor = new RandomDouble(0.02);
			tempEntity.Health = new RandomDouble(10);
			allLayoutEntities.Add("crystalDestructive",tempEntity);

			// The three target entries differ in size, density and MovementFactor (0.06, 0.09,
			// 0.05). Only "targetbouncing" changes BoundaryResponse.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(4.0,4);
			tempEntity.Density = new RandomDouble(2.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Collectable;
			tempEntity.CollectableTypeToMake = CollectableModel.CollectableTypes.Target;
			tempEntity.MovementFactor = new RandomDouble(0.06);
			tempEntity.Health = new RandomDouble(10);
			allLayoutEntities.Add("target",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(8.0);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Collectable;
			tempEntity.CollectableTypeToMake = CollectableModel.CollectableTypes.Target;
			tempEntity.MovementFactor = new RandomDouble(0.09);
			tempEntity.Health = new RandomDouble(10);
			allLayoutEntities.Add("targetgiant",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(3.0,3);
			tempEntity.Density = new RandomDouble(2.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Collectable;
			tempEntity.CollectableTypeToMake = CollectableModel.CollectableTypes.Target;
			tempEntity.BoundaryResponse = CelestialObject.BoundaryResponses.BounceInner;
			tempEntity.MovementFactor = new RandomDouble(0.05);
			tempEntity.Health = new RandomDouble(10);
			allLayoutEntities.Add("targetbouncing",tempEntity);

			// Region entries set only Radius and MovementFactor, with no health, density or
			// type-to-make values.
			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(1.0,2.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Region;
			tempEntity.MovementFactor = new RandomDouble(0.02);
			allLayoutEntities.Add("region1",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(30.0,40.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Region;
			tempEntity.MovementFactor = new RandomDouble(0.02);
			allLayoutEntities.Add("region2",tempEntity);

			tempEntity = new LayoutEntity();
			tempEntity.Radius = new RandomDouble(30);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Region;
			tempEntity.MovementFactor = new RandomDouble(0.01);
			allLayoutEntities.Add("startregion",tempEntity);
		}
				
		/// <summary>
		/// Adds the player ship, turret and cargo templates. Ships select their kind through
		/// ShipTypeToMake and their owner through PlayerNumber.
		/// </summary>
		private static void AddShipEntities(ref System.Collections.Generic.Dictionary<string, LayoutEntity> allLayoutEntities)
		{
			var tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(3.5);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			// "ship0" to "ship4" give player numbers 0 to 4 in order. Only "ship0" leaves Density
			// unset.
			tempEntity.PlayerNumber = new RandomInt(0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			allLayoutEntities.Add("ship0",tempEntity);

			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(3.5);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(1);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			allLayoutEntities.Add("ship1",tempEntity);
			
			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(3.5);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(2);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			allLayoutEntities.Add("ship2",tempEntity);
			
			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(3.5);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(3);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			allLayoutEntities.Add("ship3",tempEntity);
			
			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(3.5);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(4);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			allLayoutEntities.Add("ship4",tempEntity);

			// The turret and both cargo entries are all assigned player number 2, the same as
			// "ship2".
			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(7.0);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Turret;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(2);
			tempEntity.MaxHealth = new RandomDouble(120);
			tempEntity.Health = new RandomDouble(120);
			tempEntity.Density = new RandomDouble(1.0);
			// FaceAiming orientation is set on the turret alone among all entries.
			tempEntity.Orientation = CelestialObject.OrientationSchemes.FaceAiming;
			tempEntity.MovementFactor = new RandomDouble(1.0);
			// WeaponSet is matched by plain string, like "None" on the cargo entries, so spelling
			// must agree with wherever weapon sets are defined.
			tempEntity.WeaponSet = "SlowRocket";
			allLayoutEntities.Add("missileturret",tempEntity);

			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(7.0);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Cargo;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(2);
			tempEntity.MaxHealth = new RandomDouble(120);
			tempEntity.Health = new RandomDouble(120);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			tempEntity.WeaponSet = "None";
			allLayoutEntities.Add("cargo2",tempEntity);

			tempEntity = new LayoutEntity();
			
			// "cargoStrong2" differs from "cargo2" only in radius (9 against 7) and health (220
			// against 120).
			tempEntity.Radius = new RandomDouble(9.0);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Cargo;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(2);
			tempEntity.MaxHealth = new RandomDouble(220);
			tempEntity.Health = new RandomDouble(220);
			tempEntity.Density = new RandomDouble(1.0);
			tempEntity.MovementFactor = new RandomDouble(1.0);
			tempEntity.WeaponSet = "None";
			allLayoutEntities.Add("cargoStrong2",tempEntity);

			// Sets no MovementFactor or Density, so both keep the constructor's values, unlike
			// "ship1".
			tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(5.0);
			tempEntity.ShipTypeToMake  = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Ship;
			tempEntity.PlayerNumber = new RandomInt(1);
			allLayoutEntities.Add("ship1larger",tempEntity);

			tempEntity = new LayoutEntity();

			tempEntity.Radius = new RandomDouble(5.0);
			tempEntity.ShipTypeToMake = ShipModel.ShipTypes.Saucer;
			tempEntity.EntityType = LayoutEntity.EntityTypes.Ship;
			// Of all entries, only this one sets StartShipWithAction.
			tempEntity.StartShipWithAction = TurnData.Actions.Gravity_Rifle;
			tempEntity.PlayerNumber = new RandomInt(1);
			allLayoutEntities.Add("ship1gravityrifle", tempEntity);
			
		}
		
		/// <summary>
		/// Adds the two shockwave field templates, "nova" and "supernova", which the star Children
		/// lists refer to by key. The two are identical apart from the envelope radii.
		/// </summary>
		private static void AddFieldEntities(ref System.Collections.Generic.Dictionary<string, LayoutEntity> allLayoutEntities)
		{
			var tempEntity = new LayoutEntity();
			
			tempEntity.Radius = new RandomDouble(30.0,40.0);
			tempEntity.EntityType  = LayoutEntity.EntityTypes.Field;
			
			tempEntity.FieldTypeToMake = FieldModel.FieldTypes.Shockwave;
			
			// The envelope is three points, in this order: radius 0 at time 0 with full damage and
			// impulse, then two points both at time 1.0. For "nova" those reach radius 200 with
			// damage factor 0.75 and radius 300 with 0.15.
			tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint(){radius = 0,timePoint = 0,damageFactor = 1,impulseFactor = 1});
			// Impulse factor stays 1 at every point, so across the envelope only the damage factor
			// falls, from 1 to 0.75 to 0.15.
			tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint(){radius = 200,timePoint = 1.0,damageFactor = 0.75,impulseFactor = 1});
			tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint(){radius = 300,timePoint = 1.0,damageFactor = 0.15,impulseFactor = 1});
			tempEntity.MovementFactor = new RandomDouble(0.02);
			tempEntity.Lifetime = new RandomDouble(8.0);
			tempEntity.FieldNotionalDamage = new RandomDouble(50.0);
			tempEntity.FieldNotionalImpulse = new RandomDouble(100.0);
			// The ship and planet reduction fractions differ, 0.99 against 1.99. Each comes with
			// its own boolean, set true here.
			tempEntity.HealthReductionFraction_Ships = new RandomDouble(0.99);
			tempEntity.ReduceHealth_Ships = true;
			tempEntity.HealthReductionFraction_SolidPlanetsAndGasGiants = new RandomDouble(1.99);
			tempEntity.ReduceHealth_SolidPlanetsAndGasGiants = true;

			allLayoutEntities.Add("nova",tempEntity);

			tempEntity = new LayoutEntity();

			tempEntity.Radius = new RandomDouble(30.0, 40.0);
			tempEntity.EntityType = LayoutEntity.EntityTypes.Field;

			tempEntity.FieldTypeToMake = FieldModel.FieldTypes.Shockwave;

			// "supernova" repeats the "nova" settings but widens the later envelope points to
			// radius 500 and 1000, against 200 and 300.
			tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint()
			{ radius = 0, timePoint = 0, damageFactor = 1, impulseFactor = 1 });
			tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint()
			{ radius = 500, timePoint = 1.0, damageFactor = 0.75, impulseFactor = 1 });
				tempEntity.ExplosionEnvelope.Add(new FieldModel.ExplosionEnvelopePoint()
			{ radius = 1000, timePoint = 1.0, damageFactor = 0.15, impulseFactor = 1 });
			tempEntity.MovementFactor = new RandomDouble(0.02);
			// Lifetime, notional damage and impulse, and both health reduction settings match
			// "nova" exactly.
			tempEntity.Lifetime = new RandomDouble(8.0);
			tempEntity.FieldNotionalDamage = new RandomDouble(50.0);
			tempEntity.FieldNotionalImpulse = new RandomDouble(100.0);
			tempEntity.HealthReductionFraction_Ships = new RandomDouble(0.99);
			tempEntity.ReduceHealth_Ships = true;
			tempEntity.HealthReductionFraction_SolidPlanetsAndGasGiants = new RandomDouble(1.99);
			tempEntity.ReduceHealth_SolidPlanetsAndGasGiants = true;
			allLayoutEntities.Add("supernova", tempEntity);
		}
		
	}
}
