/*
 * Fills a StarSystemModel with the starting bodies and ship positions for a chosen or randomly
 * drawn scenario. BuildSystem turns Random into a concrete scenario and hands off to one
 * MakeSystem_ method, which fills system.Planets. It then adds optional wildcard bodies and only
 * after that places every ship, so ship placement runs with all bodies already in the list. Each
 * MakeSystem_ method combines the Make* factories, which create a body through system.CreatePlanet
 * with mass equal to a density factor times radius raised to MassRadiusRelationship, and then
 * positions each body and sets its velocity.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
	public static class Scenario
	{
		/// <summary>
		/// GetRandomScenario casts plain integers to this enum, so the order of the members
		/// matters: 1 is AsteroidBelt, 12 is SuperBinary and 13 is WhiteDwarf. Inserting or
		/// reordering members changes which scenarios a random draw produces and how they are
		/// weighted.
		/// </summary>
		public enum ScenarioType
		{
			Random = 0,
			AsteroidBelt,
			Planetary,
			Jovian,
			Solar,
			StarCluster,
			Binary,
			Tripple,
			BlackHole,
			WormHole,
			Supergiant,
			RedGiant,
			SuperBinary,
			WhiteDwarf,
			BlackHoles,
			WhiteDwarfs,
			WormHoles,
			WhiteHole,
			WhiteHoles,
			UnevenBinary,
			GiantWormHoles,
			Test
		}


		/// <summary>
		/// Runs in three stages: build the bodies for the resolved scenario, add wildcard bodies,
		/// then place the ships. The order matters because the ship placement calls run after every
		/// body, wildcards included, is in system.Planets.
		/// </summary>
		public static void BuildSystem(ScenarioType typeToBuild, GameSettings settingsToUse, StarSystemModel system)
		{
			ScenarioType scenarioToMake;
			if (typeToBuild == ScenarioType.Random)
			{
				scenarioToMake = GetRandomScenario();
			}
			else
			{
				scenarioToMake = typeToBuild;			
			}

			// UnevenBinary and GiantWormHoles have no case here, so they fall through to default
			// and build a Planetary system. Random never reaches this switch because it was
			// replaced above.
			switch (scenarioToMake)
			{
			case ScenarioType.Test:
				MakeSystem_Test(settingsToUse, system);
				break;
			case ScenarioType.AsteroidBelt:
				MakeSystem_Asteroids(settingsToUse, system);
				break;
			case ScenarioType.Planetary:
				MakeSystem_Planetary(settingsToUse, system);
				break;
			case ScenarioType.Solar:
				MakeSystem_Solar(settingsToUse, system);
				break;
			case ScenarioType.StarCluster:
				MakeSystem_StarCluster(settingsToUse, system);
				break;
			case ScenarioType.Binary:
				MakeSystem_Binary(settingsToUse, system);
				break;
			case ScenarioType.Tripple:
				MakeSystem_Tripple(settingsToUse, system);
				break;
			case ScenarioType.RedGiant:
				MakeSystem_RedGiant(settingsToUse, system);
				break;
			case ScenarioType.Jovian:
				MakeSystem_Jovian(settingsToUse, system);
				break;
			case ScenarioType.Supergiant:
				MakeSystem_SuperGiant(settingsToUse, system);
				break;
			case ScenarioType.SuperBinary:
				MakeSystem_SuperBinary(settingsToUse, system);
				break;
			case ScenarioType.BlackHole:
				MakeSystem_BlackHole(settingsToUse, system);
				break;
			case ScenarioType.BlackHoles:
				MakeSystem_BlackHoles(settingsToUse, system);
				break;
			case ScenarioType.WormHole:
				MakeSystem_WormHole(settingsToUse, system);
				break;
			case ScenarioType.WormHoles:
				MakeSystem_WormHoles(settingsToUse, system);
				break;
			case ScenarioType.WhiteHole:
				MakeSystem_WhiteHole(settingsToUse, system);
				break;
			case ScenarioType.WhiteHoles:
				MakeSystem_WhiteHoles(settingsToUse, system);
				break;
			case ScenarioType.WhiteDwarf:
				MakeSystem_WhiteDwarf(settingsToUse, system);
				break;
			case ScenarioType.WhiteDwarfs:
				MakeSystem_WhiteDwarfs(settingsToUse, system);
				break;
			default:
				MakeSystem_Planetary(settingsToUse, system);
				break;
			}
			// The Test layout is fixed, so random wildcard bodies are left out to keep it
			// repeatable.
			if (scenarioToMake != ScenarioType.Test)
			{
				ApplyWildCards(settingsToUse, system);
			}
			// In Test, the first two ships go to fixed spots and any further ships go to random
			// free space. The counter shipNumber only tells the first ship from the second.
			if (scenarioToMake == ScenarioType.Test)
			{
				double shipNumber = 0;
				foreach (ShipModel m in system.Ships)
				{
					if (shipNumber == 0)
					{
						m.TeleportTo(system.SystemWidth * 0.85, system.SystemHeight * 0.35, -system.SystemDepthHalf * 0.4);	
					}
					else if (shipNumber == 1)
					{
						m.TeleportTo(system.SystemWidth * 0.25, system.SystemHeight * 0.3, -system.SystemDepthHalf * 0.0);
					}
					else
					{
						system.MoveToRandomFreeSpace(m, false, settingsToUse.TeamPositioning);
					}
					shipNumber += 1.0;
				}
			}
			else
			{
				// Every non-Test scenario places all ships through the same random free-space
				// search, passing the team positioning setting along.
				foreach (ShipModel m in system.Ships)
				{
					system.MoveToRandomFreeSpace(m, false, settingsToUse.TeamPositioning);
				}
			}

		}

		/// <summary>
		/// Does nothing when WildcardPlanets is Off. Otherwise it makes a number of independent
		/// rolls, and each successful roll adds one wildcard feature. Few means 1 roll at 2%, Lots
		/// means 3 rolls at 25%, and any other mode means 2 rolls at 6%. With Lots that averages
		/// 0.75 features per system. A wormhole feature adds two bodies, so the count of added
		/// bodies can be larger than the count of rolls.
		/// </summary>
		static void ApplyWildCards(GameSettings settingsToUse, StarSystemModel system)
		{
			if (settingsToUse.WildcardPlanets != GameSettings.WildCardPlanetsMode.Off)
			{
				double chanceForExtraPlanet = 0.06;
				int numberOfChecks = 2;
				if (settingsToUse.WildcardPlanets == GameSettings.WildCardPlanetsMode.Few)
				{
					numberOfChecks = 1;
					chanceForExtraPlanet = 0.02;
				}
				else if (settingsToUse.WildcardPlanets == GameSettings.WildCardPlanetsMode.Lots)
				{
					numberOfChecks = 3;
					chanceForExtraPlanet = 0.25;
				}
				for (int i = 0; i < numberOfChecks; i++)
				{
					if (Randomizer.Chance(chanceForExtraPlanet))
					{
						// The 0–100 draw picks the feature by band. Below 10 (10%) gives a black
						// hole, 10–35 (25%) a wormhole pair, 35–65 (30%) a white dwarf, 65–90
						// (25%) an asteroid, and 90 or above (10%) a white hole. For example, 47.2
						// produces a white dwarf.
						double wildCardPlanetSelector = Randomizer.LinearRangeDouble(0.0, 100.0);
						if (wildCardPlanetSelector < 10.0)
						{
							PlanetModel planet = MakeBlackHole(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet, false);
							planet.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet);
							// The radius shrinks only after MoveToRandomFreeSpaceCentral has run,
							// so the search for a spot used the full radius from MakeBlackHole and
							// kept room around the body.
							planet.Radius = 0.5;
						}
						else if (wildCardPlanetSelector < 35.0)
						{
							PlanetModel planet = MakeWormHole(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet, false);
							planet.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet);
							PlanetModel planet2 = MakeWormHole(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet2, false);
							planet2.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet2);
							// Each wormhole is created targeting itself, and these two assignments
							// link the pair both ways.
							planet2.TeleportTarget = planet;
							planet.TeleportTarget = planet2;
						}
						else if (wildCardPlanetSelector < 65.0)
						{
							PlanetModel planet = MakeWhiteDwarf(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet, false);
							planet.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet);
						}
						else if (wildCardPlanetSelector < 90.0)
						{
							PlanetModel planet = MakeAsteroid(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet, false);
							planet.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet);
						}
						else
						{
							PlanetModel planet = MakeWhiteHole(settingsToUse, system);
							system.MoveToRandomFreeSpaceCentral(planet, false);
							planet.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
							system.Planets.Add(planet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws from 1 to 18. Any draw above 12 (WhiteDwarf onward) is redrawn from 1 to 12 with a
		/// 70% chance, which makes the later scenarios rarer than the early ones. Test,
		/// UnevenBinary and GiantWormHoles sit above 18 in the enum and are never drawn here.
		/// </summary>
		static ScenarioType GetRandomScenario()
		{
			int scenarioNumber = Randomizer.LinearRangeOfInt(1, 18);
			if (scenarioNumber > 12)
			{
				if (Randomizer.Chance(0.7))
				{
					scenarioNumber = Randomizer.LinearRangeOfInt(1, 12);
				}
			}
			return (ScenarioType)scenarioNumber;
		}

		/// <summary>
		/// The black hole counts as the first body, so the loop starts at 1 and the total stays at
		/// MaxNumberOfCelestialBodies. Each earthlike body is launched sideways at the
		/// circular-orbit speed sqrt(k·G·M/r), where k is the body's own InertialMassFactor. For
		/// example, if k·G·M is 400 and r is 100, the speed is sqrt(4) = 2.
		/// </summary>
		static void MakeSystem_BlackHole(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel sun = MakeBlackHole(settingsToUse, system);
			system.MoveToRandomFreeSpaceCentral(sun, false);
			sun.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
			system.Planets.Add(sun);

			// One sign is drawn for the whole system, so every orbiter goes around the same way.
			// Adding ±π/2 to the angle toward the centre body makes the velocity perpendicular to
			// it.
			double cwCcw = Randomizer.Sign();
			for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeEarthlike(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				double direction = earth.GetAngleTo(sun);
				double speed = Math.Sqrt(earth.InertialMassFactor * Constants.Instance.G * sun.Mass / Math.Sqrt(earth.GetDistanceSquaredTo(sun)));
				earth.SetVelocityRadial(direction + cwCcw * Math.PI / 2.0, 0.0, speed);
				system.Planets.Add(earth);
			}
			// The large radius from MakeBlackHole is kept while the orbiters are placed, so they
			// land away from it. Only afterwards is it cut to 0.1.
			sun.Radius = 0.1;
		}

		/// <summary>
		/// Like the black hole system, but the centre is a star and the orbiters are a mix. The
		/// star gets no added velocity and its InertialMassFactor is set to 0.
		/// </summary>
		static void MakeSystem_Solar(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel sun = MakeStar(settingsToUse, system);
			system.MoveToRandomFreeSpaceCentral(sun, false);
			sun.InertialMassFactor = 0.0;
			system.Planets.Add(sun);

			double cwCcw = Randomizer.Sign();
			for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				// The rolls are chained, so the real shares are 25% gas giant, 0.75 × 30% = 22.5%
				// asteroid and 52.5% earthlike.
				if (Randomizer.Chance(0.25))
				{
					earth = MakeGasGiant(settingsToUse, system);
				}
				else if (Randomizer.Chance(0.30))
				{
					earth = MakeAsteroid(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				system.MoveToRandomFreeSpace(earth, false);
				double direction = earth.GetAngleTo(sun);
				double speed = Math.Sqrt(earth.InertialMassFactor * Constants.Instance.G * sun.Mass / Math.Sqrt(earth.GetDistanceSquaredTo(sun)));
				earth.SetVelocityRadial(direction + cwCcw * Math.PI / 2.0, 0.0, speed);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// When the limit is above 3, 15 extra rocks are added, so a limit of 10 gives 25 rocks,
		/// while a limit of 3 stays at 3. Every rock is placed before any velocity is set, so the
		/// acceleration in the second loop accounts for the whole belt.
		/// </summary>
		static void MakeSystem_Asteroids(GameSettings settingsToUse, StarSystemModel system)
		{
			int numberOfBodies = settingsToUse.MaxNumberOfCelestialBodies;
			if (settingsToUse.MaxNumberOfCelestialBodies > 3)
			{
				numberOfBodies += 15;
			}

			for (int i = 0; i < numberOfBodies; i++)
			{
				PlanetModel rock = MakeAsteroid(settingsToUse, system);
				system.MoveToRandomFreeSpace(rock, false);
				system.Planets.Add(rock);
			}

			double cwCcw = Randomizer.Sign();
			// This loop reads system.Planets[i] from index 0, so it relies on the rocks being the
			// first entries in the list, which holds when the list starts empty.
			for (int i = 0; i < numberOfBodies; i++)
			{
				// The velocity below is set perpendicular to the angle to the center of the system.
				double angleToCenter = system.Planets[i].GetAngleTo(system.SystemWidth * 0.5, system.SystemHeight * 0.5);
				CelestialObject accel = system.GetAccellerationDueToOtherPlanets(system.Planets[i]);
				double accelStrength = accel.GetAccelleration();
				double distanceToCenter = Math.Sqrt(system.Planets[i].GetDistanceSquaredTo(system.SystemWidth * 0.5, system.SystemHeight * 0.5, system.SystemDepth * 0.5));
				// The base speed is 1.5·k·sqrt(a·d), where a is the pull of all other bodies and d
				// is the distance to the centre. sqrt(a·d) is the speed of a circular orbit under
				// that pull. The angle uses only the 2D centre, while the distance also includes
				// half the depth.
				system.Planets[i].SetVelocityRadial(angleToCenter + cwCcw * Math.PI * 0.5, 0, 1.5 * system.Planets[i].InertialMassFactor * Math.Sqrt(accelStrength * distanceToCenter));
				// Random jitter of up to ±0.5 per axis, scaled by the rock's InertialMassFactor,
				// including a z component.
				system.Planets[i].AddVelocity(system.Planets[i].InertialMassFactor * Randomizer.LinearRangeDouble(-0.5, 0.5), system.Planets[i].InertialMassFactor * Randomizer.LinearRangeDouble(-0.5, 0.5), system.Planets[i].InertialMassFactor * Randomizer.LinearRangeDouble(-0.5, 0.5));
			}
		}

		/// <summary>
		/// A fixed layout with no randomness in where things go. Both stars are 3D and use KillSkim
		/// bullet handling. The other bodies are placed at set fractions of the system size.
		/// </summary>
		static void MakeSystem_Test(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel planet1;
			double massToUse = 0.6;
			double radiusToMake = 15.0;
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Star;
			planet1 = system.CreatePlanet(radiusToMake, planetType);
			planet1.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			planet1.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			planet1.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
			planet1.PlanetType = planetType;
			planet1.DamageFactor = 0.05;
			planet1.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			planet1.Is3D = true;

			massToUse = 0.1;
			radiusToMake = 20.0;
			PlanetModel planet2 = system.CreatePlanet(radiusToMake, planetType);
			planet2.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			planet2.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			// This second assignment overrides the radius-based mass, so planet2 ends at four
			// times planet1's mass. With MassRadiusRelationship 3 that is 4 × 0.6 × 15³ = 8100.
			planet2.Mass = 4 * planet1.Mass;
			planet2.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
			planet2.PlanetType = planetType;
			planet2.DamageFactor = 0.05;
			planet2.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			planet2.Is3D = true;

			planet1.TeleportTo(system.SystemWidth * 0.5, system.SystemHeight * 0.5, 0);
			// planet2 is offset in depth by 0.4 × SystemDepth as well as in x.
			planet2.TeleportTo(system.SystemWidth * 0.55, system.SystemHeight * 0.5, system.SystemDepth * 0.4);
			massToUse = 0.3;
			radiusToMake = 6.0;
			PlanetModel moon = system.CreatePlanet(radiusToMake, planetType);
			moon.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			moon.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			moon.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
			moon.PlanetType = PlanetModel.PlanetTypes.Moon;
			moon.DamageFactor = 0.05;
			moon.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			moon.TeleportTo(system.SystemWidth * 0.95, system.SystemHeight * 0.2);

			PlanetModel rock = MakeAsteroidOfRadius(settingsToUse, system, 5.0, 1.0);
			rock.TeleportTo(system.SystemWidth * 0.15, system.SystemHeight * 0.7);

			PlanetModel earth = MakeEarthlike(settingsToUse, system);
			earth.TeleportTo(system.SystemWidth * 0.0, system.SystemHeight * 0.5);

			PlanetModel gassy = MakeGasGiant(settingsToUse, system);
			gassy.TeleportTo(system.SystemWidth * 0.45, system.SystemHeight * 0.95);

			PlanetModel blackHole = MakeBlackHole(settingsToUse, system);
			blackHole.TeleportTo(system.SystemWidth * 0.05, system.SystemHeight * 0.05);

			PlanetModel whiteDwarf = MakeWhiteDwarf(settingsToUse, system);
			whiteDwarf.TeleportTo(system.SystemWidth * 0.55, system.SystemHeight * 0.7);

			PlanetModel wormHole0 = MakeWormHole(settingsToUse, system);
			wormHole0.TeleportTo(system.SystemWidth * 0.85, system.SystemHeight * 0.5);

			PlanetModel wormHole1 = MakeWormHole(settingsToUse, system);
			wormHole1.TeleportTo(system.SystemWidth * 0.85, system.SystemHeight * 0.9);

			PlanetModel whiteHole = MakeWhiteHole(settingsToUse, system);
			whiteHole.TeleportTo(system.SystemWidth * 0.75, system.SystemHeight * 0.1);
			// wormHole1 and the white hole are linked to each other, while wormHole0 keeps its
			// default target of itself.
			wormHole1.TeleportTarget = whiteHole;
			whiteHole.TeleportTarget = wormHole1;



			system.Planets.Add(planet1);
			system.Planets.Add(planet2);
		}

		/// <summary>
		/// Every body is either a gas giant (30%) or earthlike, placed anywhere with a small random
		/// drift and no central body.
		/// </summary>
		static void MakeSystem_Planetary(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (Randomizer.Chance(0.30))
				{
					earth = MakeGasGiant(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// The first body is a large gas giant built inline and set 8 units above the centre. The
		/// bodies that follow orbit it using the same sqrt(k·G·M/r) speed as the other orbital
		/// scenarios. planet1 is assigned on the first pass, so the else branch can only run after
		/// it is set. A limit of 0 builds nothing.
		/// </summary>
		static void MakeSystem_Jovian(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel planet1 = null;

			double cwCcw = Randomizer.Sign();
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 1)
				{

					double massToUse = 0.6;
					double radiusToMake = Randomizer.DoubleDist(20.0, 45.0, 0.01, 0.5, 50.0);
					PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.GasGiant;
					earth = system.CreatePlanet(radiusToMake, planetType);
					earth.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
					earth.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
					earth.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
					earth.PlanetType = planetType;
					earth.Radius *= settingsToUse.PlanetSize;
					earth.TeleportTo(system.SystemWidth / 2.0, (system.SystemHeight / 2.0) - 8.0);
					// PassThrough bullet handling and friction 1.0 match what MakeGasGiant sets.
					earth.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.PassThrough;
					earth.FrictionCoefficient = 1.0;
					planet1 = earth;

				} else
				{
					earth = MakeEarthlike(settingsToUse, system);
					system.MoveToRandomFreeSpace(earth, false);
					double direction = earth.GetAngleTo(planet1);
					double speed = Math.Sqrt(earth.InertialMassFactor * Constants.Instance.G * planet1.Mass / Math.Sqrt(earth.GetDistanceSquaredTo(planet1)));
					earth.SetVelocityRadial(direction + cwCcw * Math.PI / 2.0, 0.0, speed);
				}
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// Every body is a star placed anywhere in the system with a small random drift.
		/// </summary>
		static void MakeSystem_StarCluster(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeStar(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// The first two bodies are stars placed near the centre, and the rest are earthlike bodies
		/// anywhere. A limit below 2 yields fewer stars.
		/// </summary>
		static void MakeSystem_Binary(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 2)
				{
					earth = MakeStar(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				if (i < 2)
				{
					system.MoveToRandomFreeSpaceCentral(earth, false);
				}
				else
				{
					system.MoveToRandomFreeSpace(earth, false);
				}
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// Same as Binary with three central stars.
		/// </summary>
		static void MakeSystem_Tripple(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 3)
				{
					earth = MakeStar(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				if (i < 3)
				{
					system.MoveToRandomFreeSpaceCentral(earth, false);
				}
				else
				{
					system.MoveToRandomFreeSpace(earth, false);
				}
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// One supergiant followed by earthlike bodies. Unlike the Binary scenarios, the giant is
		/// placed anywhere rather than near the centre.
		/// </summary>
		static void MakeSystem_SuperGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 1)
				{
					earth = MakeSuperGiant(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// Two supergiants followed by earthlike bodies, all placed anywhere with random drift.
		/// </summary>
		static void MakeSystem_SuperBinary(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 2)
				{
					earth = MakeSuperGiant(settingsToUse, system);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
				}
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// The first body is built inline as a SuperGiant-type body and set 8 units above the
		/// centre. Unlike the bodies after it, it gets no added velocity.
		/// </summary>
		static void MakeSystem_RedGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 1)
				{
					double massToUse = 0.6;
					double radiusToMake = Randomizer.DoubleDist(30.0, 50.0, 0.04, 0.5, 55.0);
					PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.SuperGiant;
					earth = system.CreatePlanet(radiusToMake, planetType);
					earth.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
					earth.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
					earth.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
					earth.PlanetType = planetType;
					earth.Radius *= settingsToUse.PlanetSize;
					earth.TeleportTo(system.SystemWidth / 2.0, (system.SystemHeight / 2.0) - 8.0);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
					system.MoveToRandomFreeSpace(earth, false);
					earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				}
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// The centre body comes from MakeBlackHole and is given radius 40 while the other bodies
		/// are placed, so they keep clear of it. Its radius is then cut to 4.
		/// </summary>
		static void MakeSystem_WhiteHole(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel sun = MakeBlackHole(settingsToUse, system);
			sun.Radius = 40.0;
			system.MoveToRandomFreeSpace(sun, false);
			sun.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
			system.Planets.Add(sun);
			for (int i = 1; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeEarthlike(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
			sun.Radius = 4.0;
		}
		/// <summary>
		/// Every body is a white hole, so every body in the system has negative mass.
		/// </summary>
		static void MakeSystem_WhiteHoles(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeWhiteHole(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// One white dwarf near the centre followed by earthlike bodies anywhere. Every body gets
		/// the same small random drift.
		/// </summary>
		static void MakeSystem_WhiteDwarf(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = null;
				if (i < 1)
				{
					earth = MakeWhiteDwarf(settingsToUse, system);
					system.MoveToRandomFreeSpaceCentral(earth, false);
				}
				else
				{
					earth = MakeEarthlike(settingsToUse, system);
					system.MoveToRandomFreeSpace(earth, false);
				}
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);

			}
		}
		/// <summary>
		/// Every body is a white dwarf placed anywhere with random drift.
		/// </summary>
		static void MakeSystem_WhiteDwarfs(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeWhiteDwarf(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// Unlike the single black hole system, the radius is set to 0.5 before placement, so the
		/// free-space search sees only the small radius.
		/// </summary>
		static void MakeSystem_BlackHoles(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeBlackHole(settingsToUse, system);
				earth.Radius = 0.5;
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		/// <summary>
		/// The two linked wormholes take the first two slots, so the earthlike loop starts at 2 to
		/// keep the total at MaxNumberOfCelestialBodies.
		/// </summary>
		static void MakeSystem_WormHole(GameSettings settingsToUse, StarSystemModel system)
		{
			PlanetModel wormHole1 = MakeWormHole(settingsToUse, system);
			system.MoveToRandomFreeSpaceCentral(wormHole1, false);
			wormHole1.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
			system.Planets.Add(wormHole1);

			PlanetModel wormHole2 = MakeWormHole(settingsToUse, system);
			system.MoveToRandomFreeSpaceCentral(wormHole2, false);
			wormHole2.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
			system.Planets.Add(wormHole2);
			wormHole2.TeleportTarget = wormHole1;
			wormHole1.TeleportTarget = wormHole2;

			for (int i = 2; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel earth = MakeEarthlike(settingsToUse, system);
				system.MoveToRandomFreeSpace(earth, false);
				earth.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(earth);
			}
		}

		static void MakeSystem_WormHoles(GameSettings settingsToUse, StarSystemModel system)
		{
			for (int i = 0; i < settingsToUse.MaxNumberOfCelestialBodies; i++)
			{
				PlanetModel wormHole = MakeWormHole(settingsToUse, system);
				system.MoveToRandomFreeSpaceCentral(wormHole, false);
				wormHole.AddVelocity(Randomizer.LinearRangeDouble(-0.3, 0.3), Randomizer.LinearRangeDouble(-0.3, 0.3), 0);
				system.Planets.Add(wormHole);
			}
			// Each entry in the list gets a target drawn from the whole list. A draw can land on
			// the body itself, which matches the default target MakeWormHole sets, and links can
			// be one-way.
			for (int i = 0; i < system.Planets.Count; i++)
			{
				system.Planets[i].TeleportTarget = system.Planets[Randomizer.LinearRangeOfInt(0, system.Planets.Count - 1)];
			}
		}

		/// <summary>
		/// The radius is scaled by PlanetSize after the mass and health were set from the unscaled
		/// radius, so PlanetSize changes size but not mass. Child x and y offsets are scaled by the
		/// same factor, but z is left as it is.
		/// </summary>
		static PlanetModel MakeAsteroid(GameSettings settingsToUse, StarSystemModel system)
		{
			double radiusToMake = Randomizer.DoubleDist(0.3, 7.0, 0.01, 0.1, 30.0);
			double massToUse = 1.0;
			PlanetModel returnModel = MakeAsteroidOfRadius(settingsToUse, system, radiusToMake, massToUse);
			returnModel.Radius *= settingsToUse.PlanetSize;
			foreach (CelestialObject co in returnModel.UnbornBabies)
			{
				co.Radius *= settingsToUse.PlanetSize;
				co.TeleportTo(co.X * settingsToUse.PlanetSize, co.Y * settingsToUse.PlanetSize);
			}
			return returnModel;
		}

		/// <summary>
		/// Builds an asteroid of the given radius and density, then for radii above 4.5 recursively
		/// builds child asteroids that are stored in UnbornBabies rather than added to the system.
		/// Health is ten times the radius, so a radius of 5 gives 50.
		/// </summary>
		static PlanetModel MakeAsteroidOfRadius(GameSettings settingsToUse, StarSystemModel system, double radius, double density)
		{
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Asteroid;
			PlanetModel returnModel = system.CreatePlanet(radius, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = density * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.5 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.DamageFactor = settingsToUse.GetPlanetDamageFactor();
			returnModel.SetHealthAndMaxHealth(returnModel.Radius * 10.0);
			returnModel.Is3D = settingsToUse.Is3d;

			double childMaxSpeed = 10.0;
			if (returnModel.Radius > 4.5)
			{
				// Takes min(radius, 9) plus 0–2, truncated to an int. A radius of 6.3 with a draw
				// of 1 gives (int)7.3 = 7 children.
				int numberOfChildren = (int)(Math.Min(returnModel.Radius / 1.0, 9.0) + Randomizer.LinearRangeOfInt(0, 2));
				double minChildRadius = returnModel.Radius / 10.0;
				// Children are requested at a tenth to a quarter of the parent's radius. A child
				// can only split again if its own radius exceeds 4.5, which needs a parent above
				// 18.
				double maxChildRadius = returnModel.Radius / 4.0;


				List<DummyCelestialObject> dummies = ExplosionHelper.GetChildrenThatFit(returnModel.Radius, numberOfChildren, minChildRadius, maxChildRadius, returnModel.Radius / 2.0, system.Is3D);
				foreach (DummyCelestialObject co in dummies)
				{
					PlanetModel child = MakeAsteroidOfRadius(settingsToUse, system, co.Radius, density);
					child.TeleportTo(co);
					// Each child's velocity is its offset divided by the parent radius times 10,
					// so a child at the rim moves at up to 10 and one near the centre barely
					// moves.
					child.SetVelocity(child.X / radius * childMaxSpeed, child.Y / radius * childMaxSpeed, child.Z / radius * childMaxSpeed); //will get handled by child move function 

					returnModel.UnbornBabies.Add(child);
				}
			}
			return returnModel;
		}

		/// <summary>
		/// The radius is scaled by PlanetSize before health is set, so health is 20 times the
		/// scaled radius, while mass uses the unscaled radius. The child pieces are asteroids made
		/// with density 1.0.
		/// </summary>
		static PlanetModel MakeEarthlike(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = Randomizer.DoubleDist(2.0, 10.0, 0.05, 0.5, 40.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.EarthLike;
			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.DamageFactor = settingsToUse.GetPlanetDamageFactor();
			returnModel.SetHealthAndMaxHealth(returnModel.Radius * 20.0);
			returnModel.Is3D = settingsToUse.Is3d;

			double childMaxSpeed = 10.0;
			if (returnModel.Radius > 4.5)
			{
				int numberOfChildren = (int)(Math.Min(returnModel.Radius / 1.0, 9.0) + Randomizer.LinearRangeOfInt(0, 2));
				double minChildRadius = returnModel.Radius / 10.0;
				double maxChildRadius = returnModel.Radius / 4.0;

				List<DummyCelestialObject> dummies = ExplosionHelper.GetChildrenThatFit(returnModel.Radius, numberOfChildren, minChildRadius, maxChildRadius, returnModel.Radius / 2.0, system.Is3D);
				foreach (DummyCelestialObject co in dummies)
				{
					CelestialObject child = MakeAsteroidOfRadius(settingsToUse, system, co.Radius, massToUse);
					child.TeleportTo(co);
					// This divides by the unscaled radiusToMake, while the child layout used the
					// scaled radius, so PlanetSize changes the speeds of the pieces.
					child.SetVelocity(child.X / radiusToMake * childMaxSpeed, child.Y / radiusToMake * childMaxSpeed, child.Z / radiusToMake * childMaxSpeed); //will get handled by child move function 

					returnModel.UnbornBabies.Add(child);
				}
			}
			return returnModel;
		}

		/// <summary>
		/// The radius is width/9 × u² + width/45 for u drawn from 0 to 1. With a width of 900 that
		/// gives 20 to 120, and smaller values are more likely because u is squared. Health is
		/// fixed at 200 whatever the size, and MassRadiusRelationship is not copied onto the body
		/// here.
		/// </summary>
		static PlanetModel MakeMoon(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.5;
			double radiusToMake = (system.SystemWidth / 9.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 45.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Moon;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.35 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.DamageFactor = settingsToUse.GetPlanetDamageFactor();
			returnModel.MaxHealth = 200;
			returnModel.Health = 200;
			returnModel.Is3D = settingsToUse.Is3d;

			double childMaxSpeed = 10.0;
			if (returnModel.Radius > 4.5)
			{
				int numberOfChildren = (int)(Math.Min(returnModel.Radius / 1.0, 9.0) + Randomizer.LinearRangeOfInt(0, 2));
				double minChildRadius = returnModel.Radius / 10.0;
				double maxChildRadius = returnModel.Radius / 4.0;

				List<DummyCelestialObject> dummies = ExplosionHelper.GetChildrenThatFit(returnModel.Radius, numberOfChildren, minChildRadius, maxChildRadius, returnModel.Radius / 2.0, system.Is3D);
				foreach (DummyCelestialObject co in dummies)
				{
					CelestialObject child = MakeAsteroidOfRadius(settingsToUse, system, co.Radius, massToUse);
					child.TeleportTo(co);
					child.SetVelocity(child.X / radiusToMake * childMaxSpeed, child.Y / radiusToMake * childMaxSpeed, child.Z / radiusToMake * childMaxSpeed);
					//will get handled by child move function 

					returnModel.UnbornBabies.Add(child);
				}
			}
			return returnModel;
		}

		/// <summary>
		/// The radius is width/5 × u² + width/8, so a width of 900 gives 112.5 to 292.5 before
		/// PlanetSize scaling. Mass comes from the unscaled radius.
		/// </summary>
		static PlanetModel MakeStar(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = (system.SystemWidth / 5.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 8.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Star;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// Uses the same radius range as MakeStar, with the Giant type and half the star's
		/// InertialMassFactor.
		/// </summary>
		static PlanetModel MakeRedGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = (system.SystemWidth / 5.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 8.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Giant;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 2.0;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// Uses the same radius formula as MakeMoon with Giant properties. InertialMassFactor is
		/// 0.05 × PlanetMovementFactor.
		/// </summary>
		static PlanetModel MakeGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = (system.SystemWidth / 9.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 45.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Giant;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 2.0;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// PlanetSize is not applied, so the radius is whatever DoubleDist returns with these
		/// arguments. With a density factor of 2.5 and an InertialMassFactor of 0.05, this is the
		/// slowest-moving factory body apart from the hole types.
		/// </summary>
		static PlanetModel MakeSuperGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 2.5;
			double radiusToMake = Randomizer.DoubleDist(100.0, 100.0, 0.05, 50.0, 200.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.SuperGiant;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.05 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.KillSkim;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// PassThrough bullet handling with friction 1.0. The density factor of 0.8 makes gas
		/// giants lighter than earthlike bodies of the same radius.
		/// </summary>
		static PlanetModel MakeGasGiant(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 0.8;
			double radiusToMake = Randomizer.DoubleDist(5.0, 20.0, 0.05, 0.5, 60.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.GasGiant;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.25 * settingsToUse.PlanetMovementFactor;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.PassThrough;
			returnModel.FrictionCoefficient = 1.0;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// Uses the same radius range as MakeStar, but PlanetSize is not applied and no bullet
		/// response is set. Callers shrink the radius after placing the body. InertialMassFactor is
		/// 0.10/8 = 0.0125 × PlanetMovementFactor.
		/// </summary>
		static PlanetModel MakeBlackHole(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = (system.SystemWidth / 5.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 8.0);
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.BlackHole;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 8.0;
			returnModel.PlanetType = planetType;
			returnModel.Is3D = settingsToUse.Is3d;

			return returnModel;
		}

		/// <summary>
		/// Mass is negative, the opposite sign of every other body made here, and its size is 40
		/// times the radius-based value. The radius is width/200 × u² + width/360, so a width of
		/// 900 gives 2.5 to 7 before scaling.
		/// </summary>
		static PlanetModel MakeWhiteHole(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 40.0;
			double radiusToMake = system.SystemWidth / 200.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 360.0;
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.WhiteHole;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = -massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 8.0;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// The radius is width/18 × u² + width/19, so a width of 900 gives about 47.4 to 97.4.
		/// Bullets use Teleport handling, and the target starts as the wormhole itself until a
		/// caller links it to another body.
		/// </summary>
		static PlanetModel MakeWormHole(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 1.0;
			double radiusToMake = system.SystemWidth / 18.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 19.0;
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.Wormhole;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 3.0;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.BulletCollisionResponse = CelestialObject.BulletCollisionResponseType.Teleport;
			returnModel.TeleportTarget = returnModel;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}

		/// <summary>
		/// The radius is width/100 × (1 + u²), so a width of 900 gives 9 to 18. The density factor
		/// of 60 makes a white dwarf far heavier than anything else of its size here.
		/// </summary>
		static PlanetModel MakeWhiteDwarf(GameSettings settingsToUse, StarSystemModel system)
		{
			double massToUse = 60;
			double radiusToMake = system.SystemWidth / 100.0 * Math.Pow(Randomizer.LinearRangeDouble(0.0, 1.0), 2.0) + system.SystemWidth / 100.0;
			PlanetModel.PlanetTypes planetType = PlanetModel.PlanetTypes.WhiteDwarf;

			PlanetModel returnModel = system.CreatePlanet(radiusToMake, planetType);
			returnModel.MassRadiusRelationship = settingsToUse.MassRadiusRelationship;
			returnModel.Mass = massToUse * Math.Pow(radiusToMake, settingsToUse.MassRadiusRelationship);
			returnModel.InertialMassFactor = 0.10 * settingsToUse.PlanetMovementFactor / 3.0;
			returnModel.PlanetType = planetType;
			returnModel.Radius *= settingsToUse.PlanetSize;
			returnModel.Is3D = settingsToUse.Is3d;
			return returnModel;
		}
	}
}
