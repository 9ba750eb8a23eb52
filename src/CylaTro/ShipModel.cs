/*
 * Models a player-owned ship as a celestial body that, each turn, turns its current firing
 * solution into projectiles, a shield, team healing or a hyperspace jump. DoAction is the centre.
 * It records the position before acting and resets the per-turn state, then branches on the chosen
 * action. Shots that leave at once go into the returned array, and shots with a delayed appearance
 * time go into the inherited appearanceList; both are then gathered into RecentBullets. UseAmmo
 * consumes ammunition from the ship's own weapon collection when ReceiveWeapons(string) has
 * created one, and from the owning player's otherwise. CollideWith picks bounce, damage, vanishing
 * or teleport from the planet type, and Die explodes the ship before it vanishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaTro;

namespace CylaTro
{
    /// <summary>
    /// Abstract base for every ship. Subclasses supply the trajectory preview and the shield and
    /// heal effects, while the firing, collision and ammunition rules live here.
    /// </summary>
    public abstract class ShipModel : CelestialObject
    {
        /// <summary>
        /// Shared by all ShipModel instances. Each constructor takes the current value and then
        /// increments it, so ships get ids 1, 2, 3 in construction order unless outside code
        /// assigns the counter.
        /// </summary>
        public static int IdCounter = 1;
        /// <summary>
        /// A complete enumeration of all the shapes the heroes can be.
        /// </summary>
        public enum ShipTypes
        {
            Saucer,
            Turret,
            Cargo,
        }
        /// <summary>
        /// Used for shape and behavior of this hero model. 
        /// </summary>
        private ShipTypes shipType;
        /// <summary>
        /// Used to decide whether to give the turn to another player. 
        /// Is set by the weapon controller, when the user chooses a weapon and fires it. 
        /// </summary>
        private bool hasEnteredTurn;

        /// <summary>
        /// Sets the defaults every ship starts with: full health of 100, a damage factor of 1, mass
        /// 1 and a fresh firing solution. Radius and owner come from the arguments.
        /// </summary>
        public ShipModel(double theRadius, Player theOwningPlayer, ShipTypes type)
        {
            shipType = type;
            this.OwningPlayer = theOwningPlayer;
            this.Radius = theRadius;
            // A factor of 1 is the unshielded value. DoAction puts it back to 1 at the start of
            // every turn, and only the Shield action lowers it.
            this.DamageFactor = 1;
            this.Health = 100;
            // MaxHealth is taken from the starting health, so a new ship starts at its maximum.
            this.MaxHealth = this.Health;
            // DoAction and ToString read the current solution without a null check, so it is
            // created here. PrevFiringSolution stays null until CopyFiringSolutionToPrev runs.
            currentFiringSolution = new TurnData();
            this.BoundaryResponse = CelestialObject.BoundaryResponses.BounceInner;
            // Post-increment: the first ship built gets Id 1 and leaves the counter at 2.
            this.Id = IdCounter++;
            this.Mass = 1;
        }

        /// <summary>
        /// Used for shape and behavior of this hero model. 
        /// </summary>
        public ShipTypes ShipType
        {
            get { return shipType; }
            set { shipType = value; }
        }
        /// <summary>
        /// Of all the branches in DoAction, only Plasma_Grenade reads this factor, where it
        /// multiplies the explosion size argument of 30. A factor of 2 therefore passes 60.
        /// </summary>
        private double explosivesSizeFactor = 1;
        public double ExplosivesSizeFactor
        {
            get { return explosivesSizeFactor; }
            set { explosivesSizeFactor = value; }
        }

        /// <summary>
        /// Read-only from outside. The flag changes only through RegisterEnteredTurn and
        /// ClearEnteredTurn, so a turn controller must clear it before the next turn can be
        /// detected.
        /// </summary>
        public bool HasEnteredTurn
        {
            get { return hasEnteredTurn; }
        }
        public void RegisterEnteredTurn()
        {
            hasEnteredTurn = true;
        }
        public void ClearEnteredTurn()
        {
            hasEnteredTurn = false;
        }
        /// <summary>
        /// Holds the unscaled radius during temporary resizing. It defaults to 0, so StoreRadius
        /// must run before GrowShrinkTemporary or RestoreRadius, or the ship ends up with radius 0.
        /// </summary>
        public double ProperRadius;
        /// <summary>
        /// Call this before any temporary resize so that RestoreRadius can bring back the original.
        /// </summary>
        public void StoreRadius()
        {
            this.ProperRadius = this.Radius;
        }
        /// <summary>
        /// Undoes GrowShrinkTemporary by copying the saved radius back. Without an earlier
        /// StoreRadius, this sets the radius to 0.
        /// </summary>
        public void RestoreRadius()
        {
            this.Radius = this.ProperRadius;
        }
        /// <summary>
        /// Scales from the stored radius, not the current one, so repeated calls don't compound.
        /// With ProperRadius 4, growing with fraction 1.5 gives radius 6, and shrinking with
        /// fraction 0.25 gives (1 - 0.25) * 4 = 3.
        /// </summary>
        public void GrowShrinkTemporary(bool isGrow, float fraction)
        {
            if (isGrow)
                this.Radius = fraction * this.ProperRadius;
            else
                this.Radius = (1 - fraction) * this.ProperRadius;
        }
        /// <summary>
        /// This field, maxSpeed and moveSpeed are only stored and returned by their properties in
        /// this class. Their effect depends on code that reads the properties.
        /// </summary>
        private bool doesDriftByGravity;
        private double maxSpeed;
        private double moveSpeed;
        /// <summary>
        /// Cleared at the start of every DoAction and set only when the chosen action is
        /// Hyperspace. It marks one turn only.
        /// </summary>
        private bool isHyperspacingThisTurn;
        /// <summary>
        /// StartedHyperspace and DoneHyperspace are public fields that nothing in this class reads
        /// or writes.
        /// </summary>
        public bool StartedHyperspace;
        public bool DoneHyperspace;

        public bool DoesDriftByGravity
        {
            get
            {
                return this.doesDriftByGravity;
            }
            set
            {
                this.doesDriftByGravity = value;
            }
        }

        public double MaxSpeed
        {
            get
            {
                return this.maxSpeed;
            }
            set
            {
                this.maxSpeed = value;
            }
        }

        public double MoveSpeed
        {
            get
            {
                return this.moveSpeed;
            }
            set
            {
                this.moveSpeed = value;
            }
        }
        /// <summary>
        /// If this is true, this ship is teleporting away this turn.
        /// </summary>
        public bool IsHyperspacingThisTurn
        {
            get
            {
                return this.isHyperspacingThisTurn;
            }
            set
            {
                this.isHyperspacingThisTurn = value;
            }
        }
        /// <summary>
        /// Starts as an empty string, so DisplayName is not null unless a caller assigns null.
        /// </summary>
        private string displayName = string.Empty;
        /// <summary>
        /// The name used in display.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Null until CopyFiringSolutionToPrev first runs. ToString reports this as a boolean
        /// rather than dereferencing it.
        /// </summary>
        private TurnData prevFiringSolution;
        /// <summary>
        /// The firing solution copied from the previous one used.
        /// </summary>
        public TurnData PrevFiringSolution
        {
            get
            {
                return this.prevFiringSolution;
            }
        }
        /// <summary>
        /// Copy the current firing solution to the previous firing solution.
        /// </summary>
        public void CopyFiringSolutionToPrev()
        {
            // Stores the result of DeepCopy rather than the same reference, so later edits to
            // CurrentFiringSolution are kept apart from the stored previous solution.
            // CurrentFiringSolution must not be null here.
            this.prevFiringSolution = this.CurrentFiringSolution.DeepCopy();
        }
        private TurnData currentFiringSolution;

        /// <summary>
        /// Defaults to 1. This class only stores the value; other code decides what it limits.
        /// </summary>
        private int numberOfFiringSolutions = 1;

        public int NumberOfFiringSolutions
        {
            get
            {
                return numberOfFiringSolutions;
            }
            set
            {
                numberOfFiringSolutions = value;
            }
        }
        /// <summary>
        /// Holds the settings used for the next firing of this ship.
        /// </summary>
        public TurnData CurrentFiringSolution
        {
            get
            {
                return currentFiringSolution;
            }
            // The setter replaces the whole object. DoAction, UseAmmo and ToString dereference the
            // current solution without checks, so it must not be null when they run.
            set
            {
                currentFiringSolution = value;
            }
        }
        /// <summary>
        /// Assigned once in the constructor from IdCounter. ToString prints it next to the ship
        /// type.
        /// </summary>
        public int Id;
        /// <summary>
        /// Only stored and returned here. The abstract preview method and its callers decide when
        /// it matters.
        /// </summary>
        private bool isShowingFiringSolution;
        public bool IsShowingFiringSolution
        {
            get
            {
                return isShowingFiringSolution;
            }
            set
            {
                isShowingFiringSolution = value;
            }
        }
        /// <summary>
        /// Displays a trajectory preview if this has not happened yet during this turn
        /// </summary>
        public abstract void DisplayFiringSolution(GameCanvasBase targetDisplay);

        /// <summary>
        /// DoAction calls TurnShieldOn for the Shield action and TurnHealFxOn for Heal_Team. The
        /// matching Off methods are not called in this class, so the turn logic must call them.
        /// </summary>
        public abstract void TurnShieldOn();
        public abstract void TurnShieldOff();
        public abstract void TurnHealFxOn();
        public abstract void TurnHealFxOff();
        /// <summary>
        /// Defines the side thrusters and list of weapons for this ship
        /// </summary>
        private WeaponCollection weaponsAvailable;
        /// <summary>
        /// If there is a list here, its entries are chosen as ammunition. 
        /// Otherwise, players's ammunition list is used.
        /// </summary>
        public WeaponCollection WeaponsAvailable
        {
            get
            {
                return weaponsAvailable;
            }
        }
        /// <summary>
        /// If the string is used for weapons, this method copies in the available ammo.
        /// </summary>
        /// <param name="weaponSet"></param>
        public void ReceiveWeapons(string weaponSet)
        {
            // A null or empty set name is ignored and leaves the ship using the player's weapons.
            // The first non-empty name creates the ship's own collection, which makes
            // HasShipWeapons true, and later names feed further sets into that same collection.
            if (weaponSet != null && weaponSet != string.Empty)
            {
                if (weaponsAvailable == null)
                {
                    weaponsAvailable = new WeaponCollection();
                }
                this.WeaponsAvailable.ReceiveWeapons(WeaponCollection.GetWeaponSet(weaponSet));
            }
        }
        /// <summary>
        /// If a list is used for weapons, this method copies in the available ammo.
        /// </summary>
        /// <param name="list"></param>
        public void ReceiveWeapons(List<TurnData.Actions> list)
        {
            // This overload does not create the collection. It needs weaponsAvailable to exist
            // already, for example from an earlier ReceiveWeapons(string) call.
            this.WeaponsAvailable.ReceiveWeapons(list);
        }

        /// <summary>
        /// Up until this turn's action, the ship has this position
        /// </summary>
        protected double PrevX;
        /// <summary>
        /// Up until this turn's action, the ship had this position
        /// </summary>
        protected double PrevY;
        /// <summary>
        /// Up until this turn's action, the ship had this position
        /// </summary>
        protected double PrevZ;

        /// <summary>
        /// DoAction sets both flags to true, and nothing in this class clears them.
        /// </summary>
        protected bool HasPrevShot;
        protected bool HasPrevPos;

        /// <summary>
        /// Null until the first DoAction that reaches a firing branch. The early-return actions
        /// (DoNothing, Hyperspace, Teleport, Shield, Heal_Team) leave the list from the last shot
        /// untouched.
        /// </summary>
        public List<BulletModel> RecentBullets;

        /// <summary>
        /// Starts true and is set true again by every DoAction. Subclasses can clear it once their
        /// path display is rebuilt.
        /// </summary>
        protected bool RegenPathDisplay = true;
        /// <summary>
        /// Compares the position saved at the start of DoAction with the current one on all three
        /// axes, using DistanceEqual rather than exact equality. The result is true while the ship
        /// hasn't moved measurably since it last acted.
        /// </summary>
        protected bool IsPrevOnTopOfPosition()
        {
            return
                MiscHelperMethods.DistanceEqual(PrevX, X) &&
                MiscHelperMethods.DistanceEqual(PrevY, Y) &&
                MiscHelperMethods.DistanceEqual(PrevZ, Z);
        }

        /// <summary>
        /// Apply the current chosen action and get all the bullets!
        /// </summary>
        /// <param name="getTestBullets">You just want tracing bullets, later to be removed...</param>
        /// <returns>All the bullets of this courtesy of this ship. An empty list is returned if the weapons were passed only for testing.</returns>
        public BulletModel[] DoAction(bool getTestBullets)
        {
            // Saves the position before any action, so IsPrevOnTopOfPosition can later tell
            // whether the ship has moved since acting. In test mode (getTestBullets true), the
            // multi-shot weapons create only their centre shot, so a trajectory preview shows one
            // representative path.
            this.PrevX = X;
            this.PrevY = Y;
            this.PrevZ = Z;
            this.HasPrevShot = true;
            this.HasPrevPos = true;
            this.RegenPathDisplay = true;
            ResetAge();
            List<BulletModel> bullets = new List<BulletModel>();
            // Per-turn state is reset before the branch. A shield or hyperspace from the previous
            // turn therefore lasts only until this ship acts again.
            this.IsHyperspacingThisTurn = false;

            this.DamageFactor = 1;
            // Non-firing actions return an empty array straight away and skip the RecentBullets
            // update at the end.
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.DoNothing)
            {
                return new BulletModel[0];
            }
            // Hyperspace fires nothing. It only raises the flag that other turn logic reads.
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Hyperspace)
            {
                IsHyperspacingThisTurn = true;
                return new BulletModel[0];
            }
            // Teleport produces nothing and sets no flag in this method.
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Teleport)
            {
                return new BulletModel[0];
            }
            // Sets DamageFactor to 0.1 instead of 1 for this turn and starts the shield effect.
            // The reset at the top of the next DoAction ends it.
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Shield)
            {
                this.DamageFactor = 0.1;
                TurnShieldOn();
                return new BulletModel[0];
            }
            // Adds 2 to HealPerUnitTime on every ship in the owning player's Ships list. The
            // increase is never taken back in this class, so repeated use keeps stacking.
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Heal_Team)
            {
                TurnHealFxOn();
                foreach (ShipModel ship in this.OwningPlayer.Ships)
                {
                    ship.HealPerUnitTime += 2;
                }
                return new BulletModel[0];
            }
            // Special Weapons
            if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Tripple_Cannon)
            {
                // About 8 degrees in radians, roughly 0.1396. Shells at i = -1, 0 and 1 leave at
                // AngleRad - 0.14, AngleRad and AngleRad + 0.14.
                double deltaRadAngle = 8.0 * 3.14159 / 180;
                for (int i = -1; i <= 1; i++)
                {
                    // In test mode only the centre shell (i == 0) is built, so the preview shows
                    // one path instead of three.
                    if (!getTestBullets || i == 0)
                    {
                        // normal cannon projectile
                        BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.CannonShell);
                        bullet.BulletType = BulletModel.BulletTypes.CannonShell;
                        bullet.Parent = this;
                        bullet.Is2D = this.Is2D;
                        bullet.Radius = Math.Max(0.5, Radius * 0.2);
                        bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad;
                        bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad;
                        bullet.OwningPlayer = this.OwningPlayer;
                        // Weaker shots do more damage: power 100 gives 20 + 0 * 0.5 = 20, and
                        // power 40 gives 20 + 60 * 0.5 = 50.
                        bullet.CollisionDamage = 20 + (100 - CurrentFiringSolution.Power) * 0.5;
                        PlaceBodyJustOutsideAtAngle(bullet, this.CurrentFiringSolution.AngleRad, this.CurrentFiringSolution.AimUpAngleRad, 1.1);
                        // PlanarAngleRad stays on the centre angle and the spawn point is the
                        // centre direction. Only the velocity carries the ±8 degree offset, so the
                        // three shells fan out from one point.
                        bullet.SetVelocityRadial(this.CurrentFiringSolution.AngleRad + deltaRadAngle * i, this.CurrentFiringSolution.AimUpAngleRad, Constants.Instance.PowerConversionFactor * this.CurrentFiringSolution.Power);
                        bullet.Fire();

                        // The side shell at i = -1 is added first. Shells 0 and 1 then copy its
                        // ShotId from bullets[0], so all three count as one shot. In test mode the
                        // centre shell keeps its own id.
                        if (i >= 0 && !getTestBullets)
                        {
                            bullet.ShotId = bullets[0].ShotId;
                        }
                        bullets.Add(bullet);
                    }
                }
                // One Blast particle for the whole volley. It is added only when CreateParticle
                // returns a particle, and it takes the first shell's ShotId with zero velocity.
                ParticleModel muzzleFlash = CreateParticle(ParticleModel.ParticleTypes.Blast);
                if (muzzleFlash != null)
                {
                    muzzleFlash.ParticleType = ParticleModel.ParticleTypes.Blast; // Gun Flash
                    muzzleFlash.Radius = this.Radius * 0.7;
                    muzzleFlash.InertialMassFactor = 0;
                    muzzleFlash.LifetimeLeft = 25;
                    muzzleFlash.Is3D = true;
                    muzzleFlash.ShotId = bullets[0].ShotId;
                    muzzleFlash.SetVelocityRadial(0, 0, 0);
                    PlaceBodyJustRelativeAtAngle(muzzleFlash, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                    appearanceList.Add(muzzleFlash);
                }

            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Antique_Revolver)
            {
                // The spread grows with power above 19. Taking SpreadConversionFactor as 1 and
                // power 55, it is 0.5 * 36 / 360 * 2π ≈ 0.314 rad. Power 19 gives no spread, and
                // lower powers give a negative value, which mirrors the fan.
                double deltaRadAngle = 0.5 * Constants.Instance.SpreadConversionFactor * (CurrentFiringSolution.Power - 19) / 360 * 2 * 3.14159;
                // Five rounds, with bulletId from -2 to 2. In test mode only round 0 is built.
                for (int bulletId = -2; bulletId <= 2; bulletId++)
                {
                    if (!getTestBullets || bulletId == 0)
                    {
                        BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Bullet);
                        bullet.BulletType = BulletModel.BulletTypes.Bullet;
                        bullet.Parent = this;
                        bullet.Is2D = this.Is2D;
                        bullet.Radius = Math.Max(0.5, Radius * 0.2);
                        // Each round is offset by half the spread times its index plus a ±0.2
                        // jitter. With a spread of 0.314, round 2 sits about 0.314 * 0.5 * 2 =
                        // 0.314 rad from the aim, and round 0 within about ±0.03 rad of it.
                        bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad + deltaRadAngle * 0.5 * (bulletId + Randomizer.LinearRangeDouble(-0.2, 0.2));
                        bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad;
                        bullet.OwningPlayer = this.OwningPlayer;
                        PlaceBodyJustRelativeAtAngle(bullet, bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 1.1);
                        // Muzzle speed is fixed near 9 (±0.1) and does not depend on power. Power
                        // only widens the spread.
                        bullet.SetVelocityRadial(bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 9 + Randomizer.LinearRangeDouble(-0.1, 0.1));
                        // Fixed damage of 15 per round, regardless of power.
                        bullet.CollisionDamage = 15;
                        // Rounds appear 4 time units apart: 0.1, 4.1, 8.1, 12.1 and 16.1 for
                        // bulletId -2 to 2.
                        bullet.AppearanceTime = (bulletId + 2) * 4 + 0.1;
                        bullet.Fire();
                        bullet.LifetimeLeft = 0.45 * Constants.Instance.TurnLength;
                        // Rounds from -1 on copy the ShotId from appearanceList[0]. If the list
                        // was empty when this method began, that entry is round -2, so all five
                        // share one shot id. A non-bullet entry at index 0 throws with the ship's
                        // debug info.
                        if (bulletId >= -1 && !getTestBullets)
                        {
                            if (!(appearanceList[0] is BulletModel))
                                throw new Exception("Invalid cast in ShipModel:" + appearanceList[0].ToString() + this.DebugInfo());
                            bullet.ShotId = ((BulletModel)appearanceList[0]).ShotId;
                        }
                        // Set lifetime to random value here so that bullets disappear in random order.
                        bullet.LifetimeLeft = Randomizer.LinearRangeDouble(Constants.Instance.TurnLength * 0.8, Constants.Instance.TurnLength * 1.2);

                        // Revolver rounds go only into appearanceList, not into bullets, so the
                        // returned array stays empty. The rounds reach RecentBullets through the
                        // appearance-list loop at the end.
                        appearanceList.Add(bullet);

                        // Each round gets its own flash, timed to that round's appearance and
                        // aimed along its angles. The flashes also go into appearanceList after
                        // each round.
                        AddMuzzleFlash(bullet.AppearanceTime, 1, 10, bullet.PlanarAngleRad, bullet.AngleOfAttackRad);
                    }
                }
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Gravity_Rifle)
            {
                // A single fast, heavy round: speed 12 and damage 110, neither depending on power.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Bullet);
                bullet.BulletType = BulletModel.BulletTypes.Bullet;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.Radius = Math.Max(0.5, Radius * 0.2);
                bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad;
                bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad;
                // It appears at a random time from 1 to 4 units after the action starts.
                bullet.AppearanceTime = 1 + Randomizer.LinearRangeDouble(0, 3);
                bullet.OwningPlayer = this.OwningPlayer;
                PlaceBodyJustRelativeAtAngle(bullet, bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 1.1);
                bullet.SetVelocityRadial(bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 12); // Not affected by power setting.
                bullet.Fire();
                bullet.CollisionDamage = 110;
                // It lasts 1.5 to 2.5 turn lengths, longer than the revolver or minigun rounds.
                bullet.LifetimeLeft = Randomizer.LinearRangeDouble(Constants.Instance.TurnLength * 1.5, Constants.Instance.TurnLength * 2.5);
                // Like the revolver rounds, this goes into appearanceList and not into the
                // returned array.
                appearanceList.Add(bullet);

                AddMuzzleFlash(bullet.AppearanceTime, 1, 10, bullet.PlanarAngleRad, bullet.AngleOfAttackRad);

            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Blunderbus)
            {
                // Same spread formula as the revolver. Here the spread scales random offsets of up
                // to ±0.5 of it in both the planar and the elevation angle, giving a cone rather
                // than a flat fan.
                double deltaRadAngle = 0.5 * Constants.Instance.SpreadConversionFactor * (CurrentFiringSolution.Power - 19) / 360 * 2 * 3.14159;
                // One shared base time, 2 to 6 units, so the 15 pellets (bulletId -7 to 7) appear
                // together, each delayed by at most 0.4 more.
                double appearTime = 2 + Randomizer.LinearRangeDouble(0, 4);
                // Minigun is between -11 and +11 shot; Blunderbus is between -7 and 7
                for (int bulletId = -7; bulletId <= 7; bulletId++)
                {
                    if (!getTestBullets || bulletId == 0)
                    {
                        BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Bullet);
                        bullet.BulletType = BulletModel.BulletTypes.Bullet;
                        bullet.Parent = this;
                        bullet.Is2D = this.Is2D;
                        bullet.Radius = Math.Max(0.5, Radius * 0.2);
                        bullet.OwningPlayer = this.OwningPlayer;
                        double planarRandomizer = Randomizer.LinearRangeDouble(-0.5, 0.5);
                        bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad + deltaRadAngle * planarRandomizer;
                        double attackAngleRandomizer = Randomizer.LinearRangeDouble(-0.5, 0.5);
                        bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad + deltaRadAngle * attackAngleRandomizer;
                        PlaceBodyJustRelativeAtAngle(bullet, bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 1.1);
                        // Slow pellets: speed 5 ± 1.01, so about 4 to 6, independent of power.
                        // Each does damage 10.
                        bullet.SetVelocityRadial(bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 5 + Randomizer.LinearRangeDouble(-1.01, 1.01)); // Not affected by power setting.
                        bullet.Fire();
                        bullet.CollisionDamage = 10;
                        bullet.AppearanceTime = appearTime + Randomizer.LinearRangeDouble(0, 0.4);
                        // Pellets from -6 on take the ShotId of appearanceList[0], but only if
                        // that entry exists and is a bullet. Otherwise they keep their own ids,
                        // and nothing throws.
                        if (bulletId >= -6 && !getTestBullets)
                        {
                            if (appearanceList.Count > 0 && appearanceList[0] is BulletModel)
                                bullet.ShotId = ((BulletModel)appearanceList[0]).ShotId;
                        }
                        // Set lifetime to random value here so that bullets disappear in random order.
                        bullet.LifetimeLeft = Randomizer.LinearRangeDouble(Constants.Instance.TurnLength * 0.5, Constants.Instance.TurnLength * 1.5);
                        appearanceList.Add(bullet);
                    }
                }
                // A single large flash (radius factor 1.7, lifetime 2) at the shared appearance
                // time and the aimed angles, rather than one flash per pellet.
                AddMuzzleFlash(appearTime, 1.7, 2, this.CurrentFiringSolution.AngleRad, this.CurrentFiringSolution.AimUpAngleRad, 0);
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Minigun)
            {
                // Same power-based spread as the revolver and Blunderbus. The minigun scales it
                // down by a further 0.1 per index step.
                double deltaRadAngle = 0.5 * Constants.Instance.SpreadConversionFactor * (CurrentFiringSolution.Power - 19) / 360 * 2 * 3.14159;

                // 23 rounds, with bulletId from -11 to 11. In test mode only round 0 is built.
                for (int bulletId = -11; bulletId <= 11; bulletId++)
                {
                    if (!getTestBullets || bulletId == 0)
                    {
                        BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Bullet);
                        bullet.BulletType = BulletModel.BulletTypes.Bullet;
                        bullet.Radius = Math.Max(0.6, Radius * 0.3);
                        bullet.Parent = this;
                        bullet.Is2D = this.Is2D;
                        bullet.OwningPlayer = this.OwningPlayer;
                        // The planar offset is spread * (index ± 1.2) * 0.1. With a spread of
                        // 0.314, round 11 lies near 0.345 rad off the aim, with a jitter of
                        // ±0.038.
                        bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad + deltaRadAngle * (bulletId + Randomizer.LinearRangeDouble(-1.2, 1.2)) * 0.1;
                        bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad + deltaRadAngle * Randomizer.LinearRangeDouble(-0.2, 0.2);
                        // Every round spawns at the central aim angle, while its velocity uses its
                        // own offset angle. The stream leaves from one muzzle point and fans out
                        // from there.
                        PlaceBodyJustRelativeAtAngle(bullet, this.CurrentFiringSolution.AngleRad, bullet.AngleOfAttackRad, 1.1);
                        bullet.SetVelocityRadial(bullet.PlanarAngleRad, bullet.AngleOfAttackRad, (14 + Randomizer.LinearRangeDouble(-1.1, 1.1))); // Not affected by power setting.
                        bullet.Fire();
                        bullet.CollisionDamage = 13;
                        // Rounds appear every 0.75 time units: bulletId -11 at 0 and bulletId 11
                        // at 16.5.
                        bullet.AppearanceTime = (bulletId + 11) * 0.75;
                        // The short-circuit order means the first round (-11) never reads
                        // appearanceList[0], and test mode never does either. Later rounds copy
                        // that entry's ShotId only when it is a bullet.
                        if (bulletId >= -10 && !getTestBullets && appearanceList[0] is BulletModel)
                        {
                            bullet.ShotId = ((BulletModel)appearanceList[0]).ShotId;
                        }
                        // Set lifetime to random value here so that bullets disappear in random order.
                        bullet.LifetimeLeft = Randomizer.LinearRangeDouble(Constants.Instance.TurnLength * 0.5, Constants.Instance.TurnLength * 1.5);
                        appearanceList.Add(bullet);

                        // Passes subtype 1 instead of the default 0, giving minigun flashes their
                        // own subtype. Each round gets its own flash.
                        AddMuzzleFlash(bullet.AppearanceTime, 0.6, 2, bullet.PlanarAngleRad, bullet.AngleOfAttackRad, 1);

                    }
                }
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Missile)
            {
                // A rocket that is returned directly in the array. Its start speed comes from
                // power, and so does the forceFactor passed to SetupRocket.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Rocket);
                bullet.BulletType = BulletModel.BulletTypes.Rocket;
                bullet.BulletSubType = "Rocket";
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.Radius = Math.Max(0.6, Radius * 0.3);
                bullet.OwningPlayer = this.OwningPlayer;
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.Mass = 1;
                // Start speed is power * 0.02, so power 50 gives 1.0. Most of the flight speed is
                // left to the rocket setup that follows.
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, CurrentFiringSolution.Power * 0.02);
                bullet.SetupRocket(
                    CurrentFiringSolution.Power / 120, //forceFactor 
                    0.04, // gravModifier 
                    0.45, // driftFraction 
                    100, // specificImpulse, 
                    20);// collisionDamage)
                bullet.Fire();
                // Unlike the appearance-list weapons, rockets go into bullets, so they are
                // returned to the caller as well as copied into RecentBullets.
                bullets.Add(bullet);
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Slow_Missile)
            {
                // Outside test mode, the launch succeeds only half the time. A failed launch
                // returns an empty array while the action still counts as used. In test mode the
                // rocket is always built, so the preview always has a path.
                if (Randomizer.Chance(0.5) || getTestBullets)
                {
                    BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Rocket);
                    bullet.BulletType = BulletModel.BulletTypes.Rocket;
                    bullet.BulletSubType = "Rocket";
                    bullet.Parent = this;
                    bullet.Is2D = this.Is2D;
                    bullet.Radius = Math.Max(0.6, Radius * 0.3);
                    bullet.OwningPlayer = this.OwningPlayer;
                    // A much lower inertial mass factor than the standard Missile's, which doesn't
                    // set one in this method. It is also set up with a smaller drift fraction,
                    // impulse and damage.
                    bullet.InertialMassFactor = 0.05;
                    PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                    bullet.Mass = 1;
                    bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, CurrentFiringSolution.Power * 0.02);
                    bullet.SetupRocket(
                        CurrentFiringSolution.Power / 120, //forceFactor 
                        0.04, // gravModifier 
                        0.1, // driftFraction 
                        50, // specificImpulse, 
                        15);// collisionDamage)
                    bullet.Fire();
                    bullets.Add(bullet);
                }
            }

            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Rocketpod)
            {
                // Six pairs of small rockets (i from 0 to 5), twelve in total. In test mode only
                // the first pair is built.
                for (int i = 0; i <= 5; i++)
                {
                    if (!getTestBullets || i == 0)
                    {
                        BulletModel bullet2 = this.CreateBullet(BulletModel.BulletTypes.Rocket);
                        bullet2.BulletType = BulletModel.BulletTypes.Rocket;
                        bullet2.BulletSubType = "SmallRocket";
                        bullet2.Parent = this;
                        bullet2.Is2D = this.Is2D;
                        bullet2.Radius = Math.Max(0.6, Radius * 0.3);
                        bullet2.OwningPlayer = this.OwningPlayer;
                        // The two rockets of a pair spawn at +72 and -72 degrees (about ±1.257
                        // rad) around the ship. Both then fly along the aim with up to ±0.04 rad
                        // of jitter, so they converge onto one heading.
                        PlaceBodyJustRelativeAtAngle(bullet2, CurrentFiringSolution.AngleRad + 72 * Math.PI / 180, CurrentFiringSolution.AimUpAngleRad, 1.1);
                        bullet2.Mass = 1;
                        bullet2.SetVelocityRadial(CurrentFiringSolution.AngleRad + Randomizer.LinearRangeDouble(-0.04, 0.04), CurrentFiringSolution.AimUpAngleRad, CurrentFiringSolution.Power / 15);
                        bullet2.SetupRocket(
                             CurrentFiringSolution.Power / 120, //forceFactor 
                             0.04, // gravModifier 
                             0.55, // driftFraction 
                             40, // specificImpulse, 
                             8);// collisionDamage)

                        bullet2.Fire();
                        // The left rocket of pair i appears at 3.5 * i and the right one 1.75
                        // later. Across the six pairs, rockets launch every 1.75 units from 0 to
                        // 19.25.
                        bullet2.AppearanceTime = 2 * i * 1.75;
                        // The left rocket of the first pair keeps its own ShotId, and later left
                        // rockets copy appearanceList[0]'s id outside test mode.
                        if (i >= 1 && !getTestBullets)
                        {
                            if (appearanceList.Count > 0 && appearanceList[0] is BulletModel)
                                bullet2.ShotId = ((BulletModel)appearanceList[0]).ShotId;
                        }
                        appearanceList.Add(bullet2);

                        bullet2 = this.CreateBullet(BulletModel.BulletTypes.Rocket);
                        bullet2.BulletType = BulletModel.BulletTypes.Rocket;
                        bullet2.BulletSubType = "SmallRocket";
                        bullet2.Parent = this;
                        bullet2.Is2D = this.Is2D;
                        bullet2.Radius = Math.Max(0.6, Radius * 0.3);
                        bullet2.OwningPlayer = this.OwningPlayer;
                        PlaceBodyJustRelativeAtAngle(bullet2, CurrentFiringSolution.AngleRad - 72 * Math.PI / 180, CurrentFiringSolution.AimUpAngleRad, 1.1);
                        bullet2.Mass = 1;
                        bullet2.Radius = Math.Max(0.6, Radius * 0.3);
                        bullet2.SetVelocityRadial(CurrentFiringSolution.AngleRad + Randomizer.LinearRangeDouble(-0.04, 0.04), CurrentFiringSolution.AimUpAngleRad, CurrentFiringSolution.Power / 15);
                        bullet2.SetupRocket(
                             CurrentFiringSolution.Power / 120, //forceFactor 
                             0.04, // gravModifier 
                             0.55, // driftFraction 
                             40, // specificImpulse, 
                             8);// collisionDamage)

                        bullet2.Fire();
                        // (2i + 1) * 1.75 puts each right rocket halfway between the left rockets
                        // of its own pair and the next pair.
                        bullet2.AppearanceTime = (2 * i + 1) * 1.75;
                        // Unlike the left rocket, this copies appearanceList[0]'s ShotId whenever
                        // that entry is a bullet, even in test mode and for the first pair.
                        if (appearanceList.Count > 0 && appearanceList[0] is BulletModel)
                            bullet2.ShotId = ((BulletModel)appearanceList[0]).ShotId;
                        appearanceList.Add(bullet2);
                    }
                }
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.IPBM)
            {
                // A large, slow rocket. Its radius follows the ship's size, and it carries the
                // highest impulse and damage values of the rocket setups here.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Rocket);
                bullet.BulletType = BulletModel.BulletTypes.Rocket;
                bullet.BulletSubType = "BigRocket";
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.Radius = 4;
                // Scaled to 90 percent of the ship's radius, with a minimum of 1.8. A ship of
                // radius 5 launches a 4.5-radius rocket.
                bullet.Radius = Math.Max(1.8, Radius * 0.9);
                bullet.OwningPlayer = this.OwningPlayer;
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.Mass = 1;
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, CurrentFiringSolution.Power / 50);
                bullet.SetupRocket(
                    CurrentFiringSolution.Power / 120, //forceFactor 
                    0.04, // gravModifier 
                    0.5, // driftFraction 
                    300, // specificImpulse, 
                    70);// collisionDamage)

                bullet.Fire();
                // The inertial mass factor is set after Fire, unlike the Slow_Missile, which sets
                // it before launch.
                bullet.InertialMassFactor = 0.25;
                bullets.Add(bullet);
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Antimatter_Cannon)
            {
                // A large, slow shell with damage 300. It carries shockwave objects as unborn
                // children.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.CannonShell);
                bullet.BulletType = BulletModel.BulletTypes.CannonShell;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.OwningPlayer = this.OwningPlayer;
                bullet.Radius = Math.Max(1.4, Radius * 0.7);
                bullet.CollisionDamage = 300;
                bullet.PlanarAngleRad = CurrentFiringSolution.AngleRad;
                bullet.AngleOfAttackRad = CurrentFiringSolution.AimUpAngleRad;
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                // Fired at 0.4 of the speed a standard cannon shell gets at the same power.
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, Constants.Instance.PowerConversionFactor * CurrentFiringSolution.Power * 0.4);
                bullet.InertialMassFactor = 0.16;
                // The shockwave objects are built around this shell and stored in UnbornBabies
                // before Fire, so they travel with it rather than appearing at the ship.
                var explosionList = ExplosionHelper.GetExplosionObjects(
                    bullet,
                    ExplosionHelper.ExplosionType.Shockwave,
                    110,
                    30,
                    12,
                    true
                );
                foreach (var item in explosionList)
                {
                    bullet.UnbornBabies.Add(item);
                }
                bullet.Fire();
                bullets.Add(bullet);

                // Same gun flash as the standard cannon, tied to the shell's ShotId through
                // bullets[0].
                ParticleModel muzzleFlash = CreateParticle(ParticleModel.ParticleTypes.Blast);
                if (muzzleFlash != null)
                {
                    muzzleFlash.ParticleType = ParticleModel.ParticleTypes.Blast; // Gun Flash
                    muzzleFlash.Radius = this.Radius * 0.7;
                    muzzleFlash.InertialMassFactor = 0;
                    muzzleFlash.LifetimeLeft = 25;
                    muzzleFlash.Is3D = true;
                    muzzleFlash.ShotId = bullets[0].ShotId;
                    muzzleFlash.SetVelocityRadial(0, 0, 0);
                    PlaceBodyJustRelativeAtAngle(muzzleFlash, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                    appearanceList.Add(muzzleFlash);
                }

            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Plasma_Grenade)
            {
                // A grenade whose speed does not depend on power. Power sets the fuse instead.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Grenade);
                bullet.BulletType = BulletModel.BulletTypes.Grenade;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.OwningPlayer = this.OwningPlayer;
                bullet.Radius = Math.Max(0.5, Radius * 0.25);
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 40 * Constants.Instance.PowerConversionFactor);
                // Power sets the lifetime: power 100 gives one turn length, and lower power gives
                // a shorter fuse that ends nearer the ship.
                bullet.LifetimeLeft = CurrentFiringSolution.Power / 100 * Constants.Instance.TurnLength;
                // The explosion size argument is 30 scaled by this ship's ExplosivesSizeFactor.
                // Plasma_Grenade is the only branch that uses it.
                var explosionList = ExplosionHelper.GetExplosionObjects(
                    bullet,
                    ExplosionHelper.ExplosionType.Shockwave,
                    110,
                    explosivesSizeFactor * 30,
                    12,
                    true
                );
                foreach (var item in explosionList)
                {
                    // Field objects from the explosion get CountAsSplash cleared. Other explosion
                    // objects are attached unchanged.
                    if (item is FieldModel)
                        ((FieldModel)item).CountAsSplash = false;
                    bullet.UnbornBabies.Add(item);
                }
                bullet.Fire();
                bullets.Add(bullet);
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Frag_Grenade)
            {
                // A grenade that carries 16 fragment bullets to be released from its own position.
                // Its fuse, like the plasma grenade's, comes from power.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Grenade);
                bullet.BulletType = BulletModel.BulletTypes.Grenade;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.OwningPlayer = this.OwningPlayer;
                bullet.Radius = Math.Max(0.7, Radius * 0.3);
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 40 * Constants.Instance.PowerConversionFactor);
                bullet.LifetimeLeft = CurrentFiringSolution.Power / 100 * Constants.Instance.TurnLength;

                // Add bullets for the fragments.

                int numFragments = 16;
                // One planar angle per fragment from GetUnevenDistributionOfAngles. The list must
                // hold at least numFragments entries, because it is indexed up to 15.
                List<double> angleList = GeomHelper.GetUnevenDistributionOfAngles(numFragments);
                for (int i = 0; i < numFragments; i++)
                {
                    // Fragments are created from the grenade rather than from the ship. They share
                    // its owner, its parent and its ShotId, so their hits count toward the same
                    // shot.
                    BulletModel bullet2 = bullet.CreateBullet(BulletModel.BulletTypes.GrenadeFragment);
                    bullet2.BulletType = BulletModel.BulletTypes.GrenadeFragment;
                    bullet2.Radius = 1;
                    bullet2.Is2D = this.Is2D;
                    bullet2.InertialMassFactor = 1;
                    bullet2.LifetimeLeft = Randomizer.LinearRangeDouble(10, 15);
                    bullet2.OwningPlayer = bullet.OwningPlayer;
                    bullet2.Parent = bullet.Parent;
                    bullet2.ShotId = bullet.ShotId;
                    bullet2.CollisionDamage = 40;

                    double angle2 = 0;
                    // Only 3D fragments get an elevation angle, drawn from a weighted range
                    // between -π/2 and π/2. In 2D the elevation stays 0.
                    if (bullet2.Is3D)
                    {
                        angle2 = (Randomizer.DoubleRangeWeighted(-1 * Math.PI / 2, 1 * Math.PI / 2, 0, 3));
                    }
                    // Each fragment starts just outside the grenade's surface, at grenade radius +
                    // 1.1 times the fragment radius (radius 1), so it doesn't overlap the grenade.
                    bullet2.TeleportRadially(angleList[i], angle2, bullet.Radius + bullet2.Radius * 1.1);
                    bullet2.SetVelocityRadial(angleList[i], angle2, Randomizer.LinearDouble(4, 5));
                    // Fragments are stored as unborn children of the grenade rather than returned,
                    // so only the grenade itself is in the array.
                    bullet.UnbornBabies.Add(bullet2);
                }
                bullet.Fire();
                bullets.Add(bullet);
            }
            else if (CurrentFiringSolution.ChosenAction == TurnData.Actions.Fusion_Bomb)
            {
                // A big, slow bomb with a long fuse and the largest shockwave arguments of any
                // branch.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.Grenade);
                bullet.BulletType = BulletModel.BulletTypes.Grenade;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.OwningPlayer = this.OwningPlayer;
                bullet.Radius = Math.Max(1.2, Radius * 0.5);
                PlaceBodyJustOutsideAtAngle(bullet, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.SetVelocityRadial(CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 10 * Constants.Instance.PowerConversionFactor);
                bullet.InertialMassFactor = 0.25;
                // The fuse is five times the grenade formula: power 100 gives 5 turn lengths, and
                // power 20 gives one.
                bullet.LifetimeLeft = CurrentFiringSolution.Power / 100 * 5 * Constants.Instance.TurnLength;
                var explosionList = ExplosionHelper.GetExplosionObjects(
                    bullet,
                    ExplosionHelper.ExplosionType.Shockwave,
                    220,
                    60,
                    52,
                    true
                );
                foreach (var item in explosionList)
                {
                    if (item is FieldModel)
                        ((FieldModel)item).CountAsSplash = false;
                    bullet.UnbornBabies.Add(item);
                }
                bullet.Fire();
                bullets.Add(bullet);

            }
            else
            {
                // Any action without its own branch fires a standard cannon shell. The damage
                // formula is the same as the triple cannon's, so weaker shots hit harder.
                BulletModel bullet = this.CreateBullet(BulletModel.BulletTypes.CannonShell);
                bullet.BulletType = BulletModel.BulletTypes.CannonShell;
                bullet.Parent = this;
                bullet.Is2D = this.Is2D;
                bullet.Radius = Math.Max(0.5, Radius * 0.2);
                bullet.OwningPlayer = this.OwningPlayer;
                bullet.CollisionDamage = 20 + (100 - CurrentFiringSolution.Power) * 0.5;
                bullet.PlanarAngleRad = this.CurrentFiringSolution.AngleRad;
                bullet.AngleOfAttackRad = this.CurrentFiringSolution.AimUpAngleRad;
                PlaceBodyJustOutsideAtAngle(bullet, this.CurrentFiringSolution.AngleRad, this.CurrentFiringSolution.AimUpAngleRad, 1.1);
                bullet.SetVelocityRadial(this.CurrentFiringSolution.AngleRad, this.CurrentFiringSolution.AimUpAngleRad, Constants.Instance.PowerConversionFactor * this.CurrentFiringSolution.Power);
                bullet.Fire();

                bullets.Add(bullet);

                ParticleModel muzzleFlash = CreateParticle(ParticleModel.ParticleTypes.Blast);
                if (muzzleFlash != null)
                {
                    muzzleFlash.ParticleType = ParticleModel.ParticleTypes.Blast; // Gun Flash
                    muzzleFlash.Radius = this.Radius * 0.7;
                    muzzleFlash.InertialMassFactor = 0;
                    muzzleFlash.LifetimeLeft = 25;
                    muzzleFlash.Is3D = true;
                    muzzleFlash.ShotId = bullets[0].ShotId;
                    muzzleFlash.SetVelocityRadial(0, 0, 0);
                    PlaceBodyJustRelativeAtAngle(muzzleFlash, CurrentFiringSolution.AngleRad, CurrentFiringSolution.AimUpAngleRad, 1.1);
                    appearanceList.Add(muzzleFlash);
                }
            }
            // Rebuilt from scratch: first the directly returned shots, then every BulletModel
            // found in appearanceList. The particles in that list are skipped.
            RecentBullets = new List<BulletModel>();
            foreach (BulletModel bullet in bullets)
            {
                RecentBullets.Add(bullet);
            }
            // This walks the whole appearanceList as it stands now, so delayed rounds from the
            // revolver, rifle, Blunderbus, minigun and rocket pod are included even though they
            // are missing from the returned array.
            foreach (var appear in appearanceList)
            {
                if (appear is BulletModel)
                {
                    RecentBullets.Add((BulletModel)appear);
                }
            }
            // Holds only the shots put into bullets: cannon shells, rockets, grenades and bombs.
            // Weapons that use only appearanceList return an empty array.
            return bullets.ToArray();
        }
        /// <summary>
        /// Convenience overload that uses flash subtype 0.
        /// </summary>
        private void AddMuzzleFlash(double appearanceTime, double radiusFactor, double lifeTimeFactor,
            double planarAngleRad, double angleAttackRad)
        {
            AddMuzzleFlash(appearanceTime, radiusFactor, lifeTimeFactor, planarAngleRad, angleAttackRad, 0);
        }
        /// <summary>
        /// Builds a gun-flash particle timed to a given appearance and adds it to appearanceList.
        /// Its lifetime is taken directly from lifeTimeFactor, so 10 means a lifetime of 10.
        /// </summary>
        private void AddMuzzleFlash(double appearanceTime, double radiusFactor, double lifeTimeFactor, double planarAngleRad, double angleAttackRad, int subType)
        {

            // Unlike the Blast flashes in DoAction, this result is used without a null check.
            ParticleModel muzzleFlash = CreateParticle(ParticleModel.ParticleTypes.GunFlash);
            muzzleFlash.ParticleType = ParticleModel.ParticleTypes.GunFlash;
            muzzleFlash.Radius = this.Radius * radiusFactor;
            muzzleFlash.InertialMassFactor = 0.001;
            muzzleFlash.LifetimeLeft = lifeTimeFactor;
            muzzleFlash.PlanarAngleRad = planarAngleRad;
            muzzleFlash.AngleOfAttackRad = angleAttackRad;
            muzzleFlash.Is3D = this.Is3D;
            muzzleFlash.ParticleSubType = subType;
            // Passes this.Radius * 0.07 + 0.5 as the placement argument instead of the 1.1 the
            // bullets use. For a ship of radius 5 that is 0.85.
            PlaceBodyJustRelativeAtAngle(muzzleFlash, planarAngleRad, angleAttackRad, this.Radius * 0.07 + 0.5);
            muzzleFlash.AppearanceTime = appearanceTime;
            appearanceList.Add(muzzleFlash);
        }

        /// <summary>
        /// Dying always triggers Explode first, so its fireball objects are queued before the ship
        /// vanishes.
        /// </summary>
        public override void Die()
        {
            this.Explode();
            Vanish();
        }
        /// <summary>
        /// Queues fireball objects built around this ship into SpawnList. Subclasses can override
        /// it for a different explosion.
        /// </summary>
        public virtual void Explode()
        {
            List<CelestialObject> explosionList = ExplosionHelper.GetExplosionObjects(this, ExplosionHelper.ExplosionType.FireBall, 10, 20, 8);
            foreach (CelestialObject item in explosionList)
            {
                SpawnList.Add(item);
            }
        }
        /// <summary>
        /// Does nothing unless IsCollidingWith reports contact. Planets are handled by type,
        /// collectables are picked up, and other bodies are ignored here.
        /// </summary>
        public override void CollideWith(CelestialObject otherBody)
        {
            if (IsCollidingWith(otherBody))
            {
                double alpha = 0;
                if (otherBody is PlanetModel)
                {
                    // Star, Giant and SuperGiant share the same bounce arguments (1.0, 0.2, 1) and
                    // a contact damage of 40 times ImpactDamageModifier.
                    if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Star)
                    {
                        InelasticCollision(otherBody, 1.0, 0.2, 1, out alpha);
                        bool didVanish;
                        Damage(this.ImpactDamageModifier * 40, otherBody, out didVanish);
                    }

                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Giant)
                    {
                        InelasticCollision(otherBody, 1.0, 0.2, 1, out alpha);
                        bool didDie;
                        Damage(this.ImpactDamageModifier * 40, otherBody, out didDie);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.SuperGiant)
                    {
                        InelasticCollision(otherBody, 1.0, 0.2, 1, out alpha);
                        bool didDie;
                        Damage(this.ImpactDamageModifier * 40, otherBody, out didDie);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Moon)
                    {
                        // The moon bounce uses 0.8 where stars use 0.2 as the middle argument, and
                        // its damage is lower at 30.
                        InelasticCollision(otherBody, 1.0, 0.8, 1.0, out alpha);
                        bool hasDied;
                        Damage(this.ImpactDamageModifier * 30, otherBody, out hasDied);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.EarthLike)
                    {
                        // Earth-like planets use the moon's bounce arguments but the star's damage
                        // of 40.
                        InelasticCollision(otherBody, 1.0, 0.8, 1.0, out alpha);
                        bool didDie;
                        Damage(this.ImpactDamageModifier * 40, otherBody, out didDie);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.GasGiant)
                    {
                        // Gas giants bounce the ship with the star arguments but deal no damage.
                        InelasticCollision(otherBody, 1.0, 0.2, 1, out alpha);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Asteroid)
                    {
                        // Damage grows with the asteroid's size: a radius-5 asteroid deals 4 * 5 =
                        // 20 times ImpactDamageModifier, and the asteroid itself takes 20 in
                        // return.
                        InelasticCollision(otherBody, 0.9, 1.0, 1, out alpha);
                        bool isDestroyed;
                        Damage(this.ImpactDamageModifier * 4 * otherBody.Radius, otherBody, out isDestroyed);
                        otherBody.Damage(20, this, out isDestroyed);
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.BlackHole)
                    {
                        // A black hole removes the ship through Vanish alone, so no explosion is
                        // spawned.
                        Vanish();
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.WhiteDwarf)
                    {
                        // A white dwarf goes through Die, so the ship explodes before it vanishes.
                        Die();
                    }
                    else if (((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Wormhole)
                    {
                        // A wormhole moves the ship to its teleport target with no bounce or
                        // damage.
                        TeleportToTeleportTarget(otherBody);
                    }
                }
                else if (otherBody is CollectableModel)
                {
                    ((CollectableModel)otherBody).CollectedBy(this.OwningPlayer);
                }
            }
        }
        /// <summary>
        /// Consumes the chosen weapon from the ship's own collection when it has one, otherwise
        /// from the owning player's, and stores whatever UseWeapon returns as the new chosen
        /// action. DoAction then fires that stored action.
        /// </summary>
        internal void UseAmmo()
        {
            if (HasShipWeapons) // Heroes definte their own weapons.
            {
                this.CurrentFiringSolution.ChosenAction = this.WeaponsAvailable.UseWeapon(this.CurrentFiringSolution.ChosenAction);
            }
            else // Use the players weapons.
            {
                this.CurrentFiringSolution.ChosenAction = this.OwningPlayer.WeaponsAvailable.UseWeapon(this.CurrentFiringSolution.ChosenAction);
            }
        }
        /// <summary>
        /// True once ReceiveWeapons(string) has created the ship's collection. Nothing in this
        /// class removes it again.
        /// </summary>
        public bool HasShipWeapons
        {
            get
            {
                return !(WeaponsAvailable == null);
            }
        }
        /// <summary>
        /// Default does nothing, so ships without a hyperspace effect need no override.
        /// </summary>
        public virtual void CreateHyperspaceFX() { }
        /// <summary>
        /// The format arguments put Type ({11}) and Id ({12}) first in the text.
        /// CurrentFiringSolution's own text and the base description follow on separate CRLF lines.
        /// CurrentFiringSolution must not be null here, although PrevFiringSolution may be.
        /// </summary>
        public override string ToString()
        {
            return CelestialObject.SplitStringToFit(
                string.Format("[ShipModel: Type={11}, Id={12}, CanMove={0}, HasEnteredTurn={1}, DoesDriftByGravity={2}, MaxSpeed={3}, MoveSpeed={4}, IsHyperspacingThisTurn={5}, DisplayName={6}, PrevFiringSolution={7}, CurrentFiringSolution={8}, IsShowingFiringSolution={9}, WeaponsAvailable.Count={10}]",
                CanMove, HasEnteredTurn, DoesDriftByGravity, MaxSpeed, MoveSpeed, IsHyperspacingThisTurn, DisplayName, PrevFiringSolution != null, CurrentFiringSolution != null, IsShowingFiringSolution, weaponsAvailable == null ? "null" : weaponsAvailable.WeaponsAvailable.Count.ToString(), ShipType.ToString(), Id.ToString()))
                + "\r\nCurrentFiringSolution:" + CelestialObject.SplitStringToFit(CurrentFiringSolution.ToString())
                + "\r\n" + base.ToString();
        }
    }
}
