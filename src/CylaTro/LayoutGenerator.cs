/*
 * Builds the fixed table of named layouts that callers look up by string key. LoadLayouts creates
 * one dictionary and passes it to five private builders in turn. Each builder constructs Layout
 * objects, fills their Layers lists with configured LayoutLayer instances and adds each finished
 * layout under its own key. Every entity, geometry, count and motion setting is written out in
 * code here, and counts and factors are held as RandomInt and RandomDouble objects rather than
 * plain numbers. Dictionary.Add throws on a repeated key, so every key across all five builders
 * must stay unique. Each LoadLayouts call builds a new dictionary, new layouts and new layers.
 */
using System.Collections.Generic;

namespace CylaTro 
{
	/// <summary>
	/// A static holder of builder methods with no fields, so nothing carries over between calls.
	/// Each method works only on the dictionary it is given and on the objects it creates.
	/// </summary>
	static public class LayoutGenerator
	{
		
		/// <summary>
		/// Returns a newly filled dictionary of 26 layouts: five basic ones, one test layout, six
		/// target-practice layouts, twelve tutorials and two demos. Keys use the default string
		/// comparer, which is case-sensitive, so "tutorial1" will not find the entry stored as
		/// "Tutorial1".
		/// </summary>
		static public Dictionary<string, Layout> LoadLayouts() {
			// Created once and shared by all five builders below. Each builder only adds to this
			// instance and none replaces it, so the object returned at the end is this same one.
			Dictionary<string, Layout> allLayouts = new Dictionary<string, Layout>();
			
			// The builders run one after another into the same dictionary. If two of them used the
			// same key, Dictionary.Add would throw ArgumentException at the second one and
			// LoadLayouts would return nothing, so a new layout needs a key not used anywhere in
			// this file.
			AddBasicLayouts(ref allLayouts);
			AddTestLayouts(ref allLayouts);
			AddTargetPracticeLayouts(ref allLayouts);
			AddTutorialLayouts(ref allLayouts);
			AddDemoLayouts(ref allLayouts);
			
			return allLayouts;
		}
		
		
		/// <summary>
		/// Builds Tutorial1 through Tutorial12. Most of parts 1 to 11 place each body at point
		/// coordinates given as numbers; part 8 uses named geoms, a cluster and a ring instead, and
		/// part 12 builds a reduced copy of the solar layout. Variables such as layerShip and
		/// layerTarget1 are reused across parts, but each reuse assigns a new LayoutLayer built
		/// with the current layout. Changing a layer after reassignment therefore never alters a
		/// layout already added.
		/// </summary>
		static private void AddTutorialLayouts(ref Dictionary<string, Layout> allLayouts) {
			
			#region tutorial part 1
			// tutorial part 1
			Layout layoutTutorial1 = new Layout();
			
			// Most tutorial layers hold exactly one entity at a fixed "point" geom. The point
			// arguments are the centre's X and Y, with an optional Z. ForceFirstLocation is set on
			// the layers that must land exactly on those coordinates.
			LayoutLayer layerShip = new LayoutLayer("ship", layoutTutorial1);
			layerShip.AddEntity(LayoutEntity.GetEntity("ship1larger"));
			layerShip.geom = LayoutGeom.GetGeom("atmiddleedgeish");
			layerShip.Number = new RandomInt(1);
			layerShip.VelocityFactor = new RandomDouble(0.0);
			// The ship starts parked, with IsMoving false and VelocityFactor 0. Every stationary
			// ship layer in this file pairs those two settings with MovementType AtRandom.
			layerShip.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layerShip.IsMoving = false;
			// MinDistance is given as a RandomDouble even where it is a constant. That keeps it
			// the same type as the ranged values used elsewhere, such as refX = RandomDouble(-1,
			// 1).
			layerShip.MinDistance = new RandomDouble(40);
			layoutTutorial1.Layers.Add(layerShip);
			
			LayoutLayer layerStar = new LayoutLayer("star", layoutTutorial1);
			// Only one number is passed to the point geom here, and ForceFirstLocation is left
			// unset, unlike the planet and target layers that follow.
			layerStar.AddEntity(LayoutEntity.GetEntity("starspecial1"));
			layerStar.geom = LayoutGeom.GetGeom("point", 30.0);
			layerStar.Number = new RandomInt(1);
			layoutTutorial1.Layers.Add(layerStar);
			
			LayoutLayer layerPlanet1 = new LayoutLayer("planet", layoutTutorial1);
			layerPlanet1.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layerPlanet1.geom = LayoutGeom.GetGeom("point", 90.0, -20.0);
			layerPlanet1.ForceFirstLocation = true;
			layerPlanet1.Number = new RandomInt(1);
			layerPlanet1.IsMoving = false;
			// MinDistance 20 on the planet is half the ship's 40. The target layers below set no
			// MinDistance and so keep the LayoutLayer default.
			layerPlanet1.MinDistance = new RandomDouble(20);
			layoutTutorial1.Layers.Add(layerPlanet1);
			
			LayoutLayer layerTarget1 = new LayoutLayer("target1", layoutTutorial1);
			// The three targets form a row along Y = -30, spaced 30 apart on X at -10, -40 and
			// -70. Each is its own layer with Number 1 because a layer carries a single point
			// geom, so three distinct coordinates need three layers.
			layerTarget1.AddEntity(LayoutEntity.GetEntity("target"));
			layerTarget1.Number = new RandomInt(1);
			layerTarget1.geom = LayoutGeom.GetGeom("point", -10.0, -30.0);
			layerTarget1.ForceFirstLocation = true;
			// Every labelled layer in this file adds the label 1, except the crystal layer of part
			// 10.
			layerTarget1.Labels.Add(1);
			layerTarget1.IsMoving = false;
			layoutTutorial1.Layers.Add(layerTarget1);
			
			LayoutLayer layerTarget2 = new LayoutLayer("target2", layoutTutorial1);
			layerTarget2.AddEntity(LayoutEntity.GetEntity("target"));
			layerTarget2.Number = new RandomInt(1);
			layerTarget2.geom = LayoutGeom.GetGeom("point", -40.0, -30.0);
			layerTarget2.ForceFirstLocation = true;
			layerTarget2.Labels.Add(1);
			layerTarget2.IsMoving = false;
			layoutTutorial1.Layers.Add(layerTarget2);
			
			LayoutLayer layerTarget3 = new LayoutLayer("target3", layoutTutorial1);
			layerTarget3.AddEntity(LayoutEntity.GetEntity("target"));
			layerTarget3.Number = new RandomInt(1);
			layerTarget3.ForceFirstLocation = true;
			layerTarget3.geom = LayoutGeom.GetGeom("point", -70.0, -30.0);
			layerTarget3.Labels.Add(1);
			layerTarget3.IsMoving = false;
			layoutTutorial1.Layers.Add(layerTarget3);
			
			// Tutorial keys start with a capital T followed by a number from 1 to 12. The other
			// builders use keys such as "duel1" and "test1", so no tutorial key clashes with them.
			allLayouts.Add("Tutorial1", layoutTutorial1);
			#endregion
			
			#region tutorial part 2
			// tutorial part 2
			Layout layoutTutorial2 = new Layout();
			
			// Reassigns layerShip to a fresh LayoutLayer owned by layoutTutorial2. The part-1
			// layer object stays in layoutTutorial1's Layers list, unchanged.
			layerShip = new LayoutLayer("ship", layoutTutorial2);
			// Same ship setup as part 1, but with the ship1gravityrifle entity in place of
			// ship1larger. The star entity below also changes, to starspecial2.
			layerShip.AddEntity(LayoutEntity.GetEntity("ship1gravityrifle"));
			layerShip.geom = LayoutGeom.GetGeom("atmiddleedgeish");
			layerShip.Number = new RandomInt(1);
			layerShip.VelocityFactor = new RandomDouble(0.0);
			layerShip.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layerShip.IsMoving = false;
			layerShip.MinDistance = new RandomDouble(40);
			layoutTutorial2.Layers.Add(layerShip);
			
			layerStar = new LayoutLayer("star", layoutTutorial2);
			layerStar.AddEntity(LayoutEntity.GetEntity("starspecial2"));
			layerStar.geom = LayoutGeom.GetGeom("point", 30.0);
			layerStar.Number = new RandomInt(1);
			layoutTutorial2.Layers.Add(layerStar);
			
			layerPlanet1 = new LayoutLayer("planet", layoutTutorial2);
			layerPlanet1.AddEntity(LayoutEntity.GetEntity("earthlike"));
			// The planet moves from (90, -20) in part 1 to (90, -80). The targets below switch to
			// targetgiant at (-10, -50), (-40, -40) and (-70, -30), so part 1's straight row
			// becomes a slope rising 10 on Y for every 30 to the left.
			layerPlanet1.geom = LayoutGeom.GetGeom("point", 90.0, -80.0);
			layerPlanet1.ForceFirstLocation = true;
			layerPlanet1.Number = new RandomInt(1);
			layerPlanet1.IsMoving = false;
			layerPlanet1.MinDistance = new RandomDouble(20);
			layoutTutorial2.Layers.Add(layerPlanet1);
			
			layerTarget1 = new LayoutLayer("target1", layoutTutorial2);
			layerTarget1.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget1.Number = new RandomInt(1);
			layerTarget1.geom = LayoutGeom.GetGeom("point", -10.0, -50.0);
			layerTarget1.ForceFirstLocation = true;
			layerTarget1.Labels.Add(1);
			layerTarget1.IsMoving = false;
			layoutTutorial2.Layers.Add(layerTarget1);
			
			layerTarget2 = new LayoutLayer("target2", layoutTutorial2);
			layerTarget2.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget2.Number = new RandomInt(1);
			layerTarget2.geom = LayoutGeom.GetGeom("point", -40.0, -40.0);
			layerTarget2.ForceFirstLocation = true;
			layerTarget2.Labels.Add(1);
			layerTarget2.IsMoving = false;
			layoutTutorial2.Layers.Add(layerTarget2);
			
			layerTarget3 = new LayoutLayer("target3", layoutTutorial2);
			layerTarget3.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget3.Number = new RandomInt(1);
			layerTarget3.ForceFirstLocation = true;
			layerTarget3.geom = LayoutGeom.GetGeom("point", -70.0, -30.0);
			layerTarget3.Labels.Add(1);
			layerTarget3.IsMoving = false;
			layoutTutorial2.Layers.Add(layerTarget3);
			
			allLayouts.Add("Tutorial2", layoutTutorial2);
			#endregion
			
			#region tutorial part 3
			// tutorial part 3
			Layout layoutTutorial3 = new Layout();
			
			layerShip = new LayoutLayer("ship", layoutTutorial3);
			// From part 3 on, the ship is moving at the start, with IsMoving true and
			// VelocityFactor 5. No MovementType is set, so this layer keeps whatever LayoutLayer
			// defaults to.
			layerShip.AddEntity(LayoutEntity.GetEntity("ship1gravityrifle"));
			layerShip.geom = LayoutGeom.GetGeom("point", 0.0, 80.0);
			layerShip.Number = new RandomInt(1);
			layerShip.VelocityFactor = new RandomDouble(5.0);
			layerShip.IsMoving = true;
			layerShip.MinDistance = new RandomDouble(40);
			layoutTutorial3.Layers.Add(layerShip);
			
			// planet1 sets only its entity, point and Number. ForceFirstLocation, IsMoving and
			// MinDistance stay at their defaults here, while planet2 and planet3 set all three.
			layerPlanet1 = new LayoutLayer("planet1", layoutTutorial3);
			layerPlanet1.AddEntity(LayoutEntity.GetEntity("earthlikehardlargelight"));
			layerPlanet1.geom = LayoutGeom.GetGeom("point", -30.0, -90.0);
			layerPlanet1.Number = new RandomInt(1);
			layoutTutorial3.Layers.Add(layerPlanet1);
			
			LayoutLayer layerPlanet2 = new LayoutLayer("planet2", layoutTutorial3);
			layerPlanet2.AddEntity(LayoutEntity.GetEntity("earthlikehardlargelight"));
			// planet2 at (-30, 40) and planet3 at (30, 40) mirror each other across X = 0. So do
			// target1 at (60, 0) and target3 at (-60, 0), with target2 on that axis at (0, -40).
			layerPlanet2.geom = LayoutGeom.GetGeom("point", -30.0, 40.0);
			layerPlanet2.ForceFirstLocation = true;
			layerPlanet2.Number = new RandomInt(1);
			layerPlanet2.IsMoving = false;
			layerPlanet2.MinDistance = new RandomDouble(20);
			layoutTutorial3.Layers.Add(layerPlanet2);
			
			LayoutLayer layerPlanet3 = new LayoutLayer("planet3", layoutTutorial3);
			layerPlanet3.AddEntity(LayoutEntity.GetEntity("earthlikehardlargelight"));
			layerPlanet3.geom = LayoutGeom.GetGeom("point", 30.0, 40.0);
			layerPlanet3.ForceFirstLocation = true;
			layerPlanet3.Number = new RandomInt(1);
			layerPlanet3.IsMoving = false;
			layerPlanet3.MinDistance = new RandomDouble(20);
			layoutTutorial3.Layers.Add(layerPlanet3);

			// The layer names target1, target2 and target3 repeat those of parts 1 and 2. Each
			// layout holds its own Layers list, so the repeated names sit in separate layouts.
			LayoutLayer layerTarget1_3 = new LayoutLayer("target1", layoutTutorial3);
			layerTarget1_3.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget1_3.Number = new RandomInt(1);
			layerTarget1_3.geom = LayoutGeom.GetGeom("point", 60.0, 0.0);
			layerTarget1_3.ForceFirstLocation = true;
			layerTarget1_3.Labels.Add(1);
			layerTarget1_3.IsMoving = false;
			layoutTutorial3.Layers.Add(layerTarget1_3);
			
			LayoutLayer layerTarget2_3 = new LayoutLayer("target2", layoutTutorial3);
			layerTarget2_3.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget2_3.Number = new RandomInt(1);
			layerTarget2_3.geom = LayoutGeom.GetGeom("point", 0.0, -40.0);
			layerTarget2_3.ForceFirstLocation = true;
			layerTarget2_3.Labels.Add(1);
			layerTarget2_3.IsMoving = false;
			layoutTutorial3.Layers.Add(layerTarget2_3);
			
			LayoutLayer layerTarget3_3 = new LayoutLayer("target3", layoutTutorial3);
			layerTarget3_3.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget3_3.Number = new RandomInt(1);
			layerTarget3_3.ForceFirstLocation = true;
			layerTarget3_3.geom = LayoutGeom.GetGeom("point", -60.0, 0.0);
			layerTarget3_3.Labels.Add(1);
			layerTarget3_3.IsMoving = false;
			layoutTutorial3.Layers.Add(layerTarget3_3);
			
			allLayouts.Add("Tutorial3", layoutTutorial3);
			#endregion
			
			#region tutorial part 4
			// tutorial part 4
			Layout layoutTutorial4 = new Layout();
			
			layerShip = new LayoutLayer("ship", layoutTutorial4);
			layerShip.AddEntity(LayoutEntity.GetEntity("ship1"));
			// Ship, giant and middle target all share Y = 0. The ship at X = -80 is 180 units
			// right of the giant at -260 and 160 units left of the target column at X = 80, whose
			// three members sit at Y = 50, 0 and -50.
			layerShip.geom = LayoutGeom.GetGeom("point", -80.0, 0.0);
			layerShip.Number = new RandomInt(1);
			layerShip.VelocityFactor = new RandomDouble(5.0);
			layerShip.IsMoving = true;
			layerShip.MinDistance = new RandomDouble(40);
			layoutTutorial4.Layers.Add(layerShip);
			
			// Uses the ubergiant_1 entity. Part 5 reuses this variable and the same (-260, 0)
			// point for a supergiant instead. MinDistance 50 is the largest MinDistance set
			// anywhere in the tutorials.
			LayoutLayer layerGiant = new LayoutLayer("giant", layoutTutorial4);
			layerGiant.AddEntity(LayoutEntity.GetEntity("ubergiant_1"));
			layerGiant.geom = LayoutGeom.GetGeom("point", -260.0, 0.0);
			layerGiant.MinDistance = new RandomDouble(50);
			layerGiant.Number = new RandomInt(1);
			layoutTutorial4.Layers.Add(layerGiant);
			
			layerTarget1 = new LayoutLayer("target1", layoutTutorial4);
			layerTarget1.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget1.Number = new RandomInt(1);
			layerTarget1.geom = LayoutGeom.GetGeom("point", 80.0, 50.0);
			layerTarget1.ForceFirstLocation = true;
			layerTarget1.Labels.Add(1);
			layerTarget1.IsMoving = false;
			layoutTutorial4.Layers.Add(layerTarget1);
			
			layerTarget2 = new LayoutLayer("target2", layoutTutorial4);
			layerTarget2.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget2.Number = new RandomInt(1);
			layerTarget2.geom = LayoutGeom.GetGeom("point", 80.0, 0.0);
			layerTarget2.ForceFirstLocation = true;
			layerTarget2.Labels.Add(1);
			layerTarget2.IsMoving = false;
			layoutTutorial4.Layers.Add(layerTarget2);
			
			layerTarget3 = new LayoutLayer("target3", layoutTutorial4);
			layerTarget3.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layerTarget3.Number = new RandomInt(1);
			layerTarget3.ForceFirstLocation = true;
			layerTarget3.geom = LayoutGeom.GetGeom("point", 80.0, -50.0);
			layerTarget3.Labels.Add(1);
			layerTarget3.IsMoving = false;
			layoutTutorial4.Layers.Add(layerTarget3);
			
			allLayouts.Add("Tutorial4", layoutTutorial4);
			#endregion
			
			#region tutorial part 5
			// tutorial part 5
			Layout layoutTutorial5 = new Layout();
			
			// This ship layer is named ship1 rather than ship. It moves with VelocityFactor 1, a
			// fifth of the factor 5 used in parts 3 and 4.
			LayoutLayer layerShip1 = new LayoutLayer("ship1", layoutTutorial5);
			layerShip1.AddEntity(LayoutEntity.GetEntity("ship1"));
			layerShip1.geom = LayoutGeom.GetGeom("point", 0.0, 80.0);
			layerShip1.Number = new RandomInt(1);
			layerShip1.VelocityFactor = new RandomDouble(1.0);
			layerShip1.IsMoving = true;
			layerShip1.MinDistance = new RandomDouble(40);
			layoutTutorial5.Layers.Add(layerShip1);
			
			// Part 5 replaces the targets with three missileturret layers. Each moves with
			// VelocityFactor 1, carries label 1 and sits on an arc below the ship at (50, -65),
			// (0, -85) and (-50, -65), mirrored across X = 0.
			LayoutLayer layerTurret1 = new LayoutLayer("turret1", layoutTutorial5);
			layerTurret1.AddEntity(LayoutEntity.GetEntity("missileturret"));
			layerTurret1.geom = LayoutGeom.GetGeom("point", 50.0, -65.0);
			layerTurret1.Number = new RandomInt(1);
			layerTurret1.VelocityFactor = new RandomDouble(1.0);
			layerTurret1.IsMoving = true;
			layerTurret1.Labels.Add(1);
			layerTurret1.MinDistance = new RandomDouble(40);
			layoutTutorial5.Layers.Add(layerTurret1);
			
			LayoutLayer layerTurret2 = new LayoutLayer("turret2", layoutTutorial5);
			layerTurret2.AddEntity(LayoutEntity.GetEntity("missileturret"));
			layerTurret2.geom = LayoutGeom.GetGeom("point", 0.0, -85.0);
			layerTurret2.Number = new RandomInt(1);
			layerTurret2.VelocityFactor = new RandomDouble(1.0);
			layerTurret2.IsMoving = true;
			layerTurret2.Labels.Add(1);
			layerTurret2.MinDistance = new RandomDouble(40);
			layoutTutorial5.Layers.Add(layerTurret2);
			
			LayoutLayer layerTurret3 = new LayoutLayer("turret3", layoutTutorial5);
			layerTurret3.AddEntity(LayoutEntity.GetEntity("missileturret"));
			layerTurret3.geom = LayoutGeom.GetGeom("point", -50.0, -65.0);
			layerTurret3.Number = new RandomInt(1);
			layerTurret3.VelocityFactor = new RandomDouble(1.0);
			layerTurret3.IsMoving = true;
			layerTurret3.Labels.Add(1);
			layerTurret3.MinDistance = new RandomDouble(40);
			layoutTutorial5.Layers.Add(layerTurret3);
			
			// Reassigns layerGiant to a new layer owned by layoutTutorial5. The part-4 layer
			// object stays in layoutTutorial4.
			layerGiant = new LayoutLayer("giant", layoutTutorial5);
			layerGiant.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layerGiant.geom = LayoutGeom.GetGeom("point", -260.0, 0.0);
			layerGiant.MinDistance = new RandomDouble(50);
			layerGiant.Number = new RandomInt(1);
			layoutTutorial5.Layers.Add(layerGiant);
			
			allLayouts.Add("Tutorial5", layoutTutorial5);
			#endregion
			
			#region tutorial part 6
			// tutorial part 6
			Layout tutorial6Layout = new Layout();
			
			// Part 6 starts the ship at (-80, 80) with the same moving settings as part 4. Around
			// it the layout spreads three earthlike planet layers and three cargo2 layers labelled
			// 1.
			LayoutLayer layer0_t6 = new LayoutLayer("ship", tutorial6Layout);
			layer0_t6.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0_t6.geom = LayoutGeom.GetGeom("point", -80.0, 80.0);
			layer0_t6.Number = new RandomInt(1);
			layer0_t6.VelocityFactor = new RandomDouble(5.0);
			layer0_t6.IsMoving = true;
			layer0_t6.MinDistance = new RandomDouble(40);
			tutorial6Layout.Layers.Add(layer0_t6);
			
			// All three planet layers share the name earthlike1, and all three cargo layers share
			// target1. No RefLayer in this layout names either, so nothing here has to choose
			// among the repeats.
			LayoutLayer layer1_t6 = new LayoutLayer("earthlike1", tutorial6Layout);
			layer1_t6.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer1_t6.geom = LayoutGeom.GetGeom("point", -80.0, 0.0);
			layer1_t6.MinDistance = new RandomDouble(50);
			layer1_t6.Number = new RandomInt(1);
			tutorial6Layout.Layers.Add(layer1_t6);
			
			LayoutLayer layer2_t6 = new LayoutLayer("earthlike1", tutorial6Layout);
			layer2_t6.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer2_t6.geom = LayoutGeom.GetGeom("point", 70.0, 50.0);
			layer2_t6.MinDistance = new RandomDouble(50);
			layer2_t6.Number = new RandomInt(1);
			tutorial6Layout.Layers.Add(layer2_t6);
			
			LayoutLayer layer3_t6 = new LayoutLayer("earthlike1", tutorial6Layout);
			layer3_t6.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer3_t6.geom = LayoutGeom.GetGeom("point", -20.0, 90.0);
			layer3_t6.MinDistance = new RandomDouble(50);
			layer3_t6.Number = new RandomInt(1);
			tutorial6Layout.Layers.Add(layer3_t6);
			
			LayoutLayer layer4_t6 = new LayoutLayer("target1", tutorial6Layout);
			layer4_t6.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer4_t6.Number = new RandomInt(1);
			layer4_t6.geom = LayoutGeom.GetGeom("point", -28.0, 33.0);
			layer4_t6.ForceFirstLocation = true;
			layer4_t6.Labels.Add(1);
			layer4_t6.IsMoving = false;
			tutorial6Layout.Layers.Add(layer4_t6);
			
			LayoutLayer layer5_t6 = new LayoutLayer("target1", tutorial6Layout);
			layer5_t6.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer5_t6.Number = new RandomInt(1);
			layer5_t6.geom = LayoutGeom.GetGeom("point", -40, -50);
			layer5_t6.ForceFirstLocation = true;
			layer5_t6.Labels.Add(1);
			layer5_t6.IsMoving = false;
			tutorial6Layout.Layers.Add(layer5_t6);
			
			LayoutLayer layer6_t6 = new LayoutLayer("target1", tutorial6Layout);
			layer6_t6.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer6_t6.Number = new RandomInt(1);
			layer6_t6.geom = LayoutGeom.GetGeom("point", 30, -26);
			layer6_t6.ForceFirstLocation = true;
			layer6_t6.Labels.Add(1);
			layer6_t6.IsMoving = false;
			tutorial6Layout.Layers.Add(layer6_t6);
			
			allLayouts.Add("Tutorial6", tutorial6Layout);
			#endregion
			
			#region tutorial part 7
			// tutorial part 7
			Layout tutorial7Layout = new Layout();
			
			// Part 7 keeps part 6's ship and cargo pattern but swaps the planets for four
			// largeasteroid layers. Those layers keep the name earthlike1, so a layer's name is
			// not tied to the entity it holds.
			LayoutLayer layer0t7 = new LayoutLayer("ship", tutorial7Layout);
			layer0t7.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0t7.geom = LayoutGeom.GetGeom("point", -80.0, 80.0);
			layer0t7.Number = new RandomInt(1);
			layer0t7.VelocityFactor = new RandomDouble(5.0);
			layer0t7.IsMoving = true;
			layer0t7.MinDistance = new RandomDouble(40);
			tutorial7Layout.Layers.Add(layer0t7);
			
			LayoutLayer layer1t7 = new LayoutLayer("earthlike1", tutorial7Layout);
			layer1t7.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer1t7.geom = LayoutGeom.GetGeom("point", 0.0, -100.0);
			layer1t7.MinDistance = new RandomDouble(50);
			layer1t7.Number = new RandomInt(1);
			tutorial7Layout.Layers.Add(layer1t7);
			
			LayoutLayer layer2t7 = new LayoutLayer("earthlike1", tutorial7Layout);
			layer2t7.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			// This asteroid at (-150, 150) lies farther out than the other three, which sit within
			// 100 units of the origin on each axis.
			layer2t7.geom = LayoutGeom.GetGeom("point", -150.0, 150.0);
			layer2t7.MinDistance = new RandomDouble(50);
			layer2t7.Number = new RandomInt(1);
			tutorial7Layout.Layers.Add(layer2t7);
			
			LayoutLayer layer3t7 = new LayoutLayer("earthlike1", tutorial7Layout);
			layer3t7.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer3t7.geom = LayoutGeom.GetGeom("point", 70.0, 50.0);
			layer3t7.MinDistance = new RandomDouble(50);
			layer3t7.Number = new RandomInt(1);
			tutorial7Layout.Layers.Add(layer3t7);
			
			LayoutLayer layer4t7 = new LayoutLayer("earthlike1", tutorial7Layout);
			layer4t7.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer4t7.geom = LayoutGeom.GetGeom("point", -20.0, 90.0);
			layer4t7.MinDistance = new RandomDouble(50);
			layer4t7.Number = new RandomInt(1);
			tutorial7Layout.Layers.Add(layer4t7);
			
			LayoutLayer layer5t7 = new LayoutLayer("target1", tutorial7Layout);
			layer5t7.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer5t7.Number = new RandomInt(1);
			// The cargo positions differ from part 6: (-18, 53), (60, -40) and (-30, -26) here,
			// against (-28, 33), (-40, -50) and (30, -26) there.
			layer5t7.geom = LayoutGeom.GetGeom("point", -18, 53);
			layer5t7.ForceFirstLocation = true;
			layer5t7.Labels.Add(1);
			layer5t7.IsMoving = false;
			tutorial7Layout.Layers.Add(layer5t7);
			
			LayoutLayer layer6t7 = new LayoutLayer("target1", tutorial7Layout);
			layer6t7.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer6t7.Number = new RandomInt(1);
			layer6t7.geom = LayoutGeom.GetGeom("point", 60, -40);
			layer6t7.ForceFirstLocation = true;
			layer6t7.Labels.Add(1);
			layer6t7.IsMoving = false;
			tutorial7Layout.Layers.Add(layer6t7);
			
			LayoutLayer layer7t7 = new LayoutLayer("target1", tutorial7Layout);
			layer7t7.AddEntity(LayoutEntity.GetEntity("cargo2"));
			layer7t7.Number = new RandomInt(1);
			layer7t7.geom = LayoutGeom.GetGeom("point", -30, -26);
			layer7t7.ForceFirstLocation = true;
			layer7t7.Labels.Add(1);
			layer7t7.IsMoving = false;
			tutorial7Layout.Layers.Add(layer7t7);

			allLayouts.Add("Tutorial7", tutorial7Layout);
			#endregion
			
			#region tutorial part 8
			// tutorial part 8
			Layout tutorial8Layout = new Layout();
			
			// Part 8 uses named geoms instead of points: the ship on atcenter, a cluster of
			// asteroids and a ring of targets.
			LayoutLayer layer0t8 = new LayoutLayer("ship", tutorial8Layout);
			layer0t8.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0t8.geom = LayoutGeom.GetGeom("atcenter");
			layer0t8.Number = new RandomInt(1);
			layer0t8.VelocityFactor = new RandomDouble(0.0);
			layer0t8.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer0t8.IsMoving = false;
			layer0t8.MinDistance = new RandomDouble(40);
			tutorial8Layout.Layers.Add(layer0t8);
			
			// This layer is named wormholes but holds the asteroid entity. It asks for
			// RandomInt(6, 8) members with MinDistance 30, and sets both CanShrink and
			// CanGrowGeomRadius. Every non-ship, non-target layer in AddTargetPracticeLayouts sets
			// those two flags as well, except the moons of Targets1.
			LayoutLayer layer1t8 = new LayoutLayer("wormholes", tutorial8Layout);
			layer1t8.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer1t8.geom = LayoutGeom.GetGeom("cluster30-60");
			layer1t8.CanShrink = true;
			layer1t8.CanGrowGeomRadius = true;
			layer1t8.Number = new RandomInt(6, 8);
			layer1t8.VelocityFactor = new RandomDouble(0.0);
			layer1t8.IsMoving = false;
			layer1t8.MinDistance = new RandomDouble(30);
			tutorial8Layout.Layers.Add(layer1t8);
			
			LayoutLayer layer3t8 = new LayoutLayer("targetsinitial", tutorial8Layout);
			layer3t8.AddEntity(LayoutEntity.GetEntity("target"));
			// Places 40 targets on "ring100" with MinDistance 0, so the targets may touch each
			// other while they follow the ring.
			layer3t8.Number = new RandomInt(40);
			layer3t8.geom = layer3t8.geom = LayoutGeom.GetGeom("ring100");
			layer3t8.IsMoving = false;
			layer3t8.MinDistance = new RandomDouble(0);
			layer3t8.VelocityFactor = new RandomDouble(0.0);
			layer3t8.Labels.Add(1);
			tutorial8Layout.Layers.Add(layer3t8);
			
			allLayouts.Add("Tutorial8", tutorial8Layout);			
			#endregion
			
			#region tutorial part 9
			// tutorial part 9
			Layout tutorial9Layout = new Layout();
			
			// Part 9 repeats part 5's positions, with targetgiant layers in place of the
			// missileturret layers. The supergiant moves from (-260, 0) to (260, 0), on the other
			// side of the play area.
			LayoutLayer layer0t9 = new LayoutLayer("ship1", tutorial9Layout);
			layer0t9.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0t9.geom = LayoutGeom.GetGeom("point", 0.0, 80.0);
			layer0t9.Number = new RandomInt(1);
			layer0t9.VelocityFactor = new RandomDouble(1.0);
			layer0t9.IsMoving = true;
			layer0t9.MinDistance = new RandomDouble(40);
			tutorial9Layout.Layers.Add(layer0t9);
			
			LayoutLayer layer1t9 = new LayoutLayer("target1", tutorial9Layout);
			layer1t9.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layer1t9.geom = LayoutGeom.GetGeom("point", 50.0, -65.0);
			layer1t9.Number = new RandomInt(1);
			layer1t9.VelocityFactor = new RandomDouble(1.0);
			layer1t9.IsMoving = true;
			layer1t9.Labels.Add(1);
			layer1t9.MinDistance = new RandomDouble(40);
			tutorial9Layout.Layers.Add(layer1t9);
			
			LayoutLayer layer2t9 = new LayoutLayer("target2", tutorial9Layout);
			layer2t9.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			// The third point argument, the centre's Z, is nonzero only on some layers, for
			// example 35 and -35 here, and it varies between them.
			layer2t9.geom = LayoutGeom.GetGeom("point", 0.0, -85.0, 35.0);
			layer2t9.Number = new RandomInt(1);
			layer2t9.VelocityFactor = new RandomDouble(1.0);
			layer2t9.IsMoving = true;
			layer2t9.Labels.Add(1);
			layer2t9.MinDistance = new RandomDouble(40);
			tutorial9Layout.Layers.Add(layer2t9);
			
			LayoutLayer layer3t9 = new LayoutLayer("target3", tutorial9Layout);
			layer3t9.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			layer3t9.geom = LayoutGeom.GetGeom("point", -50.0, -65.0, -35.0);
			layer3t9.Number = new RandomInt(1);
			layer3t9.VelocityFactor = new RandomDouble(1.0);
			layer3t9.IsMoving = true;
			layer3t9.Labels.Add(1);
			layer3t9.MinDistance = new RandomDouble(40);
			tutorial9Layout.Layers.Add(layer3t9);
			
			LayoutLayer layer4t9 = new LayoutLayer("giant", tutorial9Layout);
			layer4t9.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer4t9.geom = LayoutGeom.GetGeom("point", 260.0, 0.0);
			layer4t9.MinDistance = new RandomDouble(50);
			layer4t9.Number = new RandomInt(1);
			tutorial9Layout.Layers.Add(layer4t9);
			
			allLayouts.Add("Tutorial9", tutorial9Layout);			
			#endregion
			
			#region tutorial part 10
			// tutorial part 10
			Layout tutorial10Layout = new Layout();
			
			// Part 10 adds ForceFirstLocation to a moving ship at (0, 80). Most point geoms from
			// here on also carry a Z value.
			LayoutLayer layer0t10 = new LayoutLayer("ship1", tutorial10Layout);
			layer0t10.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0t10.geom = LayoutGeom.GetGeom("point", 0.0, 80.0);
			layer0t10.Number = new RandomInt(1);
			layer0t10.VelocityFactor = new RandomDouble(1.0);
			layer0t10.IsMoving = true;
			layer0t10.ForceFirstLocation = true;
			layer0t10.MinDistance = new RandomDouble(40);
			tutorial10Layout.Layers.Add(layer0t10);
			
			LayoutLayer layer1t10 = new LayoutLayer("crystal1", tutorial10Layout);
			layer1t10.AddEntity(LayoutEntity.GetEntity("crystalDestructive"));
			layer1t10.geom = LayoutGeom.GetGeom("point", -30.0, 80.0, 15);
			layer1t10.Number = new RandomInt(1);
			layer1t10.VelocityFactor = new RandomDouble(1.0);
			layer1t10.IsMoving = false;
			// Label 2 sets the crystal apart from the cargo layers below, which are labelled 1 and
			// move. The crystal stays put at (-30, 80, 15), 30 units left of the ship.
			layer1t10.Labels.Add(2);
			layer1t10.MinDistance = new RandomDouble(40);
			tutorial10Layout.Layers.Add(layer1t10);
			
			LayoutLayer layer2t10 = new LayoutLayer("cargo1", tutorial10Layout);
			// The three cargoStrong2 layers all move with VelocityFactor 1. Their Z values of 20,
			// 45 and -45 spread them on Z as well as on X and Y.
			layer2t10.AddEntity(LayoutEntity.GetEntity("cargoStrong2"));
			layer2t10.geom = LayoutGeom.GetGeom("point", 30.0, -65.0, 20);
			layer2t10.Number = new RandomInt(1);
			layer2t10.VelocityFactor = new RandomDouble(1.0);
			layer2t10.IsMoving = true;
			layer2t10.Labels.Add(1);
			layer2t10.MinDistance = new RandomDouble(40);
			tutorial10Layout.Layers.Add(layer2t10);
			
			LayoutLayer layer3t10 = new LayoutLayer("cargo2", tutorial10Layout);
			layer3t10.AddEntity(LayoutEntity.GetEntity("cargoStrong2"));
			layer3t10.geom = LayoutGeom.GetGeom("point", -10.0, -85.0, 45);
			layer3t10.Number = new RandomInt(1);
			layer3t10.VelocityFactor = new RandomDouble(1.0);
			layer3t10.IsMoving = true;
			layer3t10.Labels.Add(1);
			layer3t10.MinDistance = new RandomDouble(40);
			tutorial10Layout.Layers.Add(layer3t10);
			
			LayoutLayer layer4t10 = new LayoutLayer("cargo3", tutorial10Layout);
			layer4t10.AddEntity(LayoutEntity.GetEntity("cargoStrong2"));
			layer4t10.geom = LayoutGeom.GetGeom("point", -55.0, -65.0, -45);
			layer4t10.Number = new RandomInt(1);
			layer4t10.VelocityFactor = new RandomDouble(1.0);
			layer4t10.IsMoving = true;
			layer4t10.Labels.Add(1);
			layer4t10.MinDistance = new RandomDouble(40);
			tutorial10Layout.Layers.Add(layer4t10);
			
			// Both bodies here share the layer name giant, though the second holds the star
			// entity. They sit on opposite sides: the supergiant at (260, 0) and the star at
			// (-190, 30, 25).
			LayoutLayer layer5t10 = new LayoutLayer("giant", tutorial10Layout);
			layer5t10.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer5t10.geom = LayoutGeom.GetGeom("point", 260.0, 0.0);
			layer5t10.MinDistance = new RandomDouble(50);
			layer5t10.Number = new RandomInt(1);
			tutorial10Layout.Layers.Add(layer5t10);
			
			LayoutLayer layer6t10 = new LayoutLayer("giant", tutorial10Layout);
			layer6t10.AddEntity(LayoutEntity.GetEntity("star"));
			layer6t10.geom = LayoutGeom.GetGeom("point", -190.0, 30.0, 25);
			layer6t10.MinDistance = new RandomDouble(50);
			layer6t10.Number = new RandomInt(1);
			tutorial10Layout.Layers.Add(layer6t10);
			
			allLayouts.Add("Tutorial10", tutorial10Layout);			
			#endregion
			
			#region tutorial part 11
			// tutorial part 11
			Layout tutorial11Layout = new Layout();
			
			// Part 11 pins two ships through ForceFirstLocation at (10, -20, -12) and (-10, 20,
			// 6). Their X and Y mirror each other through the origin, while their Z values do not.
			LayoutLayer layer0t11 = new LayoutLayer("ship1", tutorial11Layout);
			layer0t11.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0t11.geom = LayoutGeom.GetGeom("point", 10.0, -20.0, -12);
			layer0t11.Number = new RandomInt(1);
			layer0t11.VelocityFactor = new RandomDouble(1.0);
			layer0t11.IsMoving = true;
			layer0t11.ForceFirstLocation = true;
			layer0t11.MinDistance = new RandomDouble(40);
			tutorial11Layout.Layers.Add(layer0t11);
			
			
			LayoutLayer layer1t11 = new LayoutLayer("ship2", tutorial11Layout);
			layer1t11.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer1t11.geom = LayoutGeom.GetGeom("point", -10.0, 20.0, 6);
			layer1t11.Number = new RandomInt(1);
			layer1t11.VelocityFactor = new RandomDouble(1.0);
			layer1t11.IsMoving = true;
			layer1t11.ForceFirstLocation = true;
			layer1t11.MinDistance = new RandomDouble(40);
			tutorial11Layout.Layers.Add(layer1t11);
			
			
			// Two supergiants frame the scene at (260, 120, 0) and (-290, 30, 25), and both use
			// the layer name giant.
			LayoutLayer layer2t11 = new LayoutLayer("giant", tutorial11Layout);
			layer2t11.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer2t11.geom = LayoutGeom.GetGeom("point", 260.0, 120.0, 0);
			layer2t11.MinDistance = new RandomDouble(50);
			layer2t11.Number = new RandomInt(1);
			tutorial11Layout.Layers.Add(layer2t11);
			
			LayoutLayer layer3t11 = new LayoutLayer("giant", tutorial11Layout);
			layer3t11.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer3t11.geom = LayoutGeom.GetGeom("point", -290.0, 30.0, 25);
			layer3t11.MinDistance = new RandomDouble(50);
			layer3t11.Number = new RandomInt(1);
			tutorial11Layout.Layers.Add(layer3t11);

			LayoutLayer layer4t11 = new LayoutLayer("targets1", tutorial11Layout);
			layer4t11.AddEntity(LayoutEntity.GetEntity("targetgiant"));
			// This is the only non-point geom in the file given numeric arguments. RandomInt(20)
			// targetgiant entities are requested on it, with MinDistance 40 and no movement.
			layer4t11.geom = LayoutGeom.GetGeom("cluster30-60", 0, 0, 0);
			layer4t11.Number = new RandomInt(20);
			layer4t11.VelocityFactor = new RandomDouble(1.0);
			layer4t11.IsMoving = false;
			layer4t11.Labels.Add(1);
			layer4t11.MinDistance = new RandomDouble(40);
			tutorial11Layout.Layers.Add(layer4t11);
			
			allLayouts.Add("Tutorial11", tutorial11Layout);			
			#endregion
			
			#region tutorial part 12
			// tutorial part 12
			Layout tutorial12Layout = new Layout();
			// Part 12 rebuilds the solar layout of AddBasicLayouts with smaller counts. It uses
			// RandomInt(3) planets instead of 7 and RandomInt(1, 2) moons instead of (2, 8). The
			// asteroid belt has RandomInt(2) instead of 10, and there are two extraships layers of
			// 2 on playarea instead of one of 3 on cluster. The system reference ranges match
			// solar: -1 to 1 on X and Y, and -3 to 3 on Z.
			tutorial12Layout.SystemRefX = new RandomDouble(-1, 1);
			tutorial12Layout.SystemRefY = new RandomDouble(-1, 1);
			tutorial12Layout.SystemRefZ = new RandomDouble(-3, 3);
			
			LayoutLayer layertutorial12 = new LayoutLayer("centerregion", tutorial12Layout);
			layertutorial12.AddEntity(LayoutEntity.GetEntity("region1"));
			layertutorial12.Number = new RandomInt(1);
			layertutorial12.geom = LayoutGeom.GetGeom("nearcenter");
			tutorial12Layout.Layers.Add(layertutorial12);
			
			// groupregion holds one region2 on a cluster geom. No layer in this layout names it as
			// RefLayer.
			LayoutLayer layer1tutorial12 = new LayoutLayer("groupregion", tutorial12Layout);
			layer1tutorial12.AddEntity(LayoutEntity.GetEntity("region2"));
			layer1tutorial12.Number = new RandomInt(1);
			layer1tutorial12.geom = LayoutGeom.GetGeom("cluster");
			tutorial12Layout.Layers.Add(layer1tutorial12);
			
			// Two layers share the name extraships: one holds ship1 entities and the other ship2,
			// RandomInt(2) of each on playarea.
			LayoutLayer layer0tutorial12 = new LayoutLayer("extraships", tutorial12Layout);
			layer0tutorial12.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0tutorial12.Number = new RandomInt(2);
			layer0tutorial12.geom = LayoutGeom.GetGeom("playarea");
			tutorial12Layout.Layers.Add(layer0tutorial12);
			
			LayoutLayer layer0tutorial122 = new LayoutLayer("extraships", tutorial12Layout);
			layer0tutorial122.AddEntity(LayoutEntity.GetEntity("ship2"));
			layer0tutorial122.Number = new RandomInt(2);
			layer0tutorial122.geom = LayoutGeom.GetGeom("playarea");
			tutorial12Layout.Layers.Add(layer0tutorial122);
			
			// The star names centerregion as its RefLayer, and centerregion is the first layer
			// added to this layout. The reference is an exact string, so renaming that layer means
			// changing every RefLayer that points at it.
			LayoutLayer layer1tutorial122 = new LayoutLayer("star", tutorial12Layout);
			layer1tutorial122.AddEntity(LayoutEntity.GetEntity("star"));
			layer1tutorial122.geom = LayoutGeom.GetGeom("center");
			layer1tutorial122.Number = new RandomInt(1);
			layer1tutorial122.VelocityFactor = new RandomDouble(0.0);
			layer1tutorial122.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer1tutorial122.IsMoving = false;
			layer1tutorial122.RefLayer = "centerregion";
			tutorial12Layout.Layers.Add(layer1tutorial122);
			
			LayoutLayer layer2tutorial122 = new LayoutLayer("planets", tutorial12Layout);
			layer2tutorial122.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer2tutorial122.AddEntity(LayoutEntity.GetEntity("gasgiant"));
			layer2tutorial122.Number = new RandomInt(3);
			layer2tutorial122.geom = LayoutGeom.GetGeom("innerring");
			layer2tutorial122.MinDistance = new RandomDouble(0);
			// MustPlace is true for the planets, moons and asteroids in the system layouts, and
			// all of them use MinDistance 0. The demo3 asteroid belt is the only place that sets
			// MustPlace to false.
			layer2tutorial122.MustPlace = true;
			layer2tutorial122.refX = new RandomDouble(-1, 1);
			layer2tutorial122.refY = new RandomDouble(-1, 1);
			// Per-member reference offsets span -1 to 1 on X and Y and -4 to 4 on Z, a wider Z
			// range than the layout's -3 to 3. UseSystemRef is switched on only for the planets
			// and asteroidbelt layers in this file.
			layer2tutorial122.refZ = new RandomDouble(-4, 4);
			layer2tutorial122.UseSystemRef = true;
			layer2tutorial122.VelocityFactor = new RandomDouble(1.0);
			layer2tutorial122.RefLayer = "centerregion";
			layer2tutorial122.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			tutorial12Layout.Layers.Add(layer2tutorial122);
			
			LayoutLayer layer3tutorial122 = new LayoutLayer("moons", tutorial12Layout);
			layer3tutorial122.AddEntity(LayoutEntity.GetEntity("moon"));
			layer3tutorial122.Number = new RandomInt(1, 2);
			layer3tutorial122.geom = LayoutGeom.GetGeom("close");
			layer3tutorial122.MinDistance = new RandomDouble(0);
			layer3tutorial122.MustPlace = true;
			layer3tutorial122.refX = new RandomDouble(-1, 1);
			layer3tutorial122.refY = new RandomDouble(-1, 1);
			layer3tutorial122.refZ = new RandomDouble(-4, 4);
			layer3tutorial122.VelocityFactor = new RandomDouble(1.0);
			// The moons reference the planets layer rather than centerregion and use OrbitRef.
			// Every moons layer in the file also sets RecalcRefLayerEachTime and a
			// RefLayerNonRefGravityFactor of 0.4.
			layer3tutorial122.RefLayer = "planets";
			layer3tutorial122.MovementType = LayoutLayer.MovementTypes.OrbitRef;
			layer3tutorial122.RecalcRefLayerEachTime = true;
			layer3tutorial122.RefLayerNonRefGravityFactor = new RandomDouble(0.4);
			tutorial12Layout.Layers.Add(layer3tutorial122);
			
			LayoutLayer layer4tutorial122 = new LayoutLayer("asteroidbelt", tutorial12Layout);
			layer4tutorial122.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer4tutorial122.Number = new RandomInt(2);
			layer4tutorial122.geom = LayoutGeom.GetGeom("cluster");
			layer4tutorial122.MinDistance = new RandomDouble(0);
			layer4tutorial122.MustPlace = true;
			layer4tutorial122.refX = new RandomDouble(-1, 1);
			layer4tutorial122.refY = new RandomDouble(-1, 1);
			layer4tutorial122.refZ = new RandomDouble(-4, 4);
			layer4tutorial122.VelocityFactor = new RandomDouble(1.0);
			// The asteroid belt uses the system reference but sets no RefLayer, unlike the planets
			// layer, which sets both.
			layer4tutorial122.UseSystemRef = true;
			layer4tutorial122.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			tutorial12Layout.Layers.Add(layer4tutorial122);
			
			allLayouts.Add("Tutorial12", tutorial12Layout);
			#endregion			

		}
		
		/// <summary>
		/// Builds two layouts, duel1 and demo3, through one demoLayout variable and one layer
		/// variable. Each new Layout or LayoutLayer replaces the previous object in its variable;
		/// the earlier objects live on only in the lists and the dictionary they were added to.
		/// </summary>
		static private void AddDemoLayouts(ref Dictionary<string, Layout> allLayouts) {
			
			Layout demoLayout = new Layout();
			#region duel 1
			// duel 1
			demoLayout = new Layout();
			demoLayout.SystemRefX = new RandomDouble(-1, 1);
			demoLayout.SystemRefY = new RandomDouble(-1, 1);
			demoLayout.SystemRefZ = new RandomDouble(-3, 3);
			
			// duel1 follows the solar pattern from AddBasicLayouts. It has no groupregion layer
			// and uses two single-ship layers at the play-area edges in place of the extraships
			// cluster.
			LayoutLayer layer = new LayoutLayer("centerregion", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("region1"));
			layer.Number = new RandomInt(1);
			layer.geom = LayoutGeom.GetGeom("nearcenter");
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("extraships", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.Number = new RandomInt(1);
			// Both ship layers use playareaedges with MinDistance 30. Only the second, added after
			// the first, also sets MinShipShipDistance 150.
			layer.geom = LayoutGeom.GetGeom("playareaedges");
			layer.MinDistance = new RandomDouble(30);
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("extraships", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("ship2"));
			layer.Number = new RandomInt(1);
			layer.geom = LayoutGeom.GetGeom("playareaedges");
			layer.MinShipShipDistance = new RandomDouble(150);
			layer.MinDistance = new RandomDouble(30);
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("star", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("star"));
			layer.geom = LayoutGeom.GetGeom("center");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.RefLayer = "centerregion";
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("planets", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer.AddEntity(LayoutEntity.GetEntity("gasgiant"));
			// The counts are RandomInt(3) planets, RandomInt(1, 2) moons and RandomInt(10, 15)
			// asteroids, against solar's 7, (2, 8) and 10.
			layer.Number = new RandomInt(3);
			layer.geom = LayoutGeom.GetGeom("innerring");
			layer.MinDistance = new RandomDouble(0);
			layer.MustPlace = true;
			layer.refX = new RandomDouble(-1, 1);
			layer.refY = new RandomDouble(-1, 1);
			layer.refZ = new RandomDouble(-4, 4);
			layer.UseSystemRef = true;
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.RefLayer = "centerregion";
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("moons", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("moon"));
			layer.Number = new RandomInt(1, 2);
			layer.geom = LayoutGeom.GetGeom("close");
			layer.MinDistance = new RandomDouble(0);
			layer.MustPlace = true;
			layer.refX = new RandomDouble(-1, 1);
			layer.refY = new RandomDouble(-1, 1);
			layer.refZ = new RandomDouble(-4, 4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.RefLayer = "planets";
			layer.MovementType = LayoutLayer.MovementTypes.OrbitRef;
			layer.RecalcRefLayerEachTime = true;
			layer.RefLayerNonRefGravityFactor = new RandomDouble(0.4);
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("asteroidbelt", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer.Number = new RandomInt(10, 15);
			layer.geom = LayoutGeom.GetGeom("cluster");
			layer.MinDistance = new RandomDouble(0);
			layer.MustPlace = true;
			layer.refX = new RandomDouble(-1, 1);
			layer.refY = new RandomDouble(-1, 1);
			layer.refZ = new RandomDouble(-4, 4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.UseSystemRef = true;
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			demoLayout.Layers.Add(layer);
			#endregion
			allLayouts.Add("duel1", demoLayout);
			
			#region demo3
			// demo3
			demoLayout = new Layout();
			demoLayout.SystemRefX = new RandomDouble(-1, 1);
			demoLayout.SystemRefY = new RandomDouble(-1, 1);
			demoLayout.SystemRefZ = new RandomDouble(-3, 3);
			
			
			// demo3 opens with RandomInt(3) region1 start regions on playareaship. Their
			// MinDistance of 130 is the largest MinDistance value in the file, and this is the
			// only layer that sets TestForCollisionWithRegion.
			layer = new LayoutLayer("startregions", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("region1"));
			layer.Number = new RandomInt(3);
			layer.geom = LayoutGeom.GetGeom("playareaship");
			layer.MinDistance = new RandomDouble(130);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.TestForCollisionWithRegion = true;
			demoLayout.Layers.Add(layer);
			
			// Three ship layers follow, one each for the ship1, ship2 and ship3 entities. Each
			// asks for RandomInt(3) ships on cluster00-30 with startregions as RefLayer. All three
			// set UsePlayerNumberForRefMemberSelection, and PlayerNumberForShips takes the values
			// 0, 1 and 2 in turn, which matches the three start regions in count.
			layer = new LayoutLayer("ship1", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.Number = new RandomInt(3);
			layer.geom = LayoutGeom.GetGeom("cluster00-30");
			// MinDistance and MinShipShipDistance are both 4 here, far below duel1's 30 and 150.
			layer.MinDistance = new RandomDouble(4);
			layer.MinShipShipDistance = new RandomDouble(4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layer.RefLayer = "startregions";
			layer.UsePlayerNumberForRefMemberSelection = true;
			layer.PlayerNumberForShips = new RandomInt(0);
			layer.RecalcRefLayerEachTime = true;
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("ship2", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("ship2"));
			layer.Number = new RandomInt(3);
			layer.geom = LayoutGeom.GetGeom("cluster00-30");
			layer.MinDistance = new RandomDouble(4);
			layer.MinShipShipDistance = new RandomDouble(4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layer.RefLayer = "startregions";
			layer.UsePlayerNumberForRefMemberSelection = true; 
			layer.PlayerNumberForShips = new RandomInt(1);
			layer.RecalcRefLayerEachTime = true;
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("ship3", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("ship3"));
			layer.Number = new RandomInt(3);
			layer.geom = LayoutGeom.GetGeom("cluster00-30");
			layer.MinDistance = new RandomDouble(4);
			layer.MinShipShipDistance = new RandomDouble(4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layer.RefLayer = "startregions";
			layer.UsePlayerNumberForRefMemberSelection = true;
			layer.PlayerNumberForShips = new RandomInt(2);
			layer.RecalcRefLayerEachTime = true;
			demoLayout.Layers.Add(layer);
			
			// Neither belt in demo3 sets refX, refY, refZ, RefLayer or UseSystemRef, unlike the
			// solar-style belts. largeasteroidbelt leaves MustPlace unset, while asteroidbelt sets
			// it to false.
			layer = new LayoutLayer("largeasteroidbelt", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer.Number = new RandomInt(2, 4);
			layer.geom = LayoutGeom.GetGeom("cluster");
			layer.MinDistance = new RandomDouble(0);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			demoLayout.Layers.Add(layer);
			
			layer = new LayoutLayer("asteroidbelt", demoLayout);
			layer.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer.Number = new RandomInt(10, 15);
			layer.geom = LayoutGeom.GetGeom("cluster");
			layer.MinDistance = new RandomDouble(0);
			layer.MustPlace = false;
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			demoLayout.Layers.Add(layer);

			#endregion
			allLayouts.Add("demo3", demoLayout);
	
		}
		
		/// <summary>
		/// Builds Targets1 to Targets6. Each starts with a stationary ship1 layer with
		/// VelocityFactor 0 and MinDistance 40, then adds one or more body layers, and ends with
		/// target layers labelled 1. Only the geoms, entities and counts change between them.
		/// </summary>
		static private void AddTargetPracticeLayouts(ref Dictionary<string, Layout> allLayouts) {
			Layout layout = new Layout();
			#region target practice 1
			// target practice 1
			layout = new Layout();
			
			LayoutLayer layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.geom = LayoutGeom.GetGeom("atcenter");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("planets", layout);
			layer.AddEntity(LayoutEntity.GetEntity("earthlike"));
			// The entity list holds earthlike twice and gasgiant once.
			layer.AddEntity(LayoutEntity.GetEntity("gasgiant"));
			layer.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer.geom = LayoutGeom.GetGeom("cluster30-150");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(6, 12);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);
			
			// The moons hang off the planets layer above by RefLayer, with RandomInt(6, 12)
			// members, the same count range the planets use.
			layer = new LayoutLayer("moons", layout);
			layer.AddEntity(LayoutEntity.GetEntity("moon"));
			layer.Number = new RandomInt(6, 12);
			layer.geom = LayoutGeom.GetGeom("close");
			layer.MinDistance = new RandomDouble(0);
			layer.MustPlace = true;
			layer.refX = new RandomDouble(-1, 1);
			layer.refY = new RandomDouble(-1, 1);
			layer.refZ = new RandomDouble(-4, 4);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.RefLayer = "planets";
			layer.MovementType = LayoutLayer.MovementTypes.OrbitRef;
			layer.RecalcRefLayerEachTime = true;
			layer.RefLayerNonRefGravityFactor = new RandomDouble(0.4);
			layout.Layers.Add(layer);
			
			// Targets1 places 1 target at the start and 11 more through the OverTurnRange layer,
			// 12 in all. That equals the 12 initial targets of Targets2, Targets5 and Targets6.
			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			layer.Number = new RandomInt(1);
			layer.geom = LayoutGeom.GetGeom("cluster30-60");
			layer.Labels.Add(1);
			layer.IsMoving = false;
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsOverTurns", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			// OverTurnRange with AppearanceOverNTurns 12 appears only here and in Targets4. The
			// later targets use cluster80-180, a farther band than the first target's
			// cluster30-60.
			layer.AppearanceType = LayoutLayer.AppearanceTypes.OverTurnRange;
			layer.AppearanceOverNTurns = new RandomDouble(12);
			layer.Number = new RandomInt(11);
			layer.geom = LayoutGeom.GetGeom("cluster80-180");
			layer.IsMoving = false;
			layer.Labels.Add(1);
			layout.Layers.Add(layer);

			allLayouts.Add("Targets1", layout);
			#endregion
			
			#region target practice 2
			// target practice 2
			layout = new Layout();
			
			layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			// Targets2 is laid out by rows: the ship on atmiddleedge, RandomInt(3, 4)
			// smallstrongstar entities on middlerowthin, and 12 targets on backrowthin with
			// MinDistance 1.
			layer.geom = LayoutGeom.GetGeom("atmiddleedge");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("stars", layout);
			layer.AddEntity(LayoutEntity.GetEntity("smallstrongstar"));
			layer.geom = LayoutGeom.GetGeom("middlerowthin");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(3, 4);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			layer.Number = new RandomInt(12);
			layer.MinDistance = new RandomDouble(1);
			layer.IsMoving = false;
			layer.geom = LayoutGeom.GetGeom("backrowthin");
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("Targets2", layout);
			#endregion
			
			#region target practice 3
			// target practice 3
			layout = new Layout();
		
			layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			// Targets3 starts the ship on atcorner. It uses two largeasteroid layers, RandomInt(2,
			// 2) on cluster00-30 and RandomInt(6, 12) on cluster30-180, before its targets.
			layer.geom = LayoutGeom.GetGeom("atcorner");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("largeasteroids1", layout);
			layer.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer.geom = LayoutGeom.GetGeom("cluster00-30");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(2, 2);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("largeasteroids2", layout);
			layer.AddEntity(LayoutEntity.GetEntity("largeasteroid"));
			layer.geom = LayoutGeom.GetGeom("cluster30-180");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(6, 12);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			// 50 targets is the largest Number given to any single layer in the file. MinDistance
			// 1 matches Targets2.
			layer.Number = new RandomInt(50);
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(1);
			layer.geom = LayoutGeom.GetGeom("cluster00-120");
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("Targets3", layout);
			#endregion
			
			#region target practice 4
			// target practice 4
			layout = new Layout();

			layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.geom = LayoutGeom.GetGeom("atmiddleedge");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			// Two supergiant layers of Number 1 sit on farleft and farright. Each still sets
			// CanShrink and CanGrowGeomRadius.
			layer = new LayoutLayer("supergiant1", layout);
			layer.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer.geom = LayoutGeom.GetGeom("farleft");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);			

			layer = new LayoutLayer("supergiant2", layout);
			layer.AddEntity(LayoutEntity.GetEntity("supergiant"));
			layer.geom = LayoutGeom.GetGeom("farright");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(20);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("asteroid", layout);
			layer.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer.geom = LayoutGeom.GetGeom("cluster00-60");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(5, 12);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			// The asteroids take MinDistance 0, while the supergiants use 20 and the ship 40.
			layer.MinDistance = new RandomDouble(0);
			layout.Layers.Add(layer);			

			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			// 5 initial targets plus 45 arriving over the turns give 50, the same total as
			// Targets3's single layer. Both target layers here use backhalfextended.
			layer.Number = new RandomInt(5);
			layer.geom = LayoutGeom.GetGeom("backhalfextended");
			layer.IsMoving = false;
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsOverTurns", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			layer.AppearanceType = LayoutLayer.AppearanceTypes.OverTurnRange;
			layer.AppearanceOverNTurns = new RandomDouble(12);
			layer.Number = new RandomInt(45);
			layer.geom = LayoutGeom.GetGeom("backhalfextended");
			layer.IsMoving = false;
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("Targets4", layout);
			#endregion

			#region target practice 5
			// target practice 5
			layout = new Layout();
			
			layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.geom = LayoutGeom.GetGeom("atmiddleedge");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("dwarfs", layout);
			// Targets5 puts RandomInt(3, 3) whitedwarf entities on middlerowthin with MinDistance
			// 30.
			layer.AddEntity(LayoutEntity.GetEntity("whitedwarf"));
			layer.geom = LayoutGeom.GetGeom("middlerowthin");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(3, 3);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(30);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsinitial", layout);
			// These targets use targetbouncing and move under AtRandom with VelocityFactor 50,
			// unlike the stationary targets of Targets1 to Targets4.
			layer.AddEntity(LayoutEntity.GetEntity("targetbouncing"));
			layer.Number = new RandomInt(12);
			layer.geom = LayoutGeom.GetGeom("backhalf");
			layer.IsMoving = true;
			layer.MinDistance = new RandomDouble(30);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.VelocityFactor = new RandomDouble(50);
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("Targets5", layout);

			#endregion
			
			#region target practice 6
			// target practice 6
			layout = new Layout();
			
			layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.geom = LayoutGeom.GetGeom("atcenter");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("wormholes", layout);
			// Targets6 sets the wormholes moving with OrbitCenterOfMass and VelocityFactor 1,
			// around a ship placed on atcenter.
			layer.AddEntity(LayoutEntity.GetEntity("wormhole"));
			layer.geom = LayoutGeom.GetGeom("cluster30-150");
			layer.CanShrink = true;
			layer.CanGrowGeomRadius = true;
			layer.Number = new RandomInt(6, 8);
			layer.VelocityFactor = new RandomDouble(1.0);
			layer.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layer.IsMoving = true;
			layer.MinDistance = new RandomDouble(30);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("targetbouncing"));
			layer.Number = new RandomInt(12);
			layer.geom = LayoutGeom.GetGeom("playarea");
			layer.IsMoving = true;
			layer.MinDistance = new RandomDouble(30);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			// VelocityFactor 500 is ten times the 50 of Targets5, and the targets cover the whole
			// playarea instead of backhalf.
			layer.VelocityFactor = new RandomDouble(500);
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("Targets6", layout);

			#endregion
		}
		
		/// <summary>
		/// Builds the single layout test1: a ship on atcorner with the same settings as the
		/// Targets3 ship, and RandomInt(2) targets on cluster00-30 with MinDistance 1.
		/// </summary>
		static private void AddTestLayouts(ref Dictionary<string, Layout> allLayouts) {
			#region test1 layout
			Layout layout = new Layout();
			
			LayoutLayer layer = new LayoutLayer("ship", layout);
			layer.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer.geom = LayoutGeom.GetGeom("atcorner");
			layer.Number = new RandomInt(1);
			layer.VelocityFactor = new RandomDouble(0.0);
			layer.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer.IsMoving = false;
			layer.MinDistance = new RandomDouble(40);
			layout.Layers.Add(layer);
			
			layer = new LayoutLayer("targetsinitial", layout);
			layer.AddEntity(LayoutEntity.GetEntity("target"));
			layer.Number = new RandomInt(2);
			layer.MinDistance = new RandomDouble(1);
			layer.geom = LayoutGeom.GetGeom("cluster00-30");
			layer.Labels.Add(1);
			layout.Layers.Add(layer);
			
			allLayouts.Add("test1", layout);
			#endregion
		}
				
		/// <summary>
		/// Builds the five basic layouts: default, solar, wormholes, whitedwarfs and blackholes.
		/// Apart from solar, each holds one layer of one entity type on one geom, with only Number
		/// set.
		/// </summary>
		static private void AddBasicLayouts(ref Dictionary<string, Layout> allLayouts) {
			#region defaultLayout
			// default layout
			Layout layout = new Layout();
			LayoutLayer layer1 = new LayoutLayer("primary", layout);
			layer1.AddEntity(LayoutEntity.GetEntity("default"));
			layer1.geom = LayoutGeom.GetGeom("default");
			// Asks for RandomInt(4, 20) members of the default entity on the default geom. No
			// motion or spacing settings are given, so all of them stay at the LayoutLayer
			// defaults.
			layer1.Number = new RandomInt(4, 20);
			layout.Layers.Add(layer1);
			
			allLayouts.Add("default", layout);
			#endregion
			
			#region solar
			// solar system
			layout = new Layout();
			// Tutorial12 and duel1 follow this layout's pattern. A centre region comes first; the
			// star and the planets both reference it, the moons reference the planets, and the
			// belt uses the system reference.
			layout.SystemRefX = new RandomDouble(-1, 1);
			layout.SystemRefY = new RandomDouble(-1, 1);
			layout.SystemRefZ = new RandomDouble(-3, 3);
			
			layer1 = new LayoutLayer("centerregion", layout);
			layer1.AddEntity(LayoutEntity.GetEntity("region1"));
			layer1.Number = new RandomInt(1);
			layer1.geom = LayoutGeom.GetGeom("nearcenter");
			layout.Layers.Add(layer1);
			
			// layer0 is declared here and reused for every remaining layer in this method. layer1
			// is reused in the same way, for the default layer and then centerregion.
			LayoutLayer layer0 = new LayoutLayer("groupregion", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("region2"));
			layer0.Number = new RandomInt(1);
			layer0.geom = LayoutGeom.GetGeom("cluster");
			layout.Layers.Add(layer0);
			
			// RandomInt(3) ship1 entities on a cluster geom, the same geom name that groupregion
			// and asteroidbelt use.
			layer0 = new LayoutLayer("extraships", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("ship1"));
			layer0.Number = new RandomInt(3);
			layer0.geom = LayoutGeom.GetGeom("cluster");
			layout.Layers.Add(layer0);
			
			layer0 = new LayoutLayer("star", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("star"));
			layer0.geom = LayoutGeom.GetGeom("center");
			layer0.Number = new RandomInt(1);
			layer0.VelocityFactor = new RandomDouble(0.0);
			layer0.MovementType = LayoutLayer.MovementTypes.AtRandom;
			layer0.IsMoving = false;
			layer0.RefLayer = "centerregion";
			layout.Layers.Add(layer0);
			
			layer0 = new LayoutLayer("planets", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("earthlike"));
			layer0.AddEntity(LayoutEntity.GetEntity("gasgiant"));
			// RandomInt(7) planets drawn from the earthlike and gasgiant entities. Tutorial12 and
			// duel1 use RandomInt(3) here instead.
			layer0.Number = new RandomInt(7);
			layer0.geom = LayoutGeom.GetGeom("innerring");
			layer0.MinDistance = new RandomDouble(0);
			layer0.MustPlace = true;
			layer0.refX = new RandomDouble(-1, 1);
			layer0.refY = new RandomDouble(-1, 1);
			layer0.refZ = new RandomDouble(-4, 4);
			layer0.UseSystemRef = true;
			layer0.VelocityFactor = new RandomDouble(1.0);
			layer0.RefLayer = "centerregion";
			layer0.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layout.Layers.Add(layer0);
			
			layer0 = new LayoutLayer("moons", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("moon"));
			layer0.Number = new RandomInt(2, 8);
			layer0.geom = LayoutGeom.GetGeom("close");
			layer0.MinDistance = new RandomDouble(0);
			layer0.MustPlace = true;
			layer0.refX = new RandomDouble(-1, 1);
			layer0.refY = new RandomDouble(-1, 1);
			layer0.refZ = new RandomDouble(-4, 4);
			layer0.VelocityFactor = new RandomDouble(1.0);
			layer0.RefLayer = "planets";
			layer0.MovementType = LayoutLayer.MovementTypes.OrbitRef;
			layer0.RecalcRefLayerEachTime = true;
			layer0.RefLayerNonRefGravityFactor = new RandomDouble(0.4);
			layout.Layers.Add(layer0);
			
			layer0 = new LayoutLayer("asteroidbelt", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("asteroid"));
			layer0.Number = new RandomInt(10);
			layer0.geom = LayoutGeom.GetGeom("cluster");
			layer0.MinDistance = new RandomDouble(0);
			layer0.MustPlace = true;
			layer0.refX = new RandomDouble(-1, 1);
			layer0.refY = new RandomDouble(-1, 1);
			layer0.refZ = new RandomDouble(-4, 4);
			layer0.VelocityFactor = new RandomDouble(1.0);
			layer0.UseSystemRef = true;
			layer0.MovementType = LayoutLayer.MovementTypes.OrbitCenterOfMass;
			layout.Layers.Add(layer0);
			
			allLayouts.Add("solar", layout);
			#endregion
			
			#region wormholes
			// wormholes
			layout = new Layout();
			
			layer0 = new LayoutLayer("wormholes", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("wormhole"));
			// RandomInt(2, 6) wormholes on a cluster geom. No movement fields are set.
			layer0.Number = new RandomInt(2, 6);
			layer0.geom = LayoutGeom.GetGeom("cluster");
			layout.Layers.Add(layer0);
			
			allLayouts.Add("wormholes", layout);
			#endregion
			
			#region whitedwarfs
			// whitedwarfs
			layout = new Layout();
			
			layer0 = new LayoutLayer("whitedwarfs", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("whitedwarf"));
			// This is the only RandomInt in the file built with three arguments. Every other
			// whitedwarfs setting stays at its default.
			layer0.Number = new RandomInt(1, 12, 3);
			layer0.geom = LayoutGeom.GetGeom("cluster");
			layout.Layers.Add(layer0);
			
			allLayouts.Add("whitedwarfs", layout);
			#endregion
			
			#region blackholes
			// blackholes
			layout = new Layout();
			
			layer0 = new LayoutLayer("blackholes", layout);
			layer0.AddEntity(LayoutEntity.GetEntity("blackhole"));
			layer0.Number = new RandomInt(4);
			// Four blackholes on playarea, the same geom used by the Targets6 targets and the
			// Tutorial12 extra ships.
			layer0.geom = LayoutGeom.GetGeom("playarea");
			layout.Layers.Add(layer0);

			allLayouts.Add("blackholes", layout);
			#endregion
		}
	}
}
