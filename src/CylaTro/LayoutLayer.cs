/*
 * Builds one layer of a star system's layout. AddLayerToSystem draws objects from the layer's
 * entity templates and places each one by repeated random tries inside the layer's geometry. The
 * objects can be tied to a member of another layer named by RefLayer, and they are collected in
 * members. SetMovementForSystem must run after that, because it gives velocities only to objects
 * already in members. Reference-axis values come from SetupRef and are shared by both phases.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public class LayoutLayer
    {
        public string LayerName = "default";
        public enum AppearanceTypes
        {
            AtStart,
            OverTurnRange,
        }
        public AppearanceTypes AppearanceType;

        public RandomDouble AppearanceOverNTurns = new RandomDouble(10);

        /// <summary>
        /// Templates added through AddEntity; each object the layer creates is cloned from one
        /// picked at random.
        /// </summary>
        private List<LayoutEntity> entityList = new List<LayoutEntity>();

        /// <summary>
        /// Label ids copied onto every object this layer creates.
        /// </summary>
        public List<int> Labels = new List<int>();

        private Layout parent;
        /// <summary>
        /// Name of another layer in the same Layout whose members act as reference bodies; null
        /// turns off all reference-layer handling.
        /// </summary>
        public string RefLayer;
        public bool RecalcRefLayerEachTime;
        /// <summary>
        /// When set, PlayerNumberForShips is used as an index into the reference layer's members
        /// instead of a random pick.
        /// </summary>
        public bool UsePlayerNumberForRefMemberSelection;

        public RandomInt Number = new RandomInt(2);

        public RandomDouble MinDistance = new RandomDouble(1);
        public bool MustPlace;

        public LayoutGeom geom;

        public bool DoForAllPlayers;

        /// <summary>
        /// Copied into CanMove on each created object.
        /// </summary>
        public bool IsMoving = true;

        public ShipModel.ShipTypes ShipType;

        public RandomDouble refX = new RandomDouble(0);
        public RandomDouble refY = new RandomDouble(0);
        public RandomDouble refZ = new RandomDouble(1);
        public RandomDouble MinShipShipDistance = new RandomDouble(30);
        /// <summary>
        /// These switches control how PlaceObject and GetNumberToAdd relax their limits when space
        /// or body count runs short.
        /// </summary>
        public bool CanShrink = true;
        public bool CanGrowGeomRadius = true;
        public bool AdjustNumberBySettingsFactor = true;
        public bool IgnoreMaxNumberOfBodiesLimit = true;

        public RandomDouble RefLayerNonRefGravityFactor = new RandomDouble(1);
        public RandomDouble VelocityFactor = new RandomDouble(1);
        public RandomDouble RandomVelocityFactor = new RandomDouble(0);


        public RandomInt PlayerNumberForShips = new RandomInt(-1);

        public enum MovementTypes
        {
            OrbitCenterOfMass,
            OrbitLocalAccel,
            OrbitRef,
            AtRandom,
        }

        public MovementTypes MovementType;

        /// <summary>
        /// Limits PlaceObject to one try and reports success whatever the collision tests returned.
        /// </summary>
        public bool ForceFirstLocation;
        public bool UseSystemRef;
        public bool RecalcRefAxisEachTime;

        /// <summary>
        /// Reference axis that SetupRef resolves, later used as one side of the cross product that
        /// sets orbit directions.
        /// </summary>
        private double refXValue;
        private double refYValue;
        private double refZValue;


        public bool TestForCollisionWithRegion;

        public LayoutLayer(string name, Layout parentLayout)
        {
            LayerName = name;
            parent = parentLayout;
        }

        public void AddEntity(LayoutEntity entity)
        {
            entityList.Add(entity);
        }

        private LayoutEntity GetRandomEntity()
        {
            if (entityList == null || entityList.Count == 0) return null;
            return entityList[Randomizer.LinearRangeOfInt(0, entityList.Count - 1)];
        }

        /// <summary>
        /// Objects created by the last AddLayerToSystem call; other layers read them through
        /// GetRandomMember and GetNumberedMember.
        /// </summary>
        private List<CelestialObject> members = new List<CelestialObject>();

        /// <summary>
        /// Takes the axis from the system when UseSystemRef is set, otherwise from the layer's own
        /// refX/refY/refZ, which default to 0, 0, 1.
        /// </summary>
        public void SetupRef(StarSystemModel system)
        {
            if (UseSystemRef)
            {
                refXValue = system.RefX;
                refYValue = system.RefY;
                refZValue = system.RefZ;
            }
            else
            {
                refXValue = refX.Value;
                refYValue = refY.Value;
                refZValue = refZ.Value;
            }
        }

        public CelestialObject GetRandomMember()
        {
            if (members == null || members.Count == 0) return null;
            return members[Randomizer.LinearRangeOfInt(0, members.Count - 1)];
        }

        /// <summary>
        /// Indexes members directly, so a number outside 0..Count-1 on a non-empty list throws
        /// instead of returning null.
        /// </summary>
        public CelestialObject GetNumberedMember(int number)
        {
            if (members == null || members.Count == 0) return null;
            return members[number];
        }

        /// <summary>
        /// Scans every layer of the parent layout, so when several layers share the RefLayer name
        /// the last match sets the reference object. Offsets stay at the caller's zeros when no
        /// member is found.
        /// </summary>
        private void GetInitialOffsetAndRefObject(ref double offsetX, ref double offsetY, ref double offsetZ, ref CelestialObject refLayerRefObject)
        {
            if (RefLayer != null)
            {
                foreach (LayoutLayer layer in parent.Layers)
                {
                    if (layer.LayerName == RefLayer)
                    {
                        if (UsePlayerNumberForRefMemberSelection)
                        {
                            refLayerRefObject = layer.GetNumberedMember(PlayerNumberForShips.Value);
                        }
                        else
                        {
                            refLayerRefObject = layer.GetRandomMember();
                        }
                        // The reference object is taken as the member's position less 100 on X and
                        // Y; Z is used unchanged. A layer with no members yet gives no offset.
                        if (refLayerRefObject != null)
                        {
                            offsetX = refLayerRefObject.X - 100;
                            offsetY = refLayerRefObject.Y - 100;
                            offsetZ = refLayerRefObject.Z;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a fresh reference member for one object, stopping at the first layer with the
        /// matching name. It moves the geometry centre onto that member and stores the member, even
        /// when it is null, as the object's ReferenceBody.
        /// </summary>
        private void CalculateRefLayerObject(CelestialObject objectToAdd, ref double offsetX, ref double offsetY, ref double offsetZ)
        {
            foreach (LayoutLayer layer in parent.Layers)
            {
                if (layer.LayerName == RefLayer)
                {
                    CelestialObject refLayerRefObject;
                    if (UsePlayerNumberForRefMemberSelection)
                    {
                        refLayerRefObject = layer.GetNumberedMember(PlayerNumberForShips.Value);
                    }
                    else
                    {
                        refLayerRefObject = layer.GetRandomMember();
                    }
                    if (refLayerRefObject != null)
                    {
                        offsetX = refLayerRefObject.X - 100;
                        offsetY = refLayerRefObject.Y - 100;
                        offsetZ = refLayerRefObject.Z;
                        geom.ResetCenter(offsetX, offsetY, offsetZ);
                    }
                    objectToAdd.ReferenceBody = refLayerRefObject;
                    break;
                }
            }
        }

        /// <summary>
        /// Samples the layer settings, sets up the geometry around the reference offset, then
        /// creates, tags, links and places NToAdd objects. Each object goes straight into the
        /// system or is queued for later appearance, and finally wormholes in the layer are paired.
        /// </summary>
        public void AddLayerToSystem(StarSystemModel system, GameSettings settings, GameModel game)
        {
            // MinDistance and MinShipShipDistance are sampled once here and shared by every
            // PlaceObject call in this pass.
            this.minDistance = MinDistance.Value;
            this.minShipShipDistance = MinShipShipDistance.Value;
            SetupRef(system);

            double offsetX = 0;
            double offsetY = 0;
            double offsetZ = 0;
            CelestialObject refLayerRefObject = null;
            GetInitialOffsetAndRefObject(ref offsetX, ref offsetY, ref offsetZ, ref refLayerRefObject);
            // The geometry needs the axis and the offset before any object is placed; with no
            // reference layer the offset is 0, 0, 0.
            geom.ResetValues(refXValue, refYValue, refZValue, offsetX, offsetY, offsetZ);

            int NToAdd = GetNumberToAdd(system, settings);
            // Holds one appearance time per object, indexed by i below, but those times are only
            // used in OverTurnRange mode.
            List<double> unevenDistributionOfTurnTimes = Randomizer.GetUnevenDistributionOfTurnTimes(NToAdd, AppearanceOverNTurns.Value);
            for (int i = 0; i < NToAdd; i++)
            {
                CelestialObject thingToAdd = GetRandomEntity().GetNewEntity(settings, system, game);
                if (AppearanceType == AppearanceTypes.OverTurnRange)
                {
                    thingToAdd.AppearanceTime = unevenDistributionOfTurnTimes[i];
                }
                foreach (int label in Labels) thingToAdd.AddLabel(label);
                // With RecalcRefLayerEachTime each object may get a different reference member and
                // a recentred geometry; otherwise all share the member picked at the start.
                if (RefLayer != null)
                {
                    if (RecalcRefLayerEachTime)
                    {
                        CalculateRefLayerObject(thingToAdd, ref offsetX, ref offsetY, ref offsetZ);
                    }
                    else
                    {
                        thingToAdd.ReferenceBody = refLayerRefObject;
                    }
                    thingToAdd.RefBodyGravityFactorForNonRefBodies = RefLayerNonRefGravityFactor.Value;
                }
                thingToAdd.CanMove = IsMoving;
                PlaceObject(thingToAdd, geom, system, settings);
                // A positive AppearanceTime sends the object to the delayed list instead of the
                // live collections; every object still ends up in members.
                if (thingToAdd.AppearanceTime > 0)
                {
                    system.AddToAppearanceList(thingToAdd);
                }
                else if (thingToAdd is PlanetModel) system.AddPlanet(thingToAdd as PlanetModel);
                else if (thingToAdd is ShipModel) system.AddShip((ShipModel)thingToAdd);
                else if (thingToAdd is CollectableModel) system.AddCollectable(thingToAdd as CollectableModel);
                else if (thingToAdd is BulletModel) system.AddBullet(thingToAdd as BulletModel);
                else if (thingToAdd is FieldModel) system.AddField(thingToAdd as FieldModel);
                else if (thingToAdd is DummyCelestialObject) system.Regions.Add(thingToAdd);
                members.Add(thingToAdd);
            }

            // Each wormhole gets a random different wormhole from this layer as its target, so
            // links need not be mutual: with wormholes A, B and C, A may point to B while B points
            // to C. A lone wormhole targets itself.
            foreach (CelestialObject obj in members)
            {
                if (obj is PlanetModel && (obj as PlanetModel).PlanetType == PlanetModel.PlanetTypes.Wormhole)
                {
                    List<PlanetModel> availableExits = new List<PlanetModel>();
                    foreach (CelestialObject possibleExit in members)
                    {
                        if (possibleExit is PlanetModel && (possibleExit as PlanetModel).PlanetType == PlanetModel.PlanetTypes.Wormhole && possibleExit != obj)
                        {
                            availableExits.Add(possibleExit as PlanetModel);
                        }
                    }
                    if (availableExits.Count == 0)
                    {
                        obj.TeleportTarget = obj;
                    }
                    else
                    {
                        obj.TeleportTarget = availableExits[Randomizer.LinearRangeOfInt(0, availableExits.Count - 1)];
                    }
                }
            }
        }

        /// <summary>
        /// Defaults that AddLayerToSystem overwrites with the sampled values before any placement.
        /// </summary>
        private double minDistance = 0.1;
        private double minShipShipDistance = 50;
        private double minShipPlanetDistance = 2;
        private int NAttemptsToPlace = 200;

        /// <summary>
        /// Tries random positions until the object clears collectables, planets and ships, and
        /// regions too when enabled. The rules grow looser as attempts pass. The return value
        /// reports whether a clear spot was found.
        /// </summary>
        private bool PlaceObject(CelestialObject thing, LayoutGeom geom, StarSystemModel system, GameSettings settings)
        {
            bool hasBeenPlaced = false;
            double distanceToUse = (thing is ShipModel) ? minShipShipDistance : minDistance;
            double shipShipDistanceToUse = (thing is ShipModel) ? minShipPlanetDistance : minDistance;
            DummyCelestialObject dummy = thing.GetDummyClone();

            int nAttempts = NAttemptsToPlace;
            if (ForceFirstLocation) nAttempts = 1;

            for (int i = 0; i < nAttempts; i++)
            {
                // From attempt 51 onward the clearance shrinks by 5% per try; by attempt 100 it is
                // about 0.95^50 ≈ 0.077 of the starting value.
                if (i > 50)
                {
                    distanceToUse *= 0.95;
                    shipShipDistanceToUse *= 0.95;
                }
                // From attempt 101 the object itself shrinks when allowed. Mass follows radius
                // through the mass-radius exponent, so after k steps the mass is 0.95^(k·exponent)
                // of its start. The geometry radius grows on each such try.
                if (i > 100)
                {
                    if (CanShrink)
                    {
                        thing.Radius *= 0.95;
                        thing.Mass *= Math.Pow(0.95, thing.MassRadiusRelationship);
                    }
                    if (CanGrowGeomRadius)
                    {
                        this.geom.GrowRadius();
                    }
                }
                // From attempt 151 the largest planet already in the system is shrunk by 5% per
                // try to make room.
                if (i > 150 && system.Planets.Count > 0)
                {
                    PlanetModel bigone = system.Planets[0];
                    foreach (PlanetModel p in system.Planets)
                    {
                        if (p.Radius > bigone.Radius) bigone = p;
                    }
                    bigone.Radius *= 0.95;
                    bigone.Mass *= Math.Pow(0.95, bigone.MassRadiusRelationship);
                }
                this.geom.MoveObjectToRandomPlaceInGeom(thing, system, settings, this);
                // Region collisions only reject a position when TestForCollisionWithRegion is set.
                if (TestForCollisionWithRegion && system.TestForCollisionWithRegions(thing, minDistance)) continue;
                if (!system.TestForCollisionWithCollectables(thing, minDistance) &&
                        !system.TestForCollisionWithPlanets(thing, minDistance))
                {
                    double largestRangeOfShootingObject = 0;
                    if (!system.TestForCollisionWithShips(thing, distanceToUse, largestRangeOfShootingObject, false))
                    {
                        hasBeenPlaced = true;
                        break;
                    }
                }
            }
            // A forced placement keeps whatever position the single try produced.
            if (ForceFirstLocation) hasBeenPlaced = true;
            return hasBeenPlaced;
        }

        /// <summary>
        /// Example: Number 10 with factor 0.5 gives 5. With 18 planets placed and a cap of 20, this
        /// is cut to 2, and a cap of 18 or less gives 0.
        /// </summary>
        private int GetNumberToAdd(StarSystemModel system, GameSettings settings)
        {
            // Bypasses both the settings factor and the cap, so the raw sampled Number is used.
            if (IgnoreMaxNumberOfBodiesLimit) return Number.Value;
            int NPlacedPlanets = system.Planets.Count;
            int NToAdd = Number.Value;
            if (AdjustNumberBySettingsFactor) NToAdd = (int)(NToAdd * settings.NumberOfPlanetsAdjustmentFactor);
            if (NPlacedPlanets + NToAdd > settings.MaxNumberOfCelestialBodies)
            {
                NToAdd = settings.MaxNumberOfCelestialBodies > NPlacedPlanets ? settings.MaxNumberOfCelestialBodies - NPlacedPlanets : 0;
            }
            return NToAdd;
        }

        /// <summary>
        /// Must run after AddLayerToSystem, since only members get velocity. The branch chosen by
        /// MovementType decides whether velocity is a random kick or a tangential orbit speed plus
        /// optional random spread.
        /// </summary>
        public void SetMovementForSystem(StarSystemModel system, GameSettings settings)
        {
            // Each axis gets a uniform kick within ±velfactor·sqrt(a·d), scaled by
            // InertialMassFactor; with a = 4 and d = 25 the range is ±10·velfactor.
            if (MovementType == MovementTypes.AtRandom)
            {
                CelestialObject centerOfMass = system.CalculateCenterOfMass();
                double velfactor = VelocityFactor.Value;
                foreach (CelestialObject thing in members)
                {
                    CelestialObject accelDueToOtherPlanets = system.GetAccellerationDueToOtherPlanets(thing);
                    double accel = Math.Sqrt(accelDueToOtherPlanets.GetAccelleration() * thing.GetDistanceTo(centerOfMass));
                    thing.AddVelocity(
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-velfactor * accel, velfactor * accel),
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-velfactor * accel, velfactor * accel),
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-velfactor * accel, velfactor * accel));
                }
            }
            else if (MovementType == MovementTypes.OrbitCenterOfMass || MovementType == MovementTypes.OrbitLocalAccel || MovementType == MovementTypes.OrbitRef)
            {
                CelestialObject centerOfMass = system.CalculateCenterOfMass();
                double velfactor = VelocityFactor.Value;
                double randomvelfactor = RandomVelocityFactor.Value;
                foreach (CelestialObject thing in members)
                {
                    // Members with InertialMassFactor 0 get no orbital velocity at all.
                    if (thing.InertialMassFactor == 0)
                    {
                        continue;
                    }
                    double orbitalVelocityScalar = 0;
                    // Re-resolves the axis before each member, so with a random axis each orbit
                    // can lie in a different plane.
                    if (RecalcRefAxisEachTime) SetupRef(system);
                    double normalX = 0;
                    double normalY = 0;
                    double normalZ = 0;
                    CelestialObject accelDueToCenterOfMass = system.GetAccellerationDueTo(thing, centerOfMass);
                    CelestialObject accelDueToOtherPlanets = system.GetAccellerationDueToOtherPlanets(thing);
                    if (MovementType == MovementTypes.OrbitCenterOfMass)
                    {
                        orbitalVelocityScalar = velfactor * Math.Sqrt(accelDueToCenterOfMass.GetAccelleration() * thing.GetDistanceTo(centerOfMass));
                        orbitalVelocityScalar = velfactor * Math.Sqrt(accelDueToOtherPlanets.GetAccelleration() * thing.GetDistanceTo(centerOfMass));
                        normalX = accelDueToCenterOfMass.AccX;
                        normalY = accelDueToCenterOfMass.AccY;
                        normalZ = accelDueToCenterOfMass.AccZ;
                    }
                    else if (MovementType == MovementTypes.OrbitLocalAccel)
                    {
                        orbitalVelocityScalar = velfactor * Math.Sqrt(accelDueToOtherPlanets.GetAccelleration() * thing.GetDistanceTo(centerOfMass));
                        normalX = accelDueToOtherPlanets.AccX;
                        normalY = accelDueToOtherPlanets.AccY;
                        normalZ = accelDueToOtherPlanets.AccZ;
                    }
                    // With no reference body there is nothing to orbit, so no orbital velocity.
                    else if (MovementType == MovementTypes.OrbitRef && thing.ReferenceBody != null)
                    {
                        CelestialObject accelDueToRefBody = system.GetAccellerationDueTo(thing, thing.ReferenceBody);
                        orbitalVelocityScalar = velfactor * Math.Sqrt(accelDueToRefBody.GetAccelleration() * thing.GetDistanceTo(thing.ReferenceBody));
                        normalX = accelDueToOtherPlanets.AccX;
                        normalY = accelDueToOtherPlanets.AccY;
                        normalZ = accelDueToOtherPlanets.AccZ;
                    }
                    double orbitalVelX;
                    double orbitalVelY;
                    double orbitalVelZ;
                    // Crossing the reference axis with the acceleration vector gives a direction
                    // at right angles to both. After normalising, it is scaled to the orbit speed
                    // sqrt(a·r)·velfactor, the circular speed for which v²/r equals a.
                    PhysicsHelper.CrossProduct(refXValue, refYValue, refZValue, normalX, normalY, normalZ, out orbitalVelX, out orbitalVelY, out orbitalVelZ);
                    PhysicsHelper.Normalise(ref orbitalVelX, ref orbitalVelY, ref orbitalVelZ);
                    orbitalVelX *= orbitalVelocityScalar;
                    orbitalVelY *= orbitalVelocityScalar;
                    orbitalVelZ *= orbitalVelocityScalar;
                    thing.AddVelocity(orbitalVelX, orbitalVelY, orbitalVelZ);
                    // The random spread is a fraction RandomVelocityFactor of the orbit speed and
                    // is scaled by InertialMassFactor, while the orbital part above is not.
                    thing.AddVelocity(
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-randomvelfactor * orbitalVelocityScalar, randomvelfactor * orbitalVelocityScalar),
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-randomvelfactor * orbitalVelocityScalar, randomvelfactor * orbitalVelocityScalar),
                        thing.InertialMassFactor * Randomizer.LinearRangeDouble(-randomvelfactor * orbitalVelocityScalar, randomvelfactor * orbitalVelocityScalar));
                    // The reference body is passed to AddVelocity last, after the orbital and
                    // random parts.
                    if (MovementType == MovementTypes.OrbitRef && thing.ReferenceBody != null)
                    {
                        thing.AddVelocity(thing.ReferenceBody);
                    }
                }
            }
        }


    }
}
