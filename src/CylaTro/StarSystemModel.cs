/*
 * Holds every body in one simulated play area (planets, ships, bullets, particles, fields,
 * collectables) and steps them through time. Setup sets the box to SystemSize by SystemSize with
 * depth SystemSize times ZFactor, places each player's ships, hands the system to SystemBuilder,
 * schedules collectables by turn and arms every player. Each DoItteration call clears
 * accelerations, applies fields, gravity, motion, boundaries and collisions, then releases
 * scheduled objects whose time has passed. SpawnChildren and SpawnChildParticles move objects that
 * bodies queued in their SpawnList into the matching list. The placement helpers share random
 * retry loops that loosen spacing, and can shrink bodies, as attempts fail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CylaTro
{
	/// <summary>
	/// Concrete subclasses supply the factory methods; GenerateCopy builds a StarSystemSim, which
	/// therefore derives from this class.
	/// </summary>
	public abstract class StarSystemModel : DisplayableGameObject
	{
		/// <summary>
		/// Width and height are both set to this at generation, and depth to SystemSize times
		/// ZFactor; for example, ZFactor 0.5 gives depth 100, so z runs from -50 to 50 while x and
		/// y run from 0 to 200.
		/// </summary>
		public const double SystemSize=200;

		private bool _is3D;

		protected GameModel _game;

		protected List<PlanetModel> _planets = new List<PlanetModel>();
		protected List<BulletModel> _bullets = new List<BulletModel>();
		List<ParticleModel> _particles = new List<ParticleModel>();
		/// <summary>
		/// Iterations per turn. CurrentTime divides the game's iteration count by it, and
		/// FireWeapons spreads a ship's move over it. Generation replaces the default 100.
		/// </summary>
		double _turnTime = 100;

		protected List<ShipModel> _ships = new List<ShipModel>();

		List<CollectableModel> _collectables = new List<CollectableModel>();

		List<FieldModel> _fields = new List<FieldModel>();

		List<CelestialObject> _regions = new List<CelestialObject>();

		protected double _systemWidth;

		protected double _refZ = 1;

		protected double _systemDepth;

		protected double _refX;

		protected double _refY;

		/// <summary>
		/// Both fields start consistent at 300; only the SystemBoundaryRadius setter keeps the
		/// squared value in step, so subclasses writing either field directly must update the other
		/// too.
		/// </summary>
		protected double _systemBoundaryRadius=300;
		protected double _systemBoundaryRadiusSquared = 300*300;

		protected double _systemHeight;

		/// <summary>
		/// Clearance kept from planets for every object, and the starting spacing for anything that
		/// is not a ship.
		/// </summary>
		private double _minDistance = 5;
		/// <summary>
		/// Starting spacing between a placed ship and other ships; the placement loops shrink their
		/// working copy of it after repeated failures.
		/// </summary>
		private double _minShipShipDistance = 75;

		/// <summary>
		/// Objects waiting to appear, keyed by whole turn number. DoAppearances only reads the
		/// bucket for the current TurnCount, so an object appears in the turn its key names, once
		/// CurrentTime passes its AppearanceTime.
		/// </summary>
		private Dictionary<int, List<CelestialObject>> _appearanceList = new Dictionary<int, List<CelestialObject>>();

		/// <summary>
		/// Retry limit shared by MoveToRandomFreeSpace, Hyperspace and
		/// MoveToRandomFreeSpaceCentral.
		/// </summary>
		private int _NAttemptsToPlace=200;

		/// <summary>
		/// Reused buffer. Children are gathered first and spawned afterwards because Spawn appends
		/// to the same lists being enumerated, and changing a List during foreach throws
		/// InvalidOperationException.
		/// </summary>
		private List<CelestialObject> _masterSpawnList = new List<CelestialObject>();

		/// <summary>
		/// Released objects are removed from their bucket after the loop over that bucket, for the
		/// same enumeration reason.
		/// </summary>
		private List<CelestialObject> _deadAppearances = new List<CelestialObject>();

		/// <summary>
		/// Holds the current pair in the pairwise planet and ship collision loops of DoItteration.
		/// </summary>
		private CelestialObject _tempBody1;

		private CelestialObject _tempBody2;

		/// <summary>
		/// Fraction of the outward velocity kept on a bounce: DeltaY -10 becomes +3.
		/// </summary>
		private double EdgeBounceElasticity = 0.3;

		public abstract BulletModel CreateBullet (BulletModel.BulletTypes type);

		public abstract ParticleModel CreateParticle (ParticleModel.ParticleTypes type);

		public abstract ShipModel CreateShip (double radius, Player owningPlayer,
		                                      ShipModel.ShipTypes type);
		public abstract PlanetModel CreatePlanet (double radius,
		                                          PlanetModel.PlanetTypes typeToMake);

		public abstract CollectableModel CreateCollectable (double radius,
		                                                    CollectableModel.CollectableTypes typeToMake);

		public abstract FieldModel CreateField (double radius,
		                                        FieldModel.FieldTypes typeToMake);

		public List<ParticleModel> Particles {
			get {
				return	_particles;
			}

			set {
				_particles = value;
			}
		}

		public double TurnTime {
			get {
				return this._turnTime;
			}
			set {
				_turnTime = value;
			}
		}

		/// <summary>
		/// True only when no planet reports itself as a light source, including when there are no
		/// planets at all.
		/// </summary>
		public bool IsGlobalyLit {
			get {
				foreach (PlanetModel planet in Planets) {
					if (planet.IsLightSource ()) {
						return false;
					} 
				}	
				return true;
			}
		}

		public bool Is3D {
			get {
				return _is3D;
			}
			set {
				_is3D = value;
			}
		}

		public bool Is2D {
			get {
				return !_is3D;
			}
		}

		public List<BulletModel> Bullets {
			get {
				return _bullets;
			}
			set {
				_bullets = value;
			}
		}

		public List<ShipModel> Ships {
			get {
				return _ships;
			}
		}

		public List<CollectableModel> Collectables {
			get {
				return _collectables;
			}
		}

		public List<FieldModel> Fields {
			get {
				return _fields;
			}
		}

		public List<CelestialObject> Regions {
			get {
				return _regions;
			}
		}

		/// <summary>
		/// The key is AppearanceTime cast to int, which truncates toward zero: 3.7 files under turn
		/// 3, and -0.5 under turn 0. A missing bucket is created on first use.
		/// </summary>
		public void AddToAppearanceList (CelestialObject objectToAdd)
		{
			int key = (int)objectToAdd.AppearanceTime;
			if (_appearanceList.ContainsKey (key)) {
				_appearanceList [key].Add (objectToAdd);
			} else {
				_appearanceList.Add (key, new List<CelestialObject> ());
				_appearanceList [key].Add (objectToAdd);
			}
		}

		public double SystemWidth {
			get {
				return _systemWidth;
			}
		}

		public double SystemDepth {
			get {
				return _systemDepth;
			}
			set {
				_systemDepth = value;
			}
		}

		/// <summary>
		/// z is centred on zero, unlike x and y, which run from 0 up to width and height.
		/// </summary>
		public double SystemDepthHalf {
			get {
				return _systemDepth * 0.5;
			}
		}

		public double RefX {
			get {
				return _refX;
			}
			set {
				_refX = value;
			}
		}

		public double RefY {
			get {
				return _refY;
			}
			set {
				_refY = value;
			}
		}

		public double RefZ {
			get {
				return _refZ;
			}
			set {
				_refZ = value;
			}
		}

		public double SystemBoundaryRadius {
			get {
				return _systemBoundaryRadius;
			}
			// Setting the radius also refreshes the cached square, so range tests can compare
			// squared distances without a square root.
			set {
				_systemBoundaryRadius = value;
				_systemBoundaryRadiusSquared = value * value;
			}
		}

		public double SystemBoundaryRadiusSquared {
			get {
				return _systemBoundaryRadiusSquared;
			}
		}

		public double SystemHeight {
			get {
				return _systemHeight;
			}
		}

		/// <summary>
		/// Same sizing as GenerateFromGameSettings, but it reuses the game's current players and
		/// schedules no collectables. _game must be set first because RefillAmmo walks
		/// _game.Players.
		/// </summary>
		public void GenerateFromGameSettingsWithExistingPlayers(GameSettings settingsToUse,GameModel theGame)
		{
			_game=theGame;

			this._turnTime=settingsToUse.GetItterationsToUse();
			this._is3D=settingsToUse.Is3d;
			_systemHeight = SystemSize;

			_systemWidth = SystemSize;

			_systemDepth = SystemSize* settingsToUse.ZFactor;

			PlaceShipsAndPlanets (settingsToUse, theGame);

			RefillAmmo (settingsToUse);

		}

		/// <summary>
		/// Order matters: players must exist before PlaceShipsAndPlanets loops over them,
		/// collectables are placed after ships and planets so their placement can avoid them, and
		/// arming comes last.
		/// </summary>
		public void GenerateFromGameSettings (GameSettings settingsToUse,
		                                      GameModel theGame)
		{
			_game=theGame;

			this._turnTime=settingsToUse.GetItterationsToUse();
			this._is3D=settingsToUse.Is3d;
			_systemHeight = SystemSize;

			_systemWidth = SystemSize;

			_systemDepth = SystemSize* settingsToUse.ZFactor;

			_game.CreatePlayers (settingsToUse);

			this._turnTime=settingsToUse.GetItterationsToUse();
			PlaceShipsAndPlanets (settingsToUse, theGame);

			AddCollectables (settingsToUse, theGame);

			RefillAmmo (settingsToUse);
		}

		/// <summary>
		/// Each of the first 30 turns gets 5 independent rolls, so about 150 times the chance
		/// objects are expected: 75 for Abundant, 15 for Common, 7.5 for Rare. A scheme that
		/// matches none of the listed values leaves the chance at 0.
		/// </summary>
		private void AddCollectables (GameSettings settingsToUse,
		                              GameModel theGame)
		{
			double tempChance = 0;

			if (settingsToUse.PowupScheme == GameSettings.PowupSchemes.None) {
				return;
			} 
			if (settingsToUse.PowupScheme == GameSettings.PowupSchemes.Abundant) {
				tempChance = 0.5; 
			} else if (settingsToUse.PowupScheme == GameSettings.PowupSchemes.Common) {
				tempChance = 0.1; 
			} else if (settingsToUse.PowupScheme == GameSettings.PowupSchemes.Rare) {
				tempChance = 0.05;
			} 

			int max=5;
		
			for (int turn = 0; turn < 30; turn++) {
				for(int k=0;k<max;k++){
					ChanceToAddCollectable (settingsToUse, tempChance, turn);
				}
			}
		}

		/// <summary>
		/// On success the pack is built, positioned now rather than when it appears, and filed
		/// directly under the integer turn; its AppearanceTime is that turn plus a random offset
		/// from Randomizer.LinearUnity, which DoAppearances compares against CurrentTime.
		/// </summary>
		private void ChanceToAddCollectable (GameSettings settingsToUse,
		                                     double probabilityOfCollectable,
		                                     int turn)
		{
			if (Randomizer.Chance (probabilityOfCollectable)) {
				double when = turn + Randomizer.LinearUnity ();
				CollectableModel cm = CreateCollectable (settingsToUse.WeaponPackSize, CollectableModel.CollectableTypes.WeaponPack);
				cm.Radius = settingsToUse.WeaponPackSize;
				cm.AppearanceTime = when;
				cm.InertialMassFactor = 0.025;
				cm.Is3D = Is3D;
				cm.Payload = WeaponCollection.GetPayloadForCollectable (settingsToUse.WeaponSet);
				// Placement is checked only against the planets and ships present at setup, not
				// against other scheduled collectables.
				MoveToRandomFreeSpaceCentral (cm, false);
				if (_appearanceList.ContainsKey (turn)) {
					_appearanceList [turn].Add (cm);
				} else {
					_appearanceList.Add (turn, new List<CelestialObject> ());
					_appearanceList [turn].Add (cm);
				}
			}
		}

		/// <summary>
		/// Needs _game set, so both generation paths assign it before calling this.
		/// </summary>
		private void RefillAmmo (GameSettings settingsToUse)
		{
			foreach (Player p in _game.Players) {
				WeaponCollection.ArmPlayer (p, settingsToUse);
			}
		}


		// HELPER FUNCTIONS

		private void PlaceShipsAndPlanets (GameSettings settingsToUse,
		                                   GameModel theGame)
		{
			// Clears only the player's own ship list, then creates ships named "Ship 1", "Ship 2"
			// and so on. CreateShipForPlayer adds each one to both this system and the player
			// without positioning it; SystemBuilder.BuildSystem runs only after every ship exists.
			foreach (Player p in theGame.Players) {
				p.Ships.Clear ();
				for (int i = 0; i < settingsToUse.NumberOfShipsPerPlayer; i++) {
					string name = "Ship " + (i + 1);

					CreateShipForPlayer (p, name,
					                     settingsToUse.StationSize,
					                     settingsToUse.DoShipsMoveByGravity,
					                     settingsToUse.DoShipsMove,
					                     settingsToUse.ShipMaxSpeedFactor,
					                     settingsToUse.ShipMovementFactor,
					                     settingsToUse.HealingFactor, 
					                     settingsToUse.ShipHealth,  
					                     settingsToUse.AIHealthFactor,
					                     ShipModel.ShipTypes.Saucer,
					                     settingsToUse.GetExplosionSizeFactor ());//CREATE SHIP
					theGame.UpdateGui ("SystemSetup");
				}
			}

			SystemBuilder.BuildSystem (this, settingsToUse, theGame);
		}

		/// <summary>
		/// Placement with no team clustering.
		/// </summary>
		public virtual bool MoveToRandomFreeSpace (CelestialObject thing,
		                                           bool avoidCurrentPosition)
		{
			return MoveToRandomFreeSpace (thing, avoidCurrentPosition, GameSettings.TeamPositioningSchemes.None);
		}

		/// <summary>
		/// Tries up to 200 random spots and returns true at the first spot that passes every test.
		/// On failure thing is left at its last sampled spot, and any shrinking done to it or to
		/// the largest planet stays in place. Ships are sampled one diameter inside the box; other
		/// objects may be sampled up to one diameter outside it.
		/// </summary>
		public virtual bool MoveToRandomFreeSpace (CelestialObject thing,
												   bool avoidCurrentPosition,
		                                           GameSettings.TeamPositioningSchemes teamPositioning)
		{
	
			bool result = false;

			double minimumDistance = (thing is ShipModel) ? _minShipShipDistance : _minDistance;

			// Snapshot of the start position, used to demand a real move when avoidCurrentPosition
			// is set.
			DummyCelestialObject original = thing.GetDummyClone ();

			bool isShip = (thing is ShipModel);

			double randomY;
			double randomX;
			double randomZ;
			for (int attempt = 0; attempt < _NAttemptsToPlace; attempt++) {	
				if (isShip) {
					randomY = Randomizer.LinearRangeDouble (thing.Diameter, SystemHeight - thing.Diameter);
					randomX = Randomizer.LinearRangeDouble (thing.Diameter, SystemWidth - thing.Diameter);
					randomZ = Is2D ? 0 : Randomizer.LinearRangeDouble (-SystemDepthHalf + thing.Diameter, SystemDepthHalf - thing.Diameter);
				} else {
					randomY = Randomizer.LinearRangeDouble (-thing.Diameter, SystemHeight + thing.Diameter); 
					randomX = Randomizer.LinearRangeDouble (-thing.Diameter, SystemWidth + thing.Diameter); 
					randomZ = Is2D ? 0 : Randomizer.LinearRangeDouble (-SystemDepthHalf - thing.Diameter, SystemDepthHalf + thing.Diameter);
				}
			
				thing.TeleportTo (randomX, randomY, randomZ);

				double distanceSquaredToCenter = DistanceSquaredToSystemCenter (thing);
				// Keeps the centre within the box's half-diagonal plus the radius; both horizontal
				// terms use SystemHeight, which equals the width from generation. With height 200,
				// depth 100 and radius 2 the limit is 10000+10000+2500+4 = 22504, about 150 units
				// from the centre.
				if (distanceSquaredToCenter < ((SystemHeight * SystemHeight/4)+(SystemHeight*SystemHeight/4)+(SystemDepth*SystemDepth/4)+thing.RadiusSquared)) { 
					if (!avoidCurrentPosition || thing.GetDistanceSquaredTo (original) > (minimumDistance*minimumDistance)) {
						if (!TestForCollisionWithPlanets (thing, _minDistance)) {
							// Spacing from ships of the same player: the full spacing with no
							// clustering, then 30%, 10% or 0 of it. A ship with spacing 75 under
							// Loose needs 22.5 from teammates but 75 from everyone else.
							double safetyDistanceTeams = 0;
							if (teamPositioning == GameSettings.TeamPositioningSchemes.None) {
								safetyDistanceTeams = minimumDistance;
							} else if (teamPositioning == GameSettings.TeamPositioningSchemes.LooseTeamClustering) {
								safetyDistanceTeams = minimumDistance * 0.3;
							} else if (teamPositioning == GameSettings.TeamPositioningSchemes.StandardTeamClustering) {
								safetyDistanceTeams = minimumDistance * 0.1;
							} else if (teamPositioning == GameSettings.TeamPositioningSchemes.TightTeamClustering) {
								safetyDistanceTeams = 0;
							}
							if (!TestForCollisionWithShips (thing, minimumDistance, safetyDistanceTeams, false)) {
								// How near a teammate a clustered ship must land; with width 200
								// that is 120 for Loose, 80 for Standard and 60 for Tight.
								double safeTeamDistance = 0;
								if (teamPositioning == GameSettings.TeamPositioningSchemes.LooseTeamClustering) {
									safeTeamDistance = SystemWidth * 0.6;
								} else if (teamPositioning == GameSettings.TeamPositioningSchemes.StandardTeamClustering) {
									safeTeamDistance = SystemWidth * 0.4;
								} else if (teamPositioning == GameSettings.TeamPositioningSchemes.TightTeamClustering) {
									safeTeamDistance = SystemWidth * 0.3;
								}
								if (thing is ShipModel) {
									// A ship is accepted if it is its player's only ship, if
									// clustering is off, or if it lies within safeTeamDistance of
									// some teammate; the same-team-only call reports that
									// closeness as a collision.
									if (thing.OwningPlayer.Ships.Count == 1 || teamPositioning == GameSettings.TeamPositioningSchemes.None || TestForCollisionWithShips (thing, SystemWidth, safeTeamDistance, true)) {
										result = true;
										break;
									}
								} else {
									result = true;
									break;
								}
							}

						}
					}
				}
				// After 51 failed attempts the spacing shrinks by 5% per try. By the last attempt,
				// 199, it has been applied 148 times and is about 0.05% of its start value.
				if (attempt > 50) {
					minimumDistance *= 0.95;
				}
				// From attempt 101, a non-ship object shrinks by 5% per try, and its mass follows
				// by 0.95 raised to its MassRadiusRelationship, so with a relationship of 3 the
				// mass drops about 14.3% per try.
				if(attempt>100 && !(thing is ShipModel)){
					thing.Radius *=0.95;
					thing.Mass *=Math.Pow(0.95,thing.MassRadiusRelationship);
				}
				// From attempt 151 the largest planet also shrinks 5% per try, even when placing a
				// ship. The largest is chosen again each try, and it can be thing itself.
				if(attempt>150 && Planets.Count>0){
					PlanetModel cb=Planets[0];
					foreach(PlanetModel pm in Planets) {
						if(pm.Radius> cb.Radius){
							cb=pm;
						}
					}
					cb.Radius*=0.95;
					cb.Mass *=Math.Pow(0.95,cb.MassRadiusRelationship);


				}
			}

			return result;
		}

		/// <summary>
		/// Centre is (width/2, height/2, 0), because depth is centred on zero.
		/// </summary>
		public double DistanceSquaredToSystemCenter (CelestialObject thing)
		{

			return thing.GetDistanceSquaredTo (SystemWidth / 2, SystemHeight / 2, 0);
		}

		/// <summary>
		/// Aims a jump from the current position along the two angles for PowerNormalised times
		/// SystemWidth; with power 0.5 and width 200 that is 100 units. It then searches outward
		/// around the target, and if all 100 tries fail it falls back to Hyperspace and returns
		/// that result.
		/// </summary>
		public bool Teleport (CelestialObject thing, TurnData turnData)
		{
			// Work is done on a dummy copy, so thing moves only once a spot is accepted.
			DummyCelestialObject original = thing.GetDummyClone ();

			original.TeleportRadially (turnData.AngleRad,
			                           turnData.AimUpAngleRad,
			                           (turnData.PowerNormalised) * SystemWidth);

			int maxTries = 100;

			// With width 200 this is 1 unit. Try i offsets each axis by up to plus or minus i
			// units, so try 0 tests the exact target and try 99 allows up to 99.
			double uniformInterval = SystemWidth * 0.005;//Diff betwen max and min

			for (int i = 0; i < maxTries; i++) {
				double distance = uniformInterval * (i); 
				double randomY = Randomizer.LinearRangeDouble (-distance, distance);
				double randomX = Randomizer.LinearRangeDouble (-distance, distance);
				double randomZ = thing.Is2D ? 0 : Randomizer.LinearRangeDouble (-distance, distance);
				DummyCelestialObject tempDummy = original.GetDummyClone ();
				tempDummy.TeleportBy (randomX, randomY, randomZ);

				// Teleport does not use the 75 unit ship spacing. It needs only 5 units from
				// planets and ships other than the object itself, and the object must lie fully
				// inside the box.
				if (!IsObjectOutsideInnerBoundary (tempDummy) && !TestForCollisionWithPlanets (tempDummy, _minDistance) && !TestForCollisionWithShips (tempDummy, _minDistance, _minDistance, false, thing)) {
					thing.TeleportTo (tempDummy);
					return true;
				}
			}
			return Hyperspace (thing);
		}



		/// <summary>
		/// Picks a random spot that is farther than the spacing from thing's current position and
		/// clear of planets by 5 and of ships by the spacing, with teammates allowed to touch.
		/// Unlike MoveToRandomFreeSpace, nothing shrinks here. thing is moved to the last sampled
		/// spot even when every try fails, and the return value then is false.
		/// </summary>
		public virtual bool Hyperspace (CelestialObject thing)
		{
			
			bool result = false;

			double minimumDistance = (thing is ShipModel) ? _minShipShipDistance : _minDistance;

			DummyCelestialObject original = thing.GetDummyClone ();

			bool isShip = (thing is ShipModel);


			double randomY;
			double randomX;
			double randomZ=0;
			double extraRange = 0;
			for (int i = 0; i < _NAttemptsToPlace; i++) {
				if (isShip) {
					randomY = Randomizer.LinearRangeDouble (thing.Diameter, SystemHeight - thing.Diameter - extraRange);
					randomX = Randomizer.LinearRangeDouble (thing.Diameter, SystemWidth - thing.Diameter);
					// z stays 0 unless both the system and the object are 3D.
					if (Is3D && thing.Is3D) {
						randomZ = Randomizer.LinearRangeDouble (-SystemDepthHalf + thing.Diameter, SystemDepthHalf - thing.Diameter);
					}

				} else {
					randomY = Randomizer.LinearRangeDouble (-thing.Diameter, SystemHeight + thing.Diameter); 
					randomX = Randomizer.LinearRangeDouble (-thing.Diameter, SystemWidth + thing.Diameter); 
					if (Is3D && thing.Is3D) {
						randomZ = Randomizer.LinearRangeDouble (-SystemDepthHalf - thing.Diameter, SystemDepthHalf + thing.Diameter);
					}
				}
				
				original.TeleportTo (randomX, randomY, randomZ);

				if (original.GetDistanceSquaredTo (thing) > (minimumDistance*minimumDistance) &&
				    !TestForCollisionWithPlanets (original, _minDistance) &&
				    !TestForCollisionWithShips (original, minimumDistance, 0, false)) {
					
					result = true;
					break;
				}
				if(i>50){
					minimumDistance *=0.95;
				}
			}

			thing.TeleportTo (original);

			return result;
		}

		/// <summary>
		/// Variant used for collectables. Every object is sampled with a one-diameter margin inside
		/// the box, teammates get no relaxed spacing, and the acceptance radius leaves out depth.
		/// </summary>
		public virtual bool MoveToRandomFreeSpaceCentral (CelestialObject thing,
		                                                  bool avoidCurrentPosition)
		{
		
			bool result = false;

			double minimumDistance = (thing is ShipModel) ? _minShipShipDistance : _minDistance;

			DummyCelestialObject original = thing.GetDummyClone ();
			
			bool isShip = true;
			

			double randomY;
			double randomX;
			double randomZ=0;
			for (int attempt = 0; attempt < _NAttemptsToPlace; attempt++) {	
				if (isShip) {
					randomY = Randomizer.LinearRangeDouble (thing.Diameter, SystemHeight - thing.Diameter);
					randomX = Randomizer.LinearRangeDouble (thing.Diameter, SystemWidth - thing.Diameter);
					if (Is3D && thing.Is3D) {
						randomZ = Randomizer.LinearRangeDouble (-SystemDepthHalf + thing.Diameter, SystemDepthHalf - thing.Diameter);
					}
				} else {
					randomY = Randomizer.LinearRangeDouble (-thing.Diameter, SystemHeight + thing.Diameter); 
					randomX = Randomizer.LinearRangeDouble (-thing.Diameter, SystemWidth + thing.Diameter); 
					if (Is3D && thing.Is3D) {
						randomZ = Randomizer.LinearRangeDouble (-SystemDepthHalf - thing.Diameter, SystemDepthHalf + thing.Diameter);
					}
				}
			
				thing.TeleportTo (randomX, randomY, randomZ);

				double distanceSquaredToCenter = DistanceSquaredToSystemCenter (thing);
				// With height 200 and radius 2 the limit is 20004, about 141 units from the centre
				// in any direction.
				if (distanceSquaredToCenter < ((SystemHeight * SystemHeight/4)+(SystemHeight*SystemHeight/4)+thing.RadiusSquared)) { 
					if (!avoidCurrentPosition || thing.GetDistanceSquaredTo (original) > (minimumDistance*minimumDistance)) {
						if (!TestForCollisionWithPlanets (thing, _minDistance) && !TestForCollisionWithShips (thing, minimumDistance, minimumDistance, false)) {
							result = true;
							break;
						}
					}
				}
				if (attempt > 50) {
					minimumDistance *= 0.95;
				}
				if(attempt>100 && !(thing is ShipModel)){
					thing.Radius *=0.95;
					// Mass follows the 5% radius cut with a fixed exponent of 1.5, whatever the
					// object's own MassRadiusRelationship.
					thing.Mass *=Math.Pow(0.95,(1.5));//assuming 3D
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true at the first ship too close to thing. Ships of the same player use
		/// minDistanceForSameTeam and others use minDistance. With onlyCheckSameTeam set, only
		/// teammates are tested. An empty ship list gives false.
		/// </summary>
		public bool TestForCollisionWithShips (CelestialObject thing,
		                                       double minDistance,
		                                       double minDistanceForSameTeam,
		                                       bool onlyCheckSameTeam,
		                                       CelestialObject standsFor = null)
		{
			foreach (ShipModel other in Ships) {
				if (other.OwningPlayer != thing.OwningPlayer && onlyCheckSameTeam) {
					continue;
				}
				double requiredDistance = (other.OwningPlayer == thing.OwningPlayer) ? minDistanceForSameTeam : minDistance;
				// thing != other stops an object from colliding with itself when it is already in
				// the Ships list, and standsFor != other a copy from colliding with its original.
				if (thing != other && thing.IsCollidingWith (other, requiredDistance) && thing != other && standsFor != other) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true at the first planet within minDistance of thing, skipping thing itself.
		/// </summary>
		public bool TestForCollisionWithPlanets (CelestialObject thing, double minDistance)
		{
			foreach (CelestialObject other in Planets) {
				if (thing.IsCollidingWith (other, minDistance) && thing != other) {
					return true;
				}	
			}
			return false;
		}

		public bool TestForCollisionWithCollectables (CelestialObject thing,
		                                              double minDistance)
		{
			foreach (CelestialObject other in Collectables) {
				if (thing.IsCollidingWith (other, minDistance) && thing != other) {
					return true;
				}	
			}
			return false;
		}

		public bool TestForCollisionWithRegions (CelestialObject thing,
		                                         double minDistance)
		{
			foreach (CelestialObject region in Regions) {
				if (thing.IsCollidingWith (region, minDistance) && thing != region) {
					return true;
				}	
			}
			return false;
		}

		/// <summary>
		/// Builds a ship, registers it with both this system and the player, and copies the
		/// movement and healing settings onto it. Position is set elsewhere. Computer players get
		/// health scaled by aiHealthFactor, so health 100 with factor 1.5 gives 150 for both
		/// current and maximum health.
		/// </summary>
		public ShipModel CreateShipForPlayer (Player thisPlayer,
		                                      string	shipName,
		                                      double radius,
		                                      bool doesDrift,
		                                      bool canMove,
		                                      double maxSpeed,
		                                      double moveSpeed,
		                                      double healPerUnitTime,
		                                      double	shipHealth,
		                                      double aiHealthFactor,
		                                      ShipModel.ShipTypes shipTypeToMake,
		                                      double explosivesSizeFactor)
		{
			ShipModel newShip = CreateShip (radius, thisPlayer, shipTypeToMake);
			newShip.DisplayName = shipName;
			_ships.Add (newShip); //SHIP ADDED TO SYSTEMS LIST
			newShip.DoesDriftByGravity = doesDrift;
			newShip.CanMove = canMove;
			newShip.ExplosivesSizeFactor = explosivesSizeFactor;
			newShip.MaxSpeed = maxSpeed;
			newShip.MoveSpeed = moveSpeed;
			newShip.HealPerUnitTime = healPerUnitTime;
			newShip.Is2D = Is2D;

			if (thisPlayer.IsHuman) {
				newShip.Health = shipHealth;
				newShip.MaxHealth = shipHealth;
			} else {
				newShip.Health = shipHealth * aiHealthFactor;
				newShip.MaxHealth = shipHealth * aiHealthFactor;
			}
			newShip.CurrentFiringSolution.Is2D = Is2D;

			thisPlayer.AddShip (newShip);
			return newShip;
		}

		public List<PlanetModel> Planets {
			get {
				return this._planets;
			}
		}

		public void AddBullet (BulletModel bullet)
		{
			_bullets.Add (bullet);

		}

		public void AddParticle (ParticleModel particle)
		{
			_particles.Add (particle);
		}

		public void AddPlanet (PlanetModel planet)
		{
			_planets.Add (planet);
		}

		public void AddShip (ShipModel ship)
		{
			_ships.Add (ship);
		}

		public void AddCollectable (CollectableModel collectable)
		{
			_collectables.Add (collectable);
		}

		public void AddField (FieldModel field)
		{
			Fields.Add (field);
		}

		/// <summary>
		/// Marks each particle dead but leaves it in the list.
		/// </summary>
		public void ClearParticles ()
		{
			foreach (ParticleModel pm in Particles) {
				pm.Die ();
			}	
		}


		/// <summary>
		/// Gathers children queued by planets, ships, bullets, fields and collectables, in that
		/// order, clears each queue so no child is added twice, and only then spawns them at the
		/// end of the matching lists. Particle children are handled by SpawnChildParticles.
		/// </summary>
		public void SpawnChildren ()
		{
			_masterSpawnList.Clear ();
			foreach (PlanetModel p in _planets) {
				foreach (CelestialObject o in p.SpawnList) {
					_masterSpawnList.Add (o);
				}

				p.SpawnList.Clear ();

			}
			foreach (ShipModel p in _ships) {
				foreach (CelestialObject o in p.SpawnList) {
					_masterSpawnList.Add (o);
				}
				
				p.SpawnList.Clear ();
			}
			foreach (BulletModel p in _bullets) {
				foreach (CelestialObject o in p.SpawnList) {
					_masterSpawnList.Add (o);
				}
				
				p.SpawnList.Clear ();
			}
			foreach (FieldModel p in _fields) {
				foreach (CelestialObject o in p.SpawnList) {
					_masterSpawnList.Add (o);
				}
				
				p.SpawnList.Clear ();
			}
			foreach (CollectableModel cm in _collectables) {
				foreach (CelestialObject o in cm.SpawnList) {
					_masterSpawnList.Add (o);
				}
				cm.SpawnList.Clear ();
			}
			foreach (CelestialObject spn in _masterSpawnList) {
				Spawn (spn);
			}

			
			
		}

		/// <summary>
		/// Particle counterpart of SpawnChildren. It reuses the same buffer, which it clears first.
		/// </summary>
		internal void SpawnChildParticles ()
		{
			_masterSpawnList.Clear ();
			foreach (ParticleModel p in _particles) {
				foreach (CelestialObject o in p.SpawnList) {
					_masterSpawnList.Add (o);
				}
				
				p.SpawnList.Clear ();
				
			}

			foreach (CelestialObject spn in _masterSpawnList) {
				Spawn (spn);
			}
			
			
			
		}

		/// <summary>
		/// Sends an object to the list for its type. Any other type throws ArgumentException,
		/// whereas DoAppearances silently drops types it does not list.
		/// </summary>
		private void Spawn (CelestialObject obj)
		{
			if (obj is BulletModel) {
				_bullets.Add ((BulletModel)obj);
			} else if (obj is ParticleModel) {
				_particles.Add ((ParticleModel)obj);
			} else if (obj is PlanetModel) {
				_planets.Add ((PlanetModel)obj);
			} else if (obj is ShipModel) {
				_ships.Add ((ShipModel)obj);
			} else if (obj is FieldModel) {
				_fields.Add ((FieldModel)obj);
			} else if (obj is CollectableModel) {
				_collectables.Add ((CollectableModel)obj);
			} else {
				throw new ArgumentException ("Unreconised celestial object type:" + obj.ToString ());
			}
		}

		/// <summary>
		/// Draws planets, ships, bullets, particles, fields and collectables in that order; the
		/// internal Display helpers below let callers draw single groups in their own order.
		/// </summary>
		public override void Display (GameCanvasBase gameCanvas)
		{
			foreach (PlanetModel pm in _planets) {
				pm.Display (gameCanvas);
			}
			
			foreach (ShipModel s in _ships) {

				s.Display (gameCanvas);

			}
			
			foreach (BulletModel b in _bullets) {
				b.Display (gameCanvas);
			}

			foreach (ParticleModel p in _particles) {
				p.Display (gameCanvas);
			}

			foreach (FieldModel f in _fields) {
				f.Display (gameCanvas);
			}

			foreach (CollectableModel c in _collectables) {
				c.Display (gameCanvas);
			}
		}

		internal void DisplayBullets (GameCanvasBase gameCanvas)
		{
			foreach (BulletModel b in _bullets) {
				b.Display (gameCanvas);
			}
		}

		internal void DisplayShips (GameCanvasBase gameCanvas)
		{
			foreach (ShipModel s in _ships) {
				s.Display (gameCanvas);
			}
		}

		internal void DisplayPlanets (GameCanvasBase gameCanvas)
		{
			foreach (PlanetModel pm in _planets) {
				pm.Display (gameCanvas);
			}
		}

		internal void DisplayParticles (GameCanvasBase gameCanvas)
		{
			foreach (ParticleModel p in _particles) {
				p.Display (gameCanvas);
			}
		}

		public StarSystemModel GenerateCopy (double errorInCopy)
		{
			return new StarSystemSim (this, errorInCopy);
		}
		


		/// <summary>
		/// Step with planets optional and ships held still.
		/// </summary>
		public void DoItteration (bool doPlanetsMove)
		{
			DoItteration (doPlanetsMove, false, false);

		}

		/// <summary>
		/// Turn count plus the fraction of the turn done: TurnCount 3 with 25 of 100 iterations
		/// gives 3.25. Needs _game set.
		/// </summary>
		public double CurrentTime ()
		{
			return _game.TurnCount +((double)_game.Itterations/TurnTime) ;
		}

		/// <summary>
		/// Only the current turn's bucket is checked. Each object with AppearanceTime below time is
		/// added to its list and then removed from the bucket, and an object of any unlisted type
		/// is removed without being added.
		/// </summary>
		public void DoAppearances (double time)
		{
			if (_game != null && _appearanceList.ContainsKey (_game.TurnCount)) {
				foreach (CelestialObject obj in _appearanceList[_game.TurnCount]) {
					if (obj.AppearanceTime < time) {
						if (obj is CollectableModel) {
							AddCollectable ((CollectableModel)obj);
						} else if (obj is PlanetModel) {
							AddPlanet ((PlanetModel)obj);
						} else if (obj is BulletModel) {
							AddBullet ((BulletModel)obj);
						} else if (obj is ShipModel) {
							AddShip ((ShipModel)obj);
						} else if (obj is FieldModel) {
							AddField ((FieldModel)obj);
						}
						
						_deadAppearances.Add (obj);
					}
				}

				foreach (CelestialObject co in _deadAppearances) {
					_appearanceList [_game.TurnCount].Remove (co);
				}
				_deadAppearances.Clear ();
			}
		}

		/// <summary>
		/// One time step of length TimeStep. The order is fixed: clear accelerations, apply fields,
		/// gather gravity, move, handle boundaries and collisions, age, release appearances, then
		/// collide bullets with each other. Particles are not updated here.
		/// </summary>
		public void DoItteration (bool doPlanetsMove, bool doShipsMoveByGravity,
		                          bool doShipsMove)
		{
			foreach (CelestialObject body in Bullets) {//1a Clear Accelerations
				body.ClearAcceleration ();
			}

			foreach (CelestialObject body in Planets) {
				body.ClearAcceleration ();
			}
			foreach (CelestialObject body in Ships) {
				body.ClearAcceleration ();
			}

			foreach (CelestialObject body in Collectables) {
				body.ClearAcceleration ();
			}

			foreach (CelestialObject body in Fields) {//1a Clear Accelerations
				body.ClearAcceleration ();
			}

			// Fields advance first, and only a field still alive acts on ships, planets, bullets
			// and collectables.
			foreach (FieldModel field in _fields) {
				field.AdvanceTime (Constants.Instance.TimeStep);
				if (field.CurrentState == CelestialObject.State.Alive) {
					foreach (CelestialObject test in Ships) {
						field.CollideWith (test);
					}
					foreach (CelestialObject test in Planets) {
						field.CollideWith (test);
					}
					foreach (CelestialObject test in Bullets) {
						field.CollideWith (test);
					}
					
					foreach (CelestialObject test in Collectables) {
						field.CollideWith (test);
					}

				}
			}

			// Bullets are pulled only by gravitational planets, never by ships.
			foreach (CelestialObject body in Bullets) {//1b Get gravitational accelerations
				if (body.CurrentState == CelestialObject.State.Alive) {
					foreach (CelestialObject attractor in Planets) {
						if (attractor.IsGravitational ()) {
							body.AddAccelerationDueTo (attractor);	
						}
					}
				}
			}
			
			// Collectables feel planet gravity only when planets move this step. Static planets
			// skip gathering pull for themselves but still attract others.
			if (doPlanetsMove) {
				foreach (CelestialObject body in Planets) {//1b Get gravitational accelerations
					if (body.IsGravitational ()) {
						foreach (CelestialObject attracted in Collectables) {
							if (attracted.CanMove) {
								attracted.AddAccelerationDueTo (body);
							}
						}
					}
					if (!(body.CanMove)) {//Static
						continue;
					}
					foreach (CelestialObject attractor in Planets) {
						if ((body != attractor) && attractor.IsGravitational ()) {
							body.AddAccelerationDueTo (attractor);	
						}
					}
				}
				foreach (CelestialObject body in Planets) {
					body.Move (Constants.Instance.TimeStep);
				}
				foreach (PlanetModel mainBody in Planets) {
					foreach (CelestialObject collectable in Collectables) {
						mainBody.CollideWith (collectable);
					}
				}
				//BIG2 small
				for (int i = 0; i < Planets.Count - 1; i++) {
					_tempBody1 = Planets [i];
					for (int j = i + 1; j < Planets.Count; j++) {
						_tempBody2 = Planets [j];
						_tempBody2.CollideWith (_tempBody1);
					}
				}
			}

			// Ship accelerations are cleared again here, so only planet gravity drives this move,
			// and every ship moves whether or not CanMove is set, with no boundary check.
			if (doShipsMoveByGravity) {
				foreach (CelestialObject body in Ships) {
					body.ClearAcceleration ();
					foreach (CelestialObject attractor in Planets) {
						if (attractor.IsGravitational ()) {//Add acceleration due to other planets:
							body.AddAccelerationDueTo (attractor);
						}
					}
				}
				foreach (CelestialObject body in Ships) {
					body.Move (Constants.Instance.TimeStep);
				}
			}
			// Only ships with CanMove set move here, and each is then bounded. If both ship flags
			// are true a ship moves in both blocks within one step.
			if (doShipsMove) {
				foreach (CelestialObject body in Ships) {
					if (body.CanMove) {
						body.Move (Constants.Instance.TimeStep);
						CheckBoundaries (body);
					}
				}
				double alpha = 0;
				// Each ship pair is tested once for an inelastic collision. alpha is
				// required by the out parameter but is not used.
				for (int i = 0; i < Ships.Count - 1; i++) {
					_tempBody1 = Ships [i];
					for (int j = i + 1; j < Ships.Count; j++) {
						_tempBody2 = _ships [j];
						_tempBody2.InelasticCollision (_tempBody1, 1, 1, 1, out alpha);
					}
				}
			}
			// Bullets move with no boundary check.
			foreach (CelestialObject body in Bullets) {
				if (body.CurrentState == CelestialObject.State.Alive) {//only move if active
					body.Move (Constants.Instance.TimeStep);
				}
			} 
			foreach (CelestialObject body in Collectables) {
				if ((body.CurrentState == CelestialObject.State.Alive) && body.CanMove) {//only move if active
					((CollectableModel)body).Age (Constants.Instance.TimeStep);
					body.Move (Constants.Instance.TimeStep);
					CheckBoundaries (body);
				}
			}



			foreach (CelestialObject mainBody in Ships) {//2 SEE WHICH PLANETS COLLIDE
				if (mainBody.CurrentState == CelestialObject.State.Alive) {
					foreach (CelestialObject secbody in Planets) {
						mainBody.CollideWith (secbody);
					}
					foreach (CelestialObject secbody in Collectables) {
						mainBody.CollideWith (secbody);
					}
				}
			}
			foreach (CelestialObject mainBody in Bullets) {//2 SEE WHICH PLANETS COLLIDE
				if (mainBody.CurrentState == CelestialObject.State.Alive) {
					foreach (CelestialObject secbody in Planets) {
						mainBody.CollideWith (secbody);
					}
					foreach (CelestialObject secbody in Ships) {
						mainBody.CollideWith (secbody);
					}
					foreach (CelestialObject secbody in Collectables) {
						mainBody.CollideWith (secbody);
					}
				}
			}

			foreach (ShipModel s in Ships) {
				s.Age (Constants.Instance.TimeStep);
			}
			foreach (BulletModel s in Bullets) {
				s.Age (Constants.Instance.TimeStep);
			}
			foreach (PlanetModel s in Planets) {
				s.Age (Constants.Instance.TimeStep);
			}

			// Objects released here join the simulation from the next step on, so they are not
			// part of this step's motion or collision tests.
			if (_game != null) {
				DoAppearances (CurrentTime ());
			}

			// The bullet count is read once, so bullets added during the loop are not tested.
			// Bullets sharing a ShotId never collide with each other.
			for (int i = Bullets.Count, j = 0; j < i; j++) {
				if (Bullets [j].CurrentState == CelestialObject.State.Alive) { 
					for (int k = j + 1; k < i; k++) {
						if ((Bullets [k].CurrentState == CelestialObject.State.Alive) && (Bullets [j].ShotId != Bullets [k].ShotId)) {
							Bullets [j].CollideWith (Bullets [k]);
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Mass-weighted mean of gravitational planets: mass 1 at x 0 and mass 3 at x 100 give x =
		/// 300/4 = 75 and total mass 4. With no gravitational mass the result sits at (width/2,
		/// width/2, 0) with mass 0.
		/// </summary>
		public CelestialObject CalculateCenterOfMass ()
		{
			CelestialObject result = new DummyCelestialObject (0.001);
			double refx = 0;
			double refy = 0;
			double refz = 0;
			double refMass = 0;
			foreach (PlanetModel body in Planets) {
				if (body.IsGravitational ()) {
					refx = refx + (body.X * body.Mass);
					refy = refy + (body.Y * body.Mass);
					refz = refz + (body.Z * body.Mass);
					refMass = refMass + body.Mass;
				}
			}
			if (refMass == 0) {
				result.TeleportTo (SystemWidth / 2, SystemWidth / 2, 0);
				result.Mass = 0;
				((DummyCelestialObject)result).SetAsGravitational ();
				return result;
			} else {
				result.TeleportTo (refx / refMass, refy / refMass, refz / refMass);
				result.Mass = refMass;
			
				((DummyCelestialObject)result).SetAsGravitational ();
				return result;
			}
		}


		/// <summary>
		/// Returns a clone of body whose acceleration holds only the attractor's pull; body itself
		/// is unchanged, and when body is the attractor the acceleration stays clear.
		/// </summary>
		public CelestialObject GetAccellerationDueTo (CelestialObject body,
		                                              CelestialObject attractor)
		{
			CelestialObject result = body.GetDummyClone ();
			result.ClearAcceleration ();
			if (body != attractor) {
				result.AddAccelerationDueTo (attractor);
			}
			return result;
		}

		/// <summary>
		/// Sums the pull of every other planet on a clone, without the IsGravitational filter that
		/// DoItteration applies.
		/// </summary>
		public CelestialObject GetAccellerationDueToOtherPlanets (
			CelestialObject body)
		{
			CelestialObject result = body.GetDummyClone ();
			result.ClearAcceleration ();

			foreach (PlanetModel attractor in Planets) {
				if (body != attractor) {
					result.AddAccelerationDueTo (attractor);
				}
			}
			return result;
		}

		/// <summary>
		/// True when any part of the sphere lies past a face: x must be within [r, width - r], y
		/// within [r, height - r] and z within [-depth/2 + r, depth/2 - r]. With width 200 and r 5,
		/// X 3 fails. The z test applies in 2D too, so z 0 passes only when half the depth is at
		/// least the radius.
		/// </summary>
		public bool IsObjectOutsideInnerBoundary (CelestialObject theObject)
		{
			if (theObject.Y  < theObject.Radius || 
			    theObject.Y > SystemHeight-theObject.Radius ||
			    theObject.X < theObject.Radius ||
				theObject.X > SystemWidth-theObject.Radius || 
			    theObject.Z < -SystemDepthHalf+theObject.Radius ||
			    theObject.Z > (SystemDepthHalf-theObject.Radius)) {
				return true;
			} else {
				return false;
			}

		}

		bool DoesObjectCrossInnerBoundary (CelestialObject movingObject)
		{
			if (movingObject.Y < movingObject.Radius && movingObject.DeltaY < 0) {
				return true;
			} else if(movingObject.Y > SystemHeight - movingObject.Radius && movingObject.DeltaY > 0){
				
				return true;
			}
			if (movingObject.X < movingObject.Radius && movingObject.DeltaX < 0) {
				return true;
			} else if(movingObject.X > SystemWidth-movingObject.Radius && movingObject.DeltaX > 0){
				return true;
			}
			if (movingObject.Z < -SystemDepthHalf + movingObject.Radius && movingObject.DeltaZ < 0) {
				return true;
			} else if(movingObject.Z > SystemDepthHalf-movingObject.Radius && movingObject.DeltaZ > 0){
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only when the object is past a face and still moving outward; one past a face but
		/// heading back in gives false.
		/// </summary>
		public bool IsOutsidePlayArea (CelestialObject movingObject)
		{
			if (movingObject.Y < movingObject.Radius && movingObject.DeltaY < 0) {
				return true;
			} else if(movingObject.Y > SystemHeight - movingObject.Radius && movingObject.DeltaY > 0){
				
				return true;
			}
			if (movingObject.X < movingObject.Radius && movingObject.DeltaX < 0) {
				return true;
			} else if(movingObject.X > SystemWidth-movingObject.Radius && movingObject.DeltaX > 0){
				return true;
			}
			if (movingObject.Z < -SystemDepthHalf + movingObject.Radius && movingObject.DeltaZ < 0) {
				return true;
			} else if(movingObject.Z > SystemDepthHalf-movingObject.Radius && movingObject.DeltaZ > 0){
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Each axis is handled on its own. BounceInner reverses and scales that velocity component
		/// and clamps the object to the face: Y 1, radius 2, DeltaY -10 becomes Y 2, DeltaY 3.
		/// WrapInner moves it to the opposite inner face with its velocity unchanged. Any other
		/// response leaves it alone.
		/// </summary>
		private void CheckBoundaries (CelestialObject movingObject)
		{
			if (movingObject.Y < movingObject.Radius && movingObject.DeltaY < 0) {

				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaY = -EdgeBounceElasticity * movingObject.DeltaY;
					movingObject.TeleportTo (movingObject.X, movingObject.Radius, movingObject.Z);	
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(movingObject.X,SystemHeight - movingObject.Radius,movingObject.Z);
				}

			} else if (movingObject.Y > SystemHeight - movingObject.Radius && movingObject.DeltaY > 0) {

				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaY = -EdgeBounceElasticity * movingObject.DeltaY;
					movingObject.TeleportTo (movingObject.X, SystemHeight - movingObject.Radius, movingObject.Z);
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(movingObject.X,movingObject.Radius,movingObject.Z);
				}
			}
			if (movingObject.X < movingObject.Radius && movingObject.DeltaX < 0) {
				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaX = -EdgeBounceElasticity * movingObject.DeltaX;
					movingObject.TeleportTo (movingObject.Radius, movingObject.Y, movingObject.Z);
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(SystemWidth - movingObject.Radius,movingObject.Y,movingObject.Z);
				}

			} else if (movingObject.X > SystemWidth - movingObject.Radius && movingObject.DeltaX > 0) {
				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaX = -EdgeBounceElasticity * movingObject.DeltaX;
					movingObject.TeleportTo (SystemWidth - movingObject.Radius, movingObject.Y, movingObject.Z);
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(movingObject.Radius,movingObject.Y,movingObject.Z);
				}
			}
			if (movingObject.Z < -SystemDepthHalf + movingObject.Radius && movingObject.DeltaZ < 0) {
				
				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaZ = -EdgeBounceElasticity * movingObject.DeltaZ;
					movingObject.TeleportTo (movingObject.X, movingObject.Y, -SystemDepthHalf + movingObject.Radius);
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(movingObject.X,movingObject.Y,SystemDepthHalf-movingObject.Radius);
				}

			} else if (movingObject.Z > SystemDepthHalf - movingObject.Radius && movingObject.DeltaZ > 0) {
				if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.BounceInner) {
					movingObject.DeltaZ = -EdgeBounceElasticity * movingObject.DeltaZ;
					movingObject.TeleportTo (movingObject.X, movingObject.Y, SystemDepthHalf - movingObject.Radius);
				} else if (movingObject.BoundaryResponse == CelestialObject.BoundaryResponses.WrapInner) {
					movingObject.TeleportTo(movingObject.X,movingObject.Y,-SystemDepthHalf+movingObject.Radius);
				}
			}
		}


		/// <summary>
		/// Every ship fires and uses ammo. Movable ships then get a speed that covers the planned
		/// distance over one turn: factor 1, distance 50, turn time 100 and TimeStep 0.01 give 50
		/// per unit time, and 100 steps of 0.01 travel 50.
		/// </summary>
		public void FireWeapons ()
		{
			foreach (ShipModel p in Ships) {

				FireWeapon (p);

				if (p.CanMove) {
					p.SetVelocityRadial (p.CurrentFiringSolution.MoveAngleRad,
					                     p.CurrentFiringSolution.MoveUpAngleRad,
					                     (_game.GameSettings.ShipMovementFactor *
					                     p.CurrentFiringSolution.MoveDistance) / (_turnTime * Constants.Instance.TimeStep));
				}
			}
		}

		/// <summary>
		/// Normal shot: ammo is used and the bullets are not test bullets.
		/// </summary>
		public BulletModel[] FireWeapon (ShipModel ship)
		{
			return FireWeapon (ship, true, false);
		}

		//ADDS BULLETS TO THE SYSTEM
		public BulletModel[] FireWeapon (ShipModel ship, bool useUpAmmo,
		                                 bool getTestBullets)
		{
			// Bullets from the ship are added to the system even when test bullets are requested.
			// The firing solution is then copied to the previous one, and ammo is spent only when
			// useUpAmmo is set.
			BulletModel[] bullets = ship.DoAction (getTestBullets);
			foreach (BulletModel myBullet in bullets) {
				AddBullet (myBullet);
			}
			
			ship.CopyFiringSolutionToPrev ();
			if (useUpAmmo) {
				ship.UseAmmo ();
			}
			return bullets;
		}

		/// <summary>
		/// Each live bullet tracks its nearest approach to every ship, its own shooter included.
		/// </summary>
		public void UpdateBulletClosestApproach ()
		{
			foreach (CelestialObject body in Bullets) {
				if (body.CurrentState == CelestialObject.State.Alive) {
					foreach (ShipModel ship in Ships) {
						body.UpdateClosestApproachSquared (ship);
					}
				}
			}
			
		}

		/// <summary>
		/// Resets every ship's healing rate to the game setting; needs _game set.
		/// </summary>
		internal void ClearEffects ()
		{
			foreach(ShipModel sm in _ships){
				sm.HealPerUnitTime=_game.GameSettings.HealingFactor;
			}
		}

		/// <summary>
		/// Squared distance to the nearest other planet, or 1e13 when there is none.
		/// </summary>
		internal double GetClosestPlanetDistanceSquared (CelestialObject target)
		{
			double result = 1e13;
			foreach (PlanetModel pm in  Planets) {
				if (pm != target) {
					double distanceSquared = pm.GetDistanceSquaredTo (target);
					if (distanceSquared < result) {
						result = distanceSquared;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Uses IsCollidingWith with no extra clearance and returns at the first hit.
		/// </summary>
		internal bool CheckForPlanetCollision (CelestialObject target)
		{
			foreach (PlanetModel pm in  Planets) {
				if (pm.IsCollidingWith (target)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reports list counts rather than the contents of the lists.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[StarSystemModel: Particles={0}, TurnTime={1}, IsGlobalyLit={2}, Bullets={3}, Ships={4}, Collectables={5}, Fields={6}, SystemWidth={7}, SystemBoundaryRadius={8}, SystemBoundaryRadiusSquared={9}, SystemHeight={10}, Planets={11}]", 
			                      Particles.Count, 
			                      TurnTime, 
			                      IsGlobalyLit, 
			                      Bullets.Count,
			                      Ships.Count,
			                      Collectables.Count, 
			                      Fields.Count, 
			                      SystemWidth,
			                      SystemBoundaryRadius, 
			                      SystemBoundaryRadiusSquared, 
			                      SystemHeight,
			                      Planets.Count);
		}
	}
}
