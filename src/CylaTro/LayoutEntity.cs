/*
 * Describes a template for one kind of game object and turns it into a live CelestialObject.
 * Templates live in a static name table filled by LoadLayoutEntities, which must run before
 * GetEntity; unknown names fall back to the entry named "default". GetNewEntityForRadius asks the
 * star system to create the object for the template's EntityType, applies settings for that type,
 * then sets common mass, size, damage and health values. It then builds child objects and, for
 * large enough objects, smaller fragments, both through recursive template lookups, and stores
 * them in the object's UnbornBabies list.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public class LayoutEntity
    {
        public enum EntityTypes
        {
            Planet,
            Ship,
            Collectable,
            Bullet,
            Field,
            Region,
            None,
        }

        /// <summary>
        /// Name-to-template table; it is null until LoadLayoutEntities runs, so calling GetEntity
        /// before that throws.
        /// </summary>
        static Dictionary<string, LayoutEntity> allEntities;

        public EntityTypes EntityType = EntityTypes.None;
        public RandomDouble Density = new RandomDouble(1);
        public RandomDouble Radius = new RandomDouble(1);
        public PlanetModel.PlanetTypes PlanetTypeToMake = PlanetModel.PlanetTypes.Moon;
        public ShipModel.ShipTypes ShipTypeToMake;

        public CollectableModel.CollectableTypes CollectableTypeToMake;
        public BulletModel.BulletTypes BulletTypeToMake;
        public FieldModel.FieldTypes FieldTypeToMake;


        public CelestialObject.OrientationSchemes Orientation;
        public string WeaponSet;

        public RandomDouble Health = new RandomDouble(100);
        public RandomDouble MaxHealth = new RandomDouble(100);

        public RandomDouble DamageFactor = new RandomDouble(1);
        public RandomDouble MovementFactor = new RandomDouble(1);
        public RandomDouble ImpactDamageModifier = new RandomDouble(1);

        public TurnData.Actions StartShipWithAction = TurnData.Actions.Cannon;
        /// <summary>
        /// An object whose scaled radius exceeds this value, and whose template lists Fragments,
        /// gets fragment objects built along with it.
        /// </summary>
        public RandomDouble MinRadiusForFragments = new RandomDouble(4.5);
        public GameSettings.WeaponSets CollectablePayload = GameSettings.WeaponSets.None;
        public string CollectableSpecialPayload;
        public CelestialObject.BoundaryResponses BoundaryResponse;
        public CelestialObject.BulletCollisionResponseType BulletCollisionResponse;

        /// <summary>
        /// Objects whose scaled radius is below HealthRadius have their health scaled by radius
        /// over HealthRadius, but never below MinRadiusHealthFactor. The default factor of 1
        /// cancels any reduction.
        /// </summary>
        public RandomDouble HealthRadius = new RandomDouble(10);
        public RandomDouble MinRadiusHealthFactor = new RandomDouble(1);
        /// <summary>
        /// Fragments lists template names picked at random, one per fragment. Children holds
        /// alternative lists of child template names, and one list is chosen for each created
        /// object.
        /// </summary>
        public List<string> Fragments = new List<string>();
        public List<List<string>> Children = new List<List<string>>();

        /// <summary>
        /// Read only when building a Ship.
        /// </summary>
        public RandomInt PlayerNumber = new RandomInt(0);

        public List<FieldModel.ExplosionEnvelopePoint> ExplosionEnvelope = new List<FieldModel.ExplosionEnvelopePoint>();
        public RandomDouble FieldNotionalDamage = new RandomDouble(0);
        public RandomDouble FieldNotionalImpulse = new RandomDouble(0);
        public RandomDouble Lifetime = new RandomDouble(50);

        /// <summary>
        /// These health-reduction values and flags are set on the created object only for Field
        /// entities.
        /// </summary>
        public RandomDouble HealthReductionFraction_Ships = new RandomDouble(0.99);
        public RandomDouble HealthReductionFraction_SolidPlanetsAndGasGiants = new RandomDouble(1.1);
        public RandomDouble HealthReductionFraction_OtherPlanets = new RandomDouble(0);

        public bool ReduceHealth_Ships;
        public bool ReduceHealth_SolidPlanetsAndGasGiants;
        public bool ReduceHealth_OtherPlanets;

        public double FragmentSpeedFactor = 10.0;   // 10 times the radius of the parent per second

        public LayoutEntity()
        {
        }

        public static void LoadLayoutEntities()
        {
            allEntities = LayoutEntityGenerator.LoadLayoutEntities();
        }

        public static LayoutEntity GetEntity(string entityName)
        {
            if (!allEntities.ContainsKey(entityName))
            {
                return allEntities["default"];
            }
            return allEntities[entityName];
        }

        /// <summary>
        /// Called only after checking that Children is not empty; picks one list through
        /// Randomizer.LinearRangeOfInt.
        /// </summary>
        private List<string> GetRandomChildList()
        {
            return this.Children[Randomizer.LinearRangeOfInt(0, this.Children.Count - 1)];
        }

        /// <summary>
        /// Called only when Fragments is not empty.
        /// </summary>
        private string GetRandomFragment()
        {
            return this.Fragments[Randomizer.LinearRangeOfInt(0, this.Fragments.Count - 1)];
        }

        /// <summary>
        /// Uses the template's own Radius value. Children are built this way, while fragments go
        /// through GetNewEntityForRadius with a fitted radius.
        /// </summary>
        public CelestialObject GetNewEntity(GameSettings settingsToUse, StarSystemModel system, GameModel game)
        {
            return GetNewEntityForRadius(settingsToUse, system, this.Radius.Value, game);
        }

        public CelestialObject GetNewEntityForRadius(GameSettings settingsToUse, StarSystemModel system, double theRadius,
                                                     GameModel game)
        {

            double radius = theRadius;
            // Density is read once here and used only for the mass below.
            double density = this.Density.Value;

            // The entity to return, which hasn't been created yet
            CelestialObject celestialObject = null;

            // Per-type multipliers stay at 1 unless a branch sets them: planets set damage and
            // size, ships set size and health, and the other types keep all three at 1.
            double damageFactor = 1;
            double sizeFactor = 1;
            double healthFactor = 1;

            if (this.EntityType == EntityTypes.Planet)
            {
                // The radius here is calculated so that the resulting graphic shapes are the correct radius
                celestialObject = system.CreatePlanet(radius, this.PlanetTypeToMake);
                ((PlanetModel)celestialObject).PlanetType = this.PlanetTypeToMake;
                damageFactor = settingsToUse.GetPlanetDamageFactor();
                sizeFactor = settingsToUse.PlanetSize;
                celestialObject.BoundaryResponse = CelestialObject.BoundaryResponses.None;

                celestialObject.InertialMassFactor = this.MovementFactor.Value * settingsToUse.PlanetMovementFactor;
            }
            else if (this.EntityType == EntityTypes.Ship)
            {
                // Player numbers count from 1, so player 1 is the first player. One out of range,
                // such as the default 0, falls back to the first player.
                int playerIndex = this.PlayerNumber.Value - 1;
                if (playerIndex < 0 || playerIndex >= game.Players.Count)
                {
                    playerIndex = 0;
                }

                // In 3D, the requested ship radius is multiplied by stationSize3dFactor here. The
                // resulting Radius is multiplied again by StationSizeFactor in the common steps
                // below.
                double resultingRadius = radius * (settingsToUse.Is3d ? settingsToUse.stationSize3dFactor : 1);

                celestialObject = system.CreateShip(resultingRadius, game.Players[playerIndex], this.ShipTypeToMake);

                ShipModel ship = (ShipModel)celestialObject;
                ship.ShipType = this.ShipTypeToMake;

                sizeFactor = settingsToUse.StationSizeFactor;
                celestialObject.BoundaryResponse = CelestialObject.BoundaryResponses.BounceInner;
                ship.OwningPlayer = game.Players[playerIndex];
                // Besides setting the back-reference, the ship is passed to the owner's AddShip.
                ship.OwningPlayer.AddShip(ship);
                ship.ExplosivesSizeFactor = settingsToUse.GetExplosionSizeFactor();
                ship.DoesDriftByGravity = settingsToUse.DoShipsMoveByGravity;
                ship.CanMove = settingsToUse.DoShipsMove;
                ship.MaxSpeed = settingsToUse.ShipMaxSpeedFactor;
                ship.MoveSpeed = settingsToUse.ShipMovementFactor;
                ship.HealPerUnitTime = settingsToUse.HealingFactor;
                ship.Is3D = system.Is3D;

                ship.CurrentFiringSolution.Is2D = system.Is2D;
                ship.CurrentFiringSolution.ChosenAction = this.StartShipWithAction;
                ship.ReceiveWeapons(this.WeaponSet);

                // Ships of computer players start with 70% of the template's health and max
                // health, so 100 becomes 70; human players get the full value.
                if (ship.OwningPlayer.IsHuman)
                {
                    healthFactor = 1;
                }
                else
                {
                    healthFactor = 0.7;
                }
                celestialObject.InertialMassFactor = this.MovementFactor.Value * settingsToUse.ShipMovementFactor;
            }
            else if (this.EntityType == EntityTypes.Collectable)
            {
                double resultingRadius = radius * (settingsToUse.Is3d ? settingsToUse.stationSize3dFactor : 1);

                celestialObject = system.CreateCollectable(resultingRadius, this.CollectableTypeToMake);
                ((CollectableModel)celestialObject).CollectableType = CollectableTypeToMake;
                // A named special payload takes precedence over the CollectablePayload enum value.
                if (CollectableSpecialPayload != null)
                {
                    ((CollectableModel)celestialObject).Payload =
                        WeaponCollection.GetSpecialPayloadForCollectable(CollectableSpecialPayload);
                }
                else
                {
                    ((CollectableModel)celestialObject).Payload =
                        WeaponCollection.GetPayloadForCollectable(CollectablePayload);
                }
                celestialObject.BoundaryResponse = this.BoundaryResponse;

                celestialObject.InertialMassFactor = this.MovementFactor.Value *
                                                     settingsToUse.CollectableMovementFactor;
            }
            else if (this.EntityType == EntityTypes.Bullet)
            {
                // Bullets are created without passing a radius; the common steps below still set
                // their mass from the template radius.
                celestialObject = system.CreateBullet(this.BulletTypeToMake);
                ((BulletModel)celestialObject).BulletType = BulletTypeToMake;
                celestialObject.BoundaryResponse = CelestialObject.BoundaryResponses.None;

                // Note: this damage factor must be set by the shooter
                celestialObject.InertialMassFactor = this.MovementFactor.Value;
            }
            else if (this.EntityType == EntityTypes.Field)
            {
                // Each field value is read once from this template and set on the FieldModel.
                celestialObject = system.CreateField(radius, this.FieldTypeToMake);
                ((FieldModel)celestialObject).FieldType = FieldTypeToMake;
                ((FieldModel)celestialObject).ExplosionEnvelope = this.ExplosionEnvelope;
                ((FieldModel)celestialObject).Lifetime = this.Lifetime.Value;
                ((FieldModel)celestialObject).NotionalDamage = this.FieldNotionalDamage.Value;
                ((FieldModel)celestialObject).NotionalImpulse = this.FieldNotionalImpulse.Value;
                ((FieldModel)celestialObject).ReduceHealth_Ships = this.ReduceHealth_Ships;
                ((FieldModel)celestialObject).HealthReductionFraction_Ships = this.HealthReductionFraction_Ships.Value;
                ((FieldModel)celestialObject).ReduceHealth_SolidPlanetsAndGasGiants =
                    this.ReduceHealth_SolidPlanetsAndGasGiants;
                ((FieldModel)celestialObject).HealthReductionFraction_SolidPlanetsAndGasGiants =
                    this.HealthReductionFraction_SolidPlanetsAndGasGiants.Value;
                ((FieldModel)celestialObject).ReduceHealth_OtherPlanets = this.ReduceHealth_OtherPlanets;
                ((FieldModel)celestialObject).HealthReductionFraction_OtherPlanets =
                    this.HealthReductionFraction_OtherPlanets.Value;
                celestialObject.BoundaryResponse = CelestialObject.BoundaryResponses.None;

                // Note: this damage factor must be set by the shooter
                celestialObject.InertialMassFactor = this.MovementFactor.Value * settingsToUse.PlanetMovementFactor;
            }
            else if (this.EntityType == EntityTypes.Region)
            {
                // The Myphysics layer will not have a layer for this type, so it will not be
                //  created by that layer at this time.  Layers can include the new items
                //  they create into the returned object list.
                celestialObject = new DummyCelestialObject(radius);

                // Regions return here and skip the common mass, health, child and fragment steps.
                // Their mass is fixed at 1, and Is3D comes from the system rather than from the
                // settings.
                celestialObject.Is3D = system.Is3D;
                celestialObject.Mass = 1;
                return celestialObject;
            }
            else if (this.EntityType == EntityTypes.None)
            {
                // None makes a generic planet
                celestialObject = system.CreatePlanet(radius, PlanetModel.PlanetTypes.WhiteDwarf);
                ((PlanetModel)celestialObject).PlanetType = PlanetModel.PlanetTypes.WhiteDwarf;
            }

            // Common steps for every type except Region. Mass uses the unscaled template radius:
            // with density 1, radius 2 and MassRadiusRelationship 3 the mass is 8, even if the
            // size factor then doubles Radius.
            celestialObject.BulletCollisionResponse = this.BulletCollisionResponse;
            celestialObject.Mass = density * Math.Pow(radius, settingsToUse.MassRadiusRelationship);
            celestialObject.Radius *= sizeFactor;
            celestialObject.DamageFactor = this.DamageFactor.Value * damageFactor;
            celestialObject.ImpactDamageModifier = this.ImpactDamageModifier.Value;
            celestialObject.MaxHealth = MaxHealth.Value * healthFactor;
            celestialObject.Health = Health.Value * healthFactor;

            // Reduce initial health if radius is too small
            double minRadius = this.HealthRadius.Value;
            if (celestialObject.Radius < minRadius)
            {
                // Example: HealthRadius 10 and Radius 4 give a ratio of 0.4. With
                // MinRadiusHealthFactor 0.5 the ratio is raised to 0.5, and Health 100 becomes 50.
                double ratio = celestialObject.Radius / minRadius;
                double factor = this.MinRadiusHealthFactor.Value;
                if (ratio < factor)
                {
                    ratio = factor;
                }
                celestialObject.MaxHealth *= ratio;
                celestialObject.Health *= ratio;
            }

            // Taken from the settings, this overwrites the Is3D value the ship branch took from
            // the system.
            celestialObject.Is3D = settingsToUse.Is3d;

            if (this.Children.Count > 0)
            {
                // Each name in the chosen list is looked up, falling back to the default template,
                // and built at that template's own radius, so children can have children of their
                // own.
                List<string> childList = GetRandomChildList();

                foreach (string childString in childList)
                {
                    CelestialObject baby = GetEntity(childString).GetNewEntity(settingsToUse, system, game);
                    celestialObject.UnbornBabies.Add(baby);
                }
            }

            // Uses the scaled Radius. Fragments are built through GetNewEntityForRadius and can
            // fragment again if their own radius passes their template's threshold.
            if (celestialObject.Radius > this.MinRadiusForFragments.Value && this.Fragments.Count > 0)
            {
                // The count is the radius capped at 9, plus a random integer from
                // LinearRangeOfInt(0, 2), truncated; for example, Radius 6.7 plus 1 gives 7
                // fragments.
                int numberToMake = (int)(Math.Min(celestialObject.Radius / 1, 9) + Randomizer.LinearRangeOfInt(0, 2));

                List<DummyCelestialObject> theFragments = ExplosionHelper.GetChildrenThatFit(celestialObject.Radius,
                                                                                  numberToMake,
                                                                                  celestialObject.Radius/10,
                                                                                  celestialObject.Radius/4,
                                                                                  celestialObject.Radius/2,
                                                                                  system.Is3D);
                foreach (DummyCelestialObject fragTemplate in theFragments)
                {
                    // Each fragment picks its own template name at random from Fragments.
                    string fragment = GetRandomFragment();
                    CelestialObject frag = GetEntity(fragment).GetNewEntityForRadius(settingsToUse, system, fragTemplate.Radius, game);
                    // Places the fragment where the fitting step put its template.
                    frag.TeleportTo(fragTemplate);
                    // Velocity points along the fragment's position, times FragmentSpeedFactor
                    // over the unscaled template radius. A fragment at (3, 4, 0) with radius 5 and
                    // factor 10 moves at (6, 8, 0).
                    frag.SetVelocity((frag.X/radius)*FragmentSpeedFactor, (frag.Y/radius)*FragmentSpeedFactor, (frag.Z/radius)*FragmentSpeedFactor);
                    celestialObject.UnbornBabies.Add(frag);
                }
            }

            return celestialObject;
        }
    }
}
