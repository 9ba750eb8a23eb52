/*
 * Abstract base for simulated bodies: it holds position, velocity, accumulated acceleration, mass,
 * radius and density, health, age and lifetime, plus bookkeeping for spawned children, recorded
 * paths and shot statistics. Forces go into the acceleration fields through AddForce,
 * AddForceAngle and AddAccelerationDueTo, Move integrates them into velocity and position, and
 * they build up until ClearAcceleration is called, so each step has to clear them or old forces
 * carry over. Age advances the age, releases timed appearances into SpawnList, heals and counts
 * down any lifespan, while ReleaseBabies moves UnbornBabies into SpawnList as well. Mass, radius
 * and density stay tied through MassRadiusRelationship, and every setter of one recomputes
 * density.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace CylaTro
{
	public abstract class CelestialObject : DisplayableGameObject
	{

		/// <summary>
		/// Shared by every instance: each constructor call takes the current value as shotId and
		/// then increments it, so the first object gets 0, the next 1, and so on.
		/// </summary>
		private static int OverallShotId = 0;

		/// <summary>
		/// This constructor sets Parent and leaves upkeepActionTime at its 0.5 default. The
		/// parameterless one leaves Parent null and draws a new value.
		/// </summary>
		public CelestialObject(CelestialObject theParentObject)
		{
			this.parent = theParentObject;
			CreateId();
		}

		public CelestialObject()
		{
			CreateId();
			// The value comes from Randomizer.LinearRangeDouble(0.4, 0.6), so objects built this
			// way differ from one another, unlike those built with a parent.
			this.upkeepActionTime = Randomizer.LinearRangeDouble(0.4, 0.6);
		}

		private double upkeepActionTime = 0.5;
		public double UpkeepActionTime {get {return upkeepActionTime;} }
		
		private OrientationSchemes orientationScheme;
		public OrientationSchemes OrientationScheme { 
			get { return orientationScheme; }
			set { orientationScheme = value; } 
		}

		private Player owningPlayer;
		public Player OwningPlayer
		{
			get { return owningPlayer;}
			set { owningPlayer = value;}
		}
		public enum BulletCollisionResponseType
		{
			Kill,
			Absorb,
			KillSkim,
			Teleport,
			PassThrough,
			Bounce,
			Reflect
		}

		public enum OrientationSchemes
		{
			None,
			FaceAiming
		}
	
		public enum State
		{
			Alive,
			Sleeping,
			Dead
		}
		private State state;
		public State CurrentState{get {return this.state;} set { this.state = value;}}
		/// <summary>
		/// Damage and Age call Die, and subclasses decide what dying does. Vanish, by contrast,
		/// only sets the state to Dead.
		/// </summary>
		public abstract void CollideWith(CelestialObject otherBody);
		public abstract void Die();

		//// Creational Rights.
		public abstract BulletModel CreateBullet(BulletModel.BulletTypes type);
		public abstract ParticleModel CreateParticle(ParticleModel.ParticleTypes type);
		public abstract FieldModel CreateField(FieldModel.FieldTypes type);
		public abstract CollectableModel CreateCollectable(double radius, CollectableModel.CollectableTypes type);
		/// <summary>
		/// Each baby's X, Y and Z are read as offsets from this body when ReleaseBabies runs, not
		/// as world coordinates.
		/// </summary>
		private List<CelestialObject> unbornBabies = new List<CelestialObject>();
		public List<CelestialObject> UnbornBabies
		{
			get { return this.unbornBabies;}
		}

		/// <summary>
		/// Turns each baby's offset into a world position by adding this body's position, gives it
		/// this body's velocity on top of its own, and queues it in SpawnList. For example, a baby
		/// at offset (2,0,0) under a parent at (10,5,0) ends at (12,5,0).
		/// </summary>
		public void ReleaseBabies()
		{
			foreach(CelestialObject baby in this.UnbornBabies)
			{
				baby.TeleportTo(this.X+baby.X, this.Y+baby.Y, this.Z+baby.Z);
				baby.AddVelocity(this.DeltaX, this.DeltaY, this.DeltaZ);
				this.SpawnList.Add(baby);
			}
			// Clearing happens after the loop, because removing items from a List while a foreach
			// walks it throws InvalidOperationException.
			this.UnbornBabies.Clear();
		}

		/// <summary>
		/// ReleaseBabies and Age add to this list, and nothing in this class removes entries from
		/// it.
		/// </summary>
		public List<CelestialObject> SpawnList = new List<CelestialObject>();
		
		
		#region Physics

		/// <summary>
		/// Equals v² times m², so its square root is the magnitude of momentum, m·|v|.
		/// </summary>
		public double MomentumSquared
		{
			get{ 
				return this.SpeedSquared * this.Mass * this.Mass;
			}
		}
		public double KineticEnergy
		{
			get
			{ 
				return this.SpeedSquared * this.Mass;
			}
		}
		/// <summary>
		/// Sums all three components. In 2D, SetVelocity forces deltaZ to 0 and AddVelocity leaves
		/// it alone.
		/// </summary>
		public double SpeedSquared
		{
			get
			{
				return (
					this.deltaX * this.deltaX + 
					this.deltaY * this.deltaY + 
					this.deltaZ * this.deltaZ);
			}
		}
		#region Gravity
		/// <summary>
		/// SetAsGravitational is the only code here that sets it true. ReCalcDensity clears it
		/// whenever mass drops below MinMassForGravity.
		/// </summary>
		protected bool isGravitational;
		public bool IsGravitational()
		{
			return this.isGravitational;
		}
		public void SetAsGravitational()
		{
			this.isGravitational = true;
		}
		#endregion


		/// <summary>
		/// Multiplies the drag term in AddAccelerationDueTo. A value of 0 skips drag for this body
		/// entirely.
		/// </summary>
		private double dragFactor = 1;
		public double DragFactor
		{
			get{return this.dragFactor;}
			set { this.dragFactor = value;}
		}

		// Independednt of the natural 2D nature of the game.
		private bool is2D = true;
		/// <summary>
		/// Is2D and Is3D read and write the same field, so setting one always flips the other.
		/// </summary>
		public bool Is2D
		{
			get {return is2D;}
			set { is2D = value;}
		}
		public bool Is3D
		{
			get{return !is2D;}
			set { is2D = !value;}
		}
		public bool IsAt0()
		{
			return (
				(X == 0) && 
				(Y == 0) && 
				(Z == 0));
		}

		/// <summary>
		/// AddAccelerationDueTo reads this value from the attracting body, so it sets how much drag
		/// this body applies to things overlapping it, not the drag this body feels.
		/// </summary>
		private double frictionCoefficient;
		public double FrictionCoefficient
		{
			get { return this.frictionCoefficient;}
			set { this.frictionCoefficient = value;}
		}


		private BulletCollisionResponseType bulletCollisionResponse;
		public BulletCollisionResponseType BulletCollisionResponse
		{
			get { return this.bulletCollisionResponse;}
			set { this.bulletCollisionResponse = value;}
		}
	
		protected double distanceTravelledSquared;

		/// <summary>
		/// Move advances this field on every call, whatever the state, and Sleep copies it into
		/// ShotStats. This differs from age, which only grows while Alive.
		/// </summary>
		protected double timeAlive;
		#region Bullet
		private CelestialObject teleportTarget;
		public CelestialObject TeleportTarget
		{
			get { return this.teleportTarget;}
			set { this.teleportTarget = value;}
		}
		/// <summary>
		/// When set, every other attractor's pull in AddAccelerationDueTo is scaled by
		/// RefBodyGravityFactorForNonRefBodies, and a factor of 0 ignores them entirely.
		/// </summary>
		private CelestialObject referenceBody;
		public CelestialObject ReferenceBody
		{
			get { return this.referenceBody;}
			set { this.referenceBody = value;}
		}

		private double refBodyGravityFactorForNonRefBodies = 1;
		public double RefBodyGravityFactorForNonRefBodies
		{
			get {return this.refBodyGravityFactorForNonRefBodies;}
			set {this.refBodyGravityFactorForNonRefBodies = value;}
		}

		private CelestialObject parent;
		public CelestialObject Parent
		{
			get{ return this.parent;}
			set { this.parent = value;}
		}


		double health = 100;
		public double Health
		{
			get{ return this.health;}
			set { this.health = value;}
		}

		double maxHealth = 100;
		public double MaxHealth
		{
			get{ return this.maxHealth;} 
			set{ this.maxHealth = value;} 
		}

		/// <summary>
		/// Sets both values, so the object starts at full health; HealthFraction then reads 1.
		/// </summary>
		public void SetHealthAndMaxHealth(double value)
		{
			this.maxHealth = value;
			this.health = value;
		}

		public double HealthFraction{ get{ return this.Health/this.MaxHealth;}}

		private double impactDamageModifier = 1;
		public double ImpactDamageModifier
		{
			get { return impactDamageModifier;}
			set {impactDamageModifier = value;}
		}


		private double healPerUnitTime;
		public double HealPerUnitTime
		{
			get{ return healPerUnitTime;}
			set{ healPerUnitTime = value;}
		}

		/// <summary>
		/// HealPerUnitTime is a fraction of MaxHealth per unit of time. For example, 0.1 with
		/// MaxHealth 100 over time 0.5 heals 5, capped by Heal at MaxHealth.
		/// </summary>
		public void AutoHeal(double time)
		{
			if(HealPerUnitTime > 0)
			{
				Heal(time * this.MaxHealth * this.HealPerUnitTime, this);
			}
		}
		private double age;
		public double AgeOfObject
		{
			get{ return this.age;}
			set{ this.age = value;}
		}
		protected void ResetAge()
		{
			this.age = 0;
		}
		/// <summary>
		/// Any assignment, including Age's countdown, also turns on LimitedLifespan, and nothing
		/// here turns it off again.
		/// </summary>
		double lifetimeLeft;
		public double LifetimeLeft
		{
			get{ return this.lifetimeLeft;}
			set{ 
				lifetimeLeft = value;
				this.LimitedLifespan = true;
			}
		}
		protected bool LimitedLifespan = false;
		private double planarAngleRad;
		public double PlanarAngleRad
		{
			get
			{
				return this.planarAngleRad;
			}
			set
			{
				this.planarAngleRad = value;
			}
		}
		/// <summary>
		/// The planar angle of this object.
		/// </summary>
		/// <value>The planar angle in degrees.</value>
		public double PlanarAngleDeg
		{
			get
			{
				return Angle.ToDegrees(this.planarAngleRad);
			}
		}
		/// <summary>
		/// The angle up from planar of this object.
		/// </summary>
		/// <value>The angle of attack in degrees.</value>
		public double AngleOfAttackDeg
		{
			get
			{
				return Angle.ToDegrees(angleOfAttackRad);
			}
		}
		
		private double angleOfAttackRad;
		public double AngleOfAttackRad
		{
			get
			{
				return this.angleOfAttackRad;
			}
			set
			{
				this.angleOfAttackRad = value;
			}
		}

		/// <summary>
		/// Acts as a set: AddLabel skips duplicates, and UpdateStatsForDamage reads the labels of
		/// the body that was hit.
		/// </summary>
		private List<int> labels = new List<int>();
		public void AddLabel(int label)
		{
			if(this.labels.Contains(label))
			{
				return;
			}
			this.labels.Add(label);
		}
		public void RemoveLabel(int label)
		{
			if(!this.labels.Contains(label))
			{
				return;
			}
			this.labels.Remove(label);
		}
		public bool CheckLabel(int label)
		{
			return this.labels.Contains(label);
		}
		/// <summary>
		/// Returns a new array, so changing it does not change the labels.
		/// </summary>
		public int[] GetLabels()
		{
			return this.labels.ToArray();
		}

		/// <summary>
		/// Starts at 0, so until it is set Damage takes no health and reports 0 damage.
		/// </summary>
		private double damageFactor;
		public double DamageFactor
		{
			get
			{
				return this.damageFactor;
			}
			set
			{
				damageFactor = value;
			}
		}
		#endregion

		#region Location
		/// <summary>
		/// Position has no public setter. It changes only through the TeleportTo family and Move.
		/// </summary>
		private double x;
		public double X
		{
			get{return this.x;}
		}
		
		private double y;
		public double Y
		{ 
			get{ return this.y;}
		}

		private double z;
		public double Z
		{ 
			get{ return this.z;}
		}
		
		private double deltaX;
		public double DeltaX
		{
			get{return this.deltaX;}
			set{this.deltaX = value;}
		}
		
		private double deltaY;
		public double DeltaY
		{
			get{return this.deltaY;}
			set{this.deltaY = value;}
		}

		private double deltaZ;
		public double DeltaZ
		{
			get{return this.deltaZ;}
			set{this.deltaZ = value;}
		}
		
		private double radius;

		private double diameter;
		public double Diameter
		{ 
			get {return this.diameter;}
		}

		private double radiusSquared;
		/// <summary>
		/// Caches diameter and radius squared for the collision tests and recomputes density from
		/// the current mass. Whichever of Radius or Mass is set last leaves density equal to mass /
		/// radius^MassRadiusRelationship.
		/// </summary>
		public double Radius
		{
			get{ return this.radius;}
			set
			{ 
				this.radius = value;
				this.diameter = 2.0d * value;
				this.radiusSquared = value * value;
				ReCalcDensity();
			}
		}
		public double RadiusSquared
		{ 
			get {return this.radiusSquared;}
		}
		
		protected double accelerationX;
		public double AccX{ get{ return accelerationX;}}
		
		protected double accelerationY;
		public double AccY{ get{ return accelerationY;}}
		
		protected double accelerationZ;
		public double AccZ{ get{ return accelerationZ;}}
		
		private double mass;
		/// <summary>
		/// Masses below 2 clear isGravitational in ReCalcDensity.
		/// </summary>
		private double MinMassForGravity = 2;
		/// <summary>
		/// Recomputes density from the current radius, so a body with radius 4, exponent 1.5 and
		/// mass 8 gets density 8 / 8 = 1.
		/// </summary>
		public double Mass
		{ 
			get {return this.mass;}
			set
			{
				this.mass = value;
				ReCalcDensity();
			}
		}
		private bool canMove = true;
		public bool CanMove
		{ 
			get {return this.canMove;}
			set
			{
				this.canMove = value;
			}
		}
		/// <summary>
		/// Skips ReCalcDensity, so density and the gravitational flag keep their earlier values.
		/// </summary>
		public void ChangeMassIgnoreDensity(double newMass)
		{
			this.mass = newMass;
		}
		/// <summary>
		/// For example, mass 1 is below MinMassForGravity and clears isGravitational. The check
		/// only ever turns the flag off and never back on.
		/// </summary>
		void ReCalcDensity()
		{
			this.density = this.mass / (Math.Pow(this.Radius, this.MassRadiusRelationship));
			if(this.mass < this.MinMassForGravity)
			{
				this.isGravitational = false;
			}
		}
		
		/// <summary>
		/// AddForce divides by mass times this factor, while AddForceAngle and AddAccelerationDueTo
		/// multiply by it.
		/// </summary>
		private double inertialMassFactor = 1;
		public double InertialMassFactor
		{ 
			get {return inertialMassFactor;}
			set{ this.inertialMassFactor = value;}
		}
		
		public void TeleportTo(double newX, double newY)
		{
			this.TeleportTo(newX, newY, 0);
		}
		
		/// <summary>
		/// In 2D the z value is ignored and Z keeps its old value.
		/// </summary>
		public void TeleportTo(double newX, double newY, double newZ)
		{
			this.x = newX;
			this.y = newY;
			if(this.Is3D)
			{
				this.z = newZ;
			}
		}
		
		/// <summary>
		/// Copies all three coordinates, including Z, even when this body is 2D.
		/// </summary>
		public void TeleportTo(CelestialObject cObj)
		{
			this.x = cObj.X;
			this.y = cObj.Y;
			this.z = cObj.Z;
		}
 
		/// <summary>
		/// Moves the body to cObj's TeleportTarget and pushes it out along the direction it was
		/// approaching cObj from, so it leaves the far side of the target still heading the same
		/// way.
		/// </summary>
		public void TeleportToTeleportTarget(CelestialObject cObj)
		{
			double oldX = this.X;
			double oldY = this.Y;
			double oldZ = this.Z;

			double dx = this.x - cObj.X;
			double dy = this.y - cObj.Y;
			double dz = this.z - cObj.Z;

			// Adding π flips the cObj-to-this direction around, so the angle points from this body
			// toward cObj. Phi uses -dz for the same reason.
			double angleTheta = Math.Atan2(dy, dx) + Math.PI;
			double anglePhi;
			if(Is3D)
			{
				anglePhi = Math.Atan2(-dz, Math.Sqrt((dx*dx) + (dy*dy)));
			}else{
				anglePhi = 0;
			}
			this.x = cObj.TeleportTarget.X;
			this.y = cObj.TeleportTarget.Y;
			this.z = cObj.TeleportTarget.z;

			// Centre to centre, the gap is both radii plus 1, so the body lands clear of the
			// target rather than touching it.
			double distanceTo = ( cObj.TeleportTarget.Radius + this.Radius + 1);
			this.TeleportRadially(angleTheta, anglePhi, distanceTo);

			// Called after the move with the old position. The base version starts a new path, so
			// the recorded trail does not draw a line across the jump.
			this.NotifyJumpPosition(oldX, oldY, oldZ);
		}
		public virtual void NotifyJumpPosition(double oldX, double oldY, double oldZ)
		{
			NewPath();
		}
		
		/// <summary>
		/// Must run between steps, because the Add methods only accumulate into these fields.
		/// </summary>
		public void ClearAcceleration()
		{
			this.accelerationX = 0;
			this.accelerationY = 0;
			this.accelerationZ = 0;
		}

		/// <summary>
		/// The strength is negated and multiplied, not divided, by inertialMassFactor before it
		/// goes to GeomHelper.AddPolarToCart. ApplyImpulse and the note on GetVelocityAngle rely on
		/// that negation.
		/// </summary>
		public void AddForceAngle(double angleTheta, double anglePhi, double forceStrength)
		{
			GeomHelper.AddPolarToCart(
				ref this.accelerationX,
				ref this.accelerationY,
				ref this.accelerationZ,
				-forceStrength/this.mass*this.inertialMassFactor,
				angleTheta, anglePhi, Is3D);
		}

		/// <summary>
		/// The z part is dropped for 2D bodies.
		/// </summary>
		public void AddForce(double forceX, double forceY, double forceZ)
		{
			this.accelerationX += forceX/(this.mass*this.inertialMassFactor);
			this.accelerationY += forceY/(this.mass*this.inertialMassFactor);
			if(Is3D)
			{
				this.accelerationZ += forceZ/(this.mass*this.inertialMassFactor);
			}
		}
		
		/// <summary>
		/// Adds otherBody's gravitational pull, and drag when the bodies overlap, to this body's
		/// acceleration. Theta and phi point from this body toward otherBody.
		/// </summary>
		public void AddAccelerationDueTo(CelestialObject otherBody)
		{
			double gravityFactor = 1;
			// When this body has a ReferenceBody, every other body's pull is scaled by the factor,
			// and a factor of 0 returns early with nothing added.
			if(this.ReferenceBody != null && this.ReferenceBody != otherBody)
			{
				if(this.RefBodyGravityFactorForNonRefBodies == 0)
				{
					return;
				}
				gravityFactor = this.RefBodyGravityFactorForNonRefBodies;
			}
			double dx = otherBody.X - this.x;
			double dy = otherBody.Y - this.y;
			double dz = otherBody.Z - this.z;

			double distanceFactorSquared = dx * dx + dy * dy + dz * dz;

			double angleTheta = Math.Atan2(dy, dx);
			double anglePhi;
			if(Is3D)
			{
				anglePhi = Math.Atan2(dz, Math.Sqrt((dx*dx) + (dy*dy)));
			}else{
				anglePhi = 0;
			}
			double accelleration;
			// For negative mass, the 2000 term has the opposite sign to the first and falls as
			// 1/d⁴. With gravityFactor 1 the net value is negative when d² < 2000 and positive
			// beyond that; this term does not use gravityFactor. Inside the radius, the surface
			// value is scaled by d²/R², which is the same as the outer formula at d² = R²; at half
			// the radius, d²/R² is 0.25.
			if(otherBody.Mass < 0)
			{
				// Negative masses are repulsive, create a dip around their event horizon.
				accelleration = gravityFactor * this.inertialMassFactor * Constants.Instance.G * -otherBody.Mass/distanceFactorSquared
					+ this.inertialMassFactor * Constants.Instance.G * 2000 * otherBody.Mass/(distanceFactorSquared*distanceFactorSquared);
			}else if(distanceFactorSquared > otherBody.RadiusSquared)
			{
				// anti-proportional to the distance squared.
				accelleration = gravityFactor * this.inertialMassFactor * Constants.Instance.G * otherBody.Mass/(distanceFactorSquared);
			}else{
				// Becomes linear as the distance gets smaller.
				accelleration = gravityFactor * this.inertialMassFactor * (distanceFactorSquared/otherBody.RadiusSquared) * Constants.Instance.G * otherBody.Mass/otherBody.RadiusSquared;
			}
			
			
			// Drag applies only when both factors are nonzero and d² is below the sum of the two
			// squared radii. It is proportional to the velocity relative to otherBody and points
			// against it.
			if (otherBody.FrictionCoefficient != 0 && this.dragFactor != 0 && distanceFactorSquared < (this.RadiusSquared + otherBody.RadiusSquared))
			{
				double dragAccelerationX = (-otherBody.FrictionCoefficient 
				                                      * Constants.Instance.Friction * (this.deltaX - otherBody.DeltaX))*this.DragFactor;
				double dragAccelerationY = (-otherBody.FrictionCoefficient
				                                      * Constants.Instance.Friction * (this.deltaY - otherBody.DeltaY))*this.DragFactor;
								
				// The 2D branch splits the gravity by theta alone. The 3D branch first takes the
				// vertical part with sin(phi), then splits cos(phi) of it across x and y.
				if(Is2D)
				{
					this.accelerationX += accelleration * Math.Cos(angleTheta) + dragAccelerationX;
					this.accelerationY += accelleration * Math.Sin(angleTheta) + dragAccelerationY;
				}else{
					double dragAccelerationZ = (-otherBody.FrictionCoefficient
					                                     * Constants.Instance.Friction * (this.deltaZ - otherBody.DeltaZ))*this.DragFactor;
					double gravAccX = accelleration * Math.Cos(anglePhi); 
					this.accelerationZ += accelleration * Math.Sin(anglePhi) + dragAccelerationZ;
					this.accelerationX += 
						gravAccX * Math.Cos(angleTheta) + dragAccelerationX;
					this.accelerationY += 
						gravAccX * Math.Sin(angleTheta) + dragAccelerationY;	
				}
			}else{
				// Without drag, gravity alone is handed to GeomHelper.AddPolarToCart.
				GeomHelper.AddPolarToCart(
					ref this.accelerationX, ref this.accelerationY, ref this.accelerationZ, accelleration, angleTheta, anglePhi, Is3D);
			}
		}
		#endregion
		
		#region get
		public double GetDistanceSquaredTo(double xPos, double yPos, double zPos)
		{
			double dx = xPos - this.x;
			double dy = yPos - this.y;
			double dz = zPos - this.z;
			return dx * dx + dy * dy + dz * dz;
		}
		
		public double GetDistanceSquaredTo(CelestialObject otherBody)
		{
			double dx = otherBody.X - this.x;
			double dy = otherBody.Y - this.y;
			double dz = otherBody.Z - this.z;
			return dx * dx + dy * dy + dz * dz;
		}

		public double GetDistanceTo(CelestialObject otherBody)
		{
			return Math.Sqrt(this.GetDistanceSquaredTo(otherBody));
		}

		public double GetXYDistanceSquaredTo(CelestialObject otherBody)
		{
			double dx = otherBody.X - this.x;
			double dy = otherBody.Y - this.y;
			return dx*dx + dy*dy;
		}
		
		/// <summary>
		/// Uses a strict comparison, so a point exactly on the surface does not count as colliding.
		/// </summary>
		public bool IsCollidingWith(double XX, double YY, double ZZ)
		{
			return GetDistanceSquaredTo(XX, YY, ZZ) < this.RadiusSquared;
		}

		public bool IsCollidingWithMinD(double XX, double YY, double ZZ, double minDistance)
		{
			return GetDistanceSquaredTo(XX, YY, ZZ) < (this.Radius+minDistance)*(this.Radius+minDistance);
		}
		
		/// <summary>
		/// Colliding means the centres are closer than the sum of the radii; bodies that only touch
		/// are not colliding.
		/// </summary>
		public bool IsCollidingWith(CelestialObject otherBody)
		{
			return GetDistanceSquaredTo(otherBody) < (otherBody.Radius+Radius)*(otherBody.Radius+Radius);
		}

		/// <summary>
		/// Tests whether this body's centre lies inside otherBody; this body's own radius plays no
		/// part.
		/// </summary>
		public bool IsFullContactWith(CelestialObject otherBody)
		{
			return GetDistanceSquaredTo(otherBody) < otherBody.Radius*otherBody.Radius;
		}

		/// <summary>
		/// For example, with radius 5, an other body of radius 2 and centres 2.9 apart, 2.9 + 2 =
		/// 4.9 &lt; 5 gives true.
		/// </summary>
		public bool IsCompletelyCovering(CelestialObject otherBody)
		{
			return (Math.Sqrt(GetDistanceSquaredTo(otherBody)) + otherBody.Radius) < this.Radius;
		}

		public bool IsCollidingWith(CelestialObject otherBody, double minDistance)
		{
			return GetDistanceSquaredTo(otherBody) < (otherBody.Radius+Radius+minDistance)*(otherBody.Radius+Radius+minDistance);
		}
		
		/// <summary>
		/// Z velocity changes only for 3D bodies.
		/// </summary>
		public void AddVelocity(double xVel, double yVel, double zVel)
		{
			this.deltaX +=xVel;
			this.deltaY +=yVel;
			if(!Is2D)
			{
				this.deltaZ += zVel;
			}
		}

		public void AddVelocity(CelestialObject otherBody)
		{
			this.deltaX += otherBody.DeltaX;
			this.deltaY += otherBody.DeltaY;
			if(!Is2D)
			{
				this.deltaZ += otherBody.DeltaZ;
			}
		}

		public double GetVelocityAngle()
		{
			// Adding π turns the Atan2 result from (−π, π] into the range (0, 2π], and so gives
			// the direction opposite to the motion (as GetVelocityAngleAttack's sign does).
			// BulletModel.Thrust emits exhaust along it, and AddForceAngle's negated force then
			// pushes the body forward.
			return (Math.Atan2(this.DeltaY, this.DeltaX)+Math.PI);
		}
		/// <summary>
		/// Returns 0 for 2D bodies. In 3D the negated elevation goes with GetVelocityAngle's
		/// backward direction.
		/// </summary>
		public double GetVelocityAngleAttack()
		{
			if(Is2D)
			{
				return 0;
			}
			double horizontal = Math.Sqrt(this.DeltaX * this.DeltaX + this.DeltaY * this.DeltaY);
			return -Math.Atan2(this.DeltaZ, horizontal);
		}
		
		public double GetAccelleration()
		{
			return Math.Sqrt(this.accelerationX * this.accelerationX 
				+ this.accelerationY * this.accelerationY 
				+ this.accelerationZ * this.accelerationZ);
		}

		/// <summary>
		/// Covers the x-y plane only. Z acceleration is not part of the angle.
		/// </summary>
		public double GetAccellerationAngle()
		{
			return Math.Atan2(this.accelerationY, this.accelerationX);
		}

		/// <summary>
		/// Law of cosines with this body as vertex A. For A at (0,0,0), B at (1,0,0) and C at
		/// (0,1,0), it gives (1 + 1 − 2) / 2 = 0, so the angle is π/2. If A coincides with B or C
		/// the division is 0/0 and gives NaN.
		/// </summary>
		public double GetAngleRadsBetweenTwoOtherBodies(CelestialObject objB, CelestialObject objC)
		{
			double BC_distance = objC.GetDistanceSquaredTo(objB);

			double AB_distance = this.GetDistanceSquaredTo(objB);
			double AC_distance = this.GetDistanceSquaredTo(objC);

			double squareRootAB = Math.Sqrt(AB_distance);
			double squareRootAC = Math.Sqrt(AC_distance);
		
			double angleBAC = Math.Acos(
				(AB_distance + AC_distance- BC_distance)
				/( 2* squareRootAB * squareRootAC));
			return angleBAC;
		}

		/// <summary>
		/// The same calculation with z ignored, using only x-y distances.
		/// </summary>
		public double GetXYAngleRadsBetweenTwoOtherBodies(CelestialObject objB, CelestialObject objC)
		{
			double BC_distance = objC.GetXYDistanceSquaredTo(objB);
			
			double AB_distance = this.GetXYDistanceSquaredTo(objB);
			double AC_distance = this.GetXYDistanceSquaredTo(objC);
			
			double squareRootAB = Math.Sqrt(AB_distance);
			double squareRootAC = Math.Sqrt(AC_distance);
			
			double angleBAC = Math.Acos(
				(AB_distance + AC_distance- BC_distance)
				/( 2* squareRootAB * squareRootAC));
			return angleBAC;
		}

		public double GetAngleTo(CelestialObject otherBody)
		{
			return GetAngleTo(otherBody.X, otherBody.Y);
		}
		public double GetAngleUpTo(CelestialObject otherBody)
		{
			return GetAngleUpTo(otherBody.X, otherBody.Y, otherBody.Z);
		}
		/// <summary>
		/// Gives the planar direction from this body toward the point. For this body at (0,0) and a
		/// point at (1,0), atan2(0, −1) = π, and adding π gives 2π, which points along +x.
		/// </summary>
		public double GetAngleTo(double XPos, double YPos)
		{
			double deltaX = this.x - XPos;
			double deltaY = this.y - YPos;
			return Math.Atan2(deltaY, deltaX) + Math.PI;
		}
		/// <summary>
		/// Equal to atan2(ZPos − z, distXY): positive when the point is higher than this body.
		/// </summary>
		public double GetAngleUpTo(double XPos, double YPos, double ZPos)
		{
			double deltaX = this.x - XPos;
			double deltaY = this.y - YPos;
			double deltaZ = this.z - ZPos;
			double distXY = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

			return -Math.Atan2(deltaZ, distXY);
		}
		#endregion

		#region set
		/// <summary>
		/// In 2D the z velocity is forced to 0 whatever is passed in.
		/// </summary>
		public void SetVelocity(double xVel, double yVel, double zVel)
		{
			this.deltaX = xVel;
			this.deltaY = yVel;
			this.deltaZ = Is2D?0:zVel;
		}

		public bool IsCurrentlyMoving
		{
			get
			{
				return this.DeltaX != 0 || this.DeltaY != 0 || this.DeltaZ !=0;
			}
		}
		
		/// <summary>
		/// Spherical to Cartesian conversion: angleAttack splits the speed into horizontal and
		/// upward parts, and anglePlanar splits the horizontal part into x and y.
		/// </summary>
		public void SetVelocityRadial(double anglePlanar, double angleAttack, double velocity)
		{
			double horizontalVelocity = velocity*Math.Cos(angleAttack);
			double upwardVelocity = velocity*Math.Sin(angleAttack);
			double x = horizontalVelocity*Math.Cos(anglePlanar);
			double y = horizontalVelocity*Math.Sin(anglePlanar);
			SetVelocity(x, y, upwardVelocity);
		}

		private double tempDist;
		/// <summary>
		/// radiusDifference is how far otherBody's centre lies outside this body's surface.
		/// </summary>
		public void Absorb(CelestialObject otherBody)
		{
			tempDist = Math.Sqrt(this.GetDistanceSquaredTo(otherBody));
			double radiusDifference = tempDist - this.Radius;

			// If that is positive, otherBody keeps the mass of a body of its own density with
			// radius radiusDifference, and this body takes the rest. For example, radius 4, the
			// other's centre 5 away, density 1, exponent 1.5 and other mass 8: the kept mass is 1,
			// so 7 moves over and the other shrinks to radius 1. If the other's centre is inside,
			// it vanishes.
			if(radiusDifference > 0)
			{
				double massGained = otherBody.Density * Math.Pow(radiusDifference, otherBody.MassRadiusRelationship);

				double remainingMass = otherBody.Mass - massGained;

				this.GrowShrinkFromMassChange(remainingMass);
				otherBody.GrowShrinkFromMassChange(-remainingMass);
			}else{
				otherBody.Vanish();;
			}
		}

		/// <summary>
		/// For example, radius 4, exponent 1.5 and density 2 give mass 16. The Mass setter then
		/// recomputes the same density.
		/// </summary>
		public double SetMassByDensity(double density)
		{
			this.Mass = density * Math.Pow(this.Radius, this.MassRadiusRelationship);
			return this.Mass;
		}
		
		public void AbsorbSlowly(CelestialObject otherBody, double rate)
		{
			// No more than the other body's remaining mass is gained; past it, the other vanishes.
			this.GrowShrinkFromMassChange(Math.Min(rate, otherBody.Mass));
			otherBody.GrowShrinkFromMassChange(-rate);
		}
		
		/// <summary>
		/// If the change would make the mass negative, the body vanishes and its mass is left as it
		/// was. Otherwise the radius is set from the new mass at the current density.
		/// </summary>
		public void GrowShrinkFromMassChange(double massChange)
		{
			if(this.mass+massChange < 0)
			{
				this.Vanish();
			}else{	
				// Radius is set before Mass so that density is unchanged at the end. For example,
				// mass 7, density 1, exponent 1.5 and change +1 give radius 8^(2/3) = 4, then mass
				// 8 and density 8 / 4^1.5 = 1.
				this.Radius = Math.Pow((this.Mass+massChange)/this.Density, 1/this.MassRadiusRelationship);
				this.Mass = this.mass + massChange;
			}
		}


		/// <summary>
		/// The exponent linking mass to radius: mass = density × radius^1.5 by default. Setting it
		/// recomputes density.
		/// </summary>
		private double massRadiusRelationship = 1.5;
		public double MassRadiusRelationship{
			get{ return this.massRadiusRelationship;}
			set{ this.massRadiusRelationship = value; ReCalcDensity();}
		}
		
		private double density = 1;
		public double Density{ get{ return this.density;}}

		private double appearanceTime;
		public double AppearanceTime
		{
			get { return appearanceTime; }
			set {appearanceTime = value;}
		}
		/// <summary>
		/// Holds bodies with an AppearanceTime and offset positions. Age moves them into SpawnList
		/// once this body's age passes their time.
		/// </summary>
		protected List<CelestialObject> appearanceList = new List<CelestialObject>();

		/// <summary>
		/// A distanceMultiplier of 1 puts the two surfaces just touching, and larger values leave a
		/// gap. The position is this body's position plus the spherical offset.
		/// </summary>
		public void PlaceBodyJustOutsideAtAngle(CelestialObject bodyToPlace, double anglePlanar, double angleAttack, double distanceMultiplier)
		{
			double distance = (this.Radius + bodyToPlace.Radius) * distanceMultiplier;
			double horizontalRange = distance * Math.Cos(angleAttack);

			double upRange = (this.Radius + bodyToPlace.Radius) * distanceMultiplier * Math.Sin(angleAttack);

			double relX = horizontalRange * Math.Cos(anglePlanar);
			double relY = horizontalRange * Math.Sin(anglePlanar);

			bodyToPlace.TeleportTo(this.X+relX,
			                       this.Y+relY,
			                       this.Z+upRange);
		}

		/// <summary>
		/// Same offset as the method above, but written as the position itself. These are the
		/// relative coordinates that ReleaseBabies and Age later add to the parent's position.
		/// </summary>
		public void PlaceBodyJustRelativeAtAngle(CelestialObject bodyToPlace, double anglePlanar, double angleAttack, double distanceMultiplier)
		{
			double distance = (this.Radius + bodyToPlace.Radius) * distanceMultiplier;
			double horizontalRange = distance * Math.Cos(angleAttack);
			
			double upRange = (this.Radius + bodyToPlace.Radius) * distanceMultiplier * Math.Sin(angleAttack);
			
			double relX = horizontalRange * Math.Cos(anglePlanar);
			double relY = horizontalRange * Math.Sin(anglePlanar);
			
			bodyToPlace.TeleportTo(relX,relY,upRange);
		}
		
		/// <summary>
		/// Returns 1 − |alpha|, which is 1 when the bodies do not collide and alpha stays 0. Only
		/// this call passes true as PhysicsHelper.InelasticCollision's last argument.
		/// </summary>
		public double GetCollisionAlpha(CelestialObject otherBody)
		{
			double alpha = 0;
			if(IsCollidingWith(otherBody))
			{
				bool skim;
				PhysicsHelper.InelasticCollision(this, otherBody, 1, 1,1, 0, out skim, out alpha, true);
			}
			return 1-Math.Abs(alpha);
		}
		
		/// <summary>
		/// Runs PhysicsHelper.InelasticCollision only when the bodies overlap. The alpha it reports
		/// is turned into 1 − |alpha|, as in GetCollisionAlpha.
		/// </summary>
		public void InelasticCollision(CelestialObject otherBody, 
		                               double R, 
		                               double finalSpeedFactorThisBody, 
		                               double finalSpeedFactorOtherBody, 
		                               out double alpha)
		{
			alpha = 0;
			if(IsCollidingWith(otherBody))
			{
				bool skim;
				PhysicsHelper.InelasticCollision(this, otherBody, R, finalSpeedFactorThisBody,finalSpeedFactorOtherBody, 0, out skim, out alpha, false);
			}
			alpha = 1-Math.Abs(alpha);
		}

		/// <summary>
		/// Same as InelasticCollision, but it passes skimAngle and returns DidSkim, which stays
		/// false when there is no overlap.
		/// </summary>
		public void InelasticCollisionSkim(CelestialObject otherBody, 
		                                   double R, 
		                                   double finalSpeedFactorThisBody, 
		                                   double finalSpeedFactorOtherBody, 
		                                   double skimAngle, 
		                                   out bool DidSkim,
		                                   out double alpha)
		{
			DidSkim = false;
			alpha = 0;
			if(IsCollidingWith(otherBody))
			{
				PhysicsHelper.InelasticCollision(this, otherBody, 
				                                 R, finalSpeedFactorThisBody,finalSpeedFactorOtherBody, skimAngle,
				                                 out DidSkim,
				                                 out alpha, false);
			}
			alpha = 1-Math.Abs(alpha);
		}
		
		
		/// <summary>
		/// Die runs on every call that leaves health at or below 0. The returned damage is the
		/// scaled amount, even if that is more than the health that was left.
		/// </summary>
		public virtual double Damage(double amount, CelestialObject causingObject, out bool isKill)
		{	
			this.Health -= amount * this.DamageFactor;
			isKill = false;
			if(this.Health <= 0)
			{
				this.Die();
				isKill = true;
			}	    
			return amount * damageFactor;
		}

		/// <summary>
		/// The fraction is taken of current health, not of MaxHealth. For example, health 80 and
		/// fraction 0.5 ask for 40, before DamageFactor is applied.
		/// </summary>
		public virtual double FractionalDamage(double fractionOfHealth, 
		                                       CelestialObject causingObject, out bool isKill)
		{
			return this.Damage(this.Health*fractionOfHealth, causingObject, 
			                   out isKill);
		}
		/// <summary>
		/// Returns the health actually gained after the cap. For example, health 90, MaxHealth 100
		/// and amount 20 give back 10.
		/// </summary>
		public virtual double Heal(double amount, CelestialObject causingObject)
		{
			double prevHealth = this.Health;
			this.Health += amount;
			if(this.Health >= this.MaxHealth)
			{
				this.Health = this.MaxHealth;
			}
			return this.Health-prevHealth;
		}

		/// <summary>
		/// Moves by a spherical offset from the current position. For 2D bodies TeleportTo then
		/// drops the new Z.
		/// </summary>
		public void TeleportRadially(double anglePlanarRad, double angleAttackRad, double distance)
		{	
			double newZ = this.Z + distance * Math.Sin(angleAttackRad);
			double horizontalDist = distance*Math.Cos(angleAttackRad);
			double newX = this.X + horizontalDist*Math.Cos(anglePlanarRad);
			double newY = this.Y + horizontalDist*Math.Sin(anglePlanarRad);

			TeleportTo(newX, newY, newZ);

		}
		
		public void TeleportBy(double x, double y)
		{
			this.TeleportBy(x, y, 0);
		}
		
		public void TeleportBy(double x, double y, double z)
		{
			double newX = this.X+x;
			double newY = this.Y+y;
			double newZ = this.Z+z;
			this.TeleportTo(newX, newY, newZ);
		}
		#endregion

		#region functional
		/// <summary>
		/// Marks the body Dead without calling Die.
		/// </summary>
		public virtual void Vanish()
		{
			this.CurrentState = State.Dead;
		}
		
		/// <summary>
		/// Records timeAlive as the shot's time of flight before leaving the Alive state, which
		/// also stops Age from advancing.
		/// </summary>
		public virtual void Sleep()
		{
			this.ShotStats.timeOfFlight = this.timeAlive;
			this.CurrentState = State.Sleeping;
		}

		/// <summary>
		/// Velocity is updated before position, so the new velocity moves the body. For example,
		/// acceleration 2, time 0.5 and starting speed 0 give speed 1 and a move of 0.5.
		/// </summary>
		public virtual void Move(double time)
		{
			this.deltaX += accelerationX * time;
			this.deltaY += accelerationY * time;
			this.deltaZ += accelerationZ * time; 
			
			this.x += deltaX * time;
			this.y += deltaY * time;
			this.z += deltaZ * time;

			this.timeAlive+=time;
		}

		/// <summary>
		/// Does nothing unless the state is Alive, so sleeping and dead bodies stop aging, healing
		/// and counting down.
		/// </summary>
		public virtual void Age(double time)
		{
			if(this.CurrentState == State.Alive)
			{
				this.age += time;
				foreach(CelestialObject baby in this.appearanceList)
				{
					// Only BulletModel and ParticleModel appearances are positioned and spawned.
					// Any other kind whose time has passed is still dropped from appearanceList.
					if(baby.AppearanceTime < this.age)
					{
						if(baby is BulletModel)
						{
							baby.TeleportBy(this.X, this.Y, this.Z);
							this.SpawnList.Add(baby);
						}else if(baby is ParticleModel)
						{	
							baby.TeleportBy(this.X, this.Y, this.Z);
							this.SpawnList.Add(baby);
						}
						// Removal is deferred to a second loop because a List cannot be changed
						// while the foreach above walks it.
						this.deadAppearances.Add(baby);
					}
				}
				foreach(CelestialObject baby in this.deadAppearances)
				{
					this.appearanceList.Remove(baby);
				}
				this.deadAppearances.Clear();
			
				this.AutoHeal(time);
				// Die runs once LifetimeLeft goes below zero; reaching exactly zero is not enough.
				if(LimitedLifespan)
				{
					this.LifetimeLeft -=time;
					if(this.LifetimeLeft < 0)
					{
						this.Die();
					}
				}
			}
		}
		private List<CelestialObject> deadAppearances = new List<CelestialObject>();

		#endregion
		#endregion

		private MovementTypes movementType;
		public MovementTypes MovementType
		{
			get{ return this.movementType;}
			set{ this.movementType = value;}
		}
		private BoundaryResponses boundaryResponse;
		public BoundaryResponses BoundaryResponse
		{
			get{ return this.boundaryResponse;}
			set{ this.boundaryResponse = value;}
		}
		public enum MovementTypes
		{
			Free,
			Waypoint
		}

		public enum BoundaryResponses
		{
			None,
			BounceInner,
			WrapInner
		}

		#region Paths
		public struct PathPoint
		{
			public double X;
			public double Y;
			public double Z;
			public double time;
		}
		/// <summary>
		/// Records nothing unless doPath is true. makeNewPath starts true, so the first recorded
		/// point opens the first path.
		/// </summary>
		public void UpdatePath()
		{
			if(doPath)
			{
				if(makeNewPath)
				{
					this.CurrentPath = new List<PathPoint>();
					this.paths.Add(this.CurrentPath);
					this.makeNewPath = false;
				}
				PathPoint currentPoint = new PathPoint();
				currentPoint.X = X;
				currentPoint.Y = Y;
				currentPoint.Z = Z;
				currentPoint.time = age;
				this.CurrentPath.Add(currentPoint);
			}
		}
		/// <summary>
		/// The next UpdatePath starts a new list, which splits the trail.
		/// </summary>
		public void NewPath()
		{
			this.makeNewPath = true;
		}
		public List<List<PathPoint>> GetPaths()
		{
			return this.paths;
		}
		public bool doPath = false;
		private List<List<PathPoint>> paths= new List<List<PathPoint>>();
		private bool makeNewPath= true;
		private List<PathPoint> CurrentPath;
		#endregion


		private Dictionary<CelestialObject, double> closestDistanceSquaredTo = new Dictionary<CelestialObject, double>();
		public Dictionary<CelestialObject, double> ClosestDistanceSquaredTo
		{
			get { return this.closestDistanceSquaredTo;}
		}
		/// <summary>
		/// The first call stores the current squared distance, and later calls keep the smaller
		/// value. The dictionary holds a reference to every body it has been called with.
		/// </summary>
		public void UpdateClosestApproachSquared(CelestialObject otherBody)
		{
			if(!this.closestDistanceSquaredTo.ContainsKey(otherBody))
			{
				this.closestDistanceSquaredTo[otherBody] = this.GetDistanceSquaredTo(otherBody);
			}else{
				double dist = this.GetDistanceSquaredTo(otherBody);
				if(dist < this.closestDistanceSquaredTo[otherBody])
				{
					this.closestDistanceSquaredTo[otherBody] = dist;
				}
			}
		}

		/// <summary>
		/// Copies only radius, dimensionality, position and inertial factor. Velocity, mass and
		/// acceleration are not carried over.
		/// </summary>
		public DummyCelestialObject GetDummyClone()
		{
			DummyCelestialObject returnDummy = new DummyCelestialObject(this.Radius);
			returnDummy.Is3D = this.Is3D;
			returnDummy.TeleportTo(this);
			returnDummy.InertialMassFactor = this.InertialMassFactor;
			return returnDummy;
		}

		public bool IsAlive()
		{
			return this.CurrentState == State.Alive;
		}

		/// <summary>
		/// The angle points toward otherBody, and AddForceAngle's negated magnitude turns it into a
		/// push away from it. It changes acceleration, so velocity only changes at the next Move.
		/// </summary>
		public void ApplyImpulse(double impulseAmount, CelestialObject otherBody)
		{
			double angleTheta = this.GetAngleTo(otherBody);
			double anglePhi;
			if(this.Is3D)
			{
				anglePhi = this.GetAngleUpTo(otherBody);
			}else{
				anglePhi = 0;
			}
			this.AddForceAngle(
				angleTheta, anglePhi, impulseAmount);
		}

		/// <summary>
		/// Returns the StringBuilder itself so that overrides can append more lines.
		/// </summary>
		public virtual StringBuilder DebugInfo()
		{
			StringBuilder returnStr = new StringBuilder();
			returnStr.Append(" X="+this.X+" Y="+this.Y);
			returnStr.Append(" DeltaX="+this.deltaX+" DeltaY="+this.deltaY).AppendLine();
			returnStr.Append(" Radius="+this.radius+" Mass="+this.Mass);
			returnStr.Append(" Status="+this.state+" LifeLeft="+this.LifetimeLeft).AppendLine();
			returnStr.Append(" MassFactor="+this.InertialMassFactor);
			if(this.OwningPlayer != null)
			{
				returnStr.Append(" Owner="+this.OwningPlayer);
			}
			return returnStr;
		}

		/// <summary>
		/// Drops both pending-child lists, so babies and appearances that were never released are
		/// never spawned.
		/// </summary>
		protected void CleanUp()
		{
			this.unbornBabies.Clear();
			this.appearanceList.Clear();
		}
		private int shotId;
		public int ShotId
		{
			get
			{ 
				return this.shotId;
			}
			set
			{
				shotId = value;
			}
		}
		private void CreateId()
		{
			this.shotId = CelestialObject.OverallShotId++;
		}

		/// <summary>
		/// Uses −1 as the player id when there is no owning player, then passes the shot record to
		/// theStats.
		/// </summary>
		public void ApplyStats(ref Stats theStats)
		{
			if(OwningPlayer == null)
			{
				this.ShotStats.playerId = -1;
				this.ShotStats.shotId = this.shotId;
			}else{
				this.ShotStats.playerId = OwningPlayer.Id;
				this.ShotStats.player = OwningPlayer;
				this.ShotStats.shotId = shotId;
			}
			theStats.UpdateForShot(ShotStats);
		}
		/// <summary>
		/// Each label on the body that was hit gets a hit, an accuracy entry and, on a kill, a
		/// kill.
		/// </summary>
		protected void UpdateStatsForDamage(CelestialObject otherBody, 
		                                    double theDamageDone, 
		                                    bool isAkill, bool isSplash, double accuracyFactor)
		{
			foreach(int label in otherBody.labels)
			{
				ShotStats.AddHit(label);
				if(isAkill)
				{
					ShotStats.AddKill(label);
				}
				ShotStats.RecordAccuracy(label, accuracyFactor);
			}
			// Ships are only classified when this object has a Parent. Hitting the parent counts
			// as self, the same owning player (both set) counts as friendly, and anything else
			// counts as enemy.
			if(otherBody is ShipModel && this.Parent != null)
			{
				if(otherBody == this.Parent)
				{
					ShotStats.selfDamage += theDamageDone;
					// Splash damage adds damage and kills, but it never raises the hit counts.
					if(!isSplash)
					{
						ShotStats.numberOfSelfHits++;
					}
					ShotStats.numberOfSelfKills += isAkill ? 1:0;
				}else if(otherBody.OwningPlayer != null && this.OwningPlayer != null && otherBody.OwningPlayer == this.OwningPlayer)
				{
					ShotStats.friendlyDamage += theDamageDone;
					if(!isSplash)
					{
						ShotStats.numberOfFriendlyFireHits++;
					}
					ShotStats.numberOfFriendlyFireKills += isAkill ? 1:0;
				}else{
					ShotStats.enemyDamage += theDamageDone;
					if(!isSplash)
					{
						ShotStats.numberOfHits++;
					}
					ShotStats.numberOfKills +=  isAkill ? 1:0;
				}
			}else if(otherBody is PlanetModel)
			{
				// Asteroids add to asteroidKills, while EarthLike and Moon planets add to
				// planetKills. Other planet types record nothing at all.
				if(((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Asteroid)
				{
					ShotStats.planetDamage += theDamageDone;
					ShotStats.asteroidKills += isAkill ? 1:0;
				}else if(((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.EarthLike ||
					((PlanetModel)otherBody).PlanetType == PlanetModel.PlanetTypes.Moon)
				{
					ShotStats.planetDamage += theDamageDone;
					ShotStats.planetKills += isAkill ? 1:0;
				}
			}
		}
		/// <summary>
		/// The format indices are out of order in the text, but the arguments run from {0} to {40}.
		/// TeleportTarget and Parent appear only as true or false.
		/// </summary>
		public override string ToString()
		{
			return CelestialObject.SplitStringToFit(string.Format("[CelestialObject: X={23}, Y={24}, Z={25}, DeltaX={26}, DeltaY={27}, DeltaZ={28}, Radius={29}, Diameter={30}, RadiusSquared={31}, Mass={32}, InertialMassFactor={33}, UpkeepActionTime={0}, OwningPlayer={1}, CurrentState={2}, UnbornBabies={3}, MomentiumSquared={4}, KineticEnergy={5}, SpeedSquared={6}, DragFactor={7}, Is2D={8}, Is3D={9}, FrictionCoefficient={10}, BulletCollisionResponse={11}, TeleportTarget={12}, Parent={13}, Health={14}, MaxHealth={15}, HealPerUnitTime={16}, AgeOfObject={17}, LifetimeLeft={18}, PlanarAngleRad={19}, PlanarAngleDeg={20}, AngleOfAttackRad={21}, DamageFactor={22}, IsCurrentlyMoving={34}, MassRadiusRelationship={35}, Density={36}, AppearanceTime={37}, ClosestDistanceSquaredTo={38}, ShotId={39}, GetVelocityAngleAttack()={40}]", UpkeepActionTime,OwningPlayer!= null ? OwningPlayer.Id.ToString() : "Null", CurrentState, UnbornBabies.Count, MomentumSquared, KineticEnergy, SpeedSquared, DragFactor, Is2D, Is3D, FrictionCoefficient, BulletCollisionResponse, TeleportTarget != null, Parent != null, Health, MaxHealth, HealPerUnitTime, AgeOfObject, LifetimeLeft, PlanarAngleRad, PlanarAngleDeg, AngleOfAttackRad, DamageFactor, X, Y, Z, DeltaX, DeltaY, DeltaZ, Radius, Diameter, RadiusSquared, Mass, InertialMassFactor, IsCurrentlyMoving, MassRadiusRelationship, Density, AppearanceTime,ClosestDistanceSquaredTo, ShotId, GetVelocityAngleAttack()));
		}
		
		/// <summary>
		/// Inserts length / DebugLineBreak + 1 line breaks, the first at position 0, and each
		/// insert shifts the text after it. With a break length of 10, a 25-character string
		/// becomes a leading break followed by lines of 8, 8 and 9 characters.
		/// </summary>
		public static string SplitStringToFit(string incomingString)
		{
			int numberOfSplits = incomingString.Length/GameModel.DebugLineBreak;
			for(int i = 0; i <= numberOfSplits; i++)
			{
				incomingString = incomingString.Insert(i*GameModel.DebugLineBreak, "\r\n");
			}
			return incomingString;
		}

		/// <summary>
		/// Statistics for this object as a shot. Sleep, ApplyStats and UpdateStatsForDamage write
		/// into it.
		/// </summary>
		public Stats.ShotStats ShotStats = new Stats.ShotStats();
	}
}
