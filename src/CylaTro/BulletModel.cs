using System;
using System.Collections.Generic;
#if !NETFX_CORE
#endif

namespace CylaTro
{
	public abstract class BulletModel : CelestialObject
	{
		public const int MaxTeleports = 30;

		public enum BulletTypes
		{
			CannonShell,
			Bullet,
			Rocket,
			Grenade,
			GrenadeFragment
		}
		private bool keepTrailAcrossTurns = false;
		public bool KeepTrailAcrossTurns
		{
			get
			{
				return keepTrailAcrossTurns;
			}
			set
			{
				keepTrailAcrossTurns = value;
			}
		}

		private bool isRocket;
		public bool IsRocket
		{
			get
			{
				return isRocket;
			}
			set
			{
				isRocket = value;
			}
		}

		private double fuelMass;
		public double FuelMass
		{
			get
			{
				return fuelMass;
				
			}
			set
			{
				fuelMass = value;
			}
		}

		private double burnRate;
		public double BurnRate
		{
			get
			{
				return burnRate;
			}
			set
			{
				burnRate = value;
			}
		}

		private BulletTypes bulletType;
		public BulletTypes BulletType
		{
			get
			{
				return bulletType;
			}
			set
			{
				bulletType = value;
			}
		}

		private string bulletSubType = String.Empty;
		public string BulletSubType
		{
			get
			{
				return bulletSubType;
			}
			set
			{
				bulletSubType = value;
			}
		}

		private double collisionDamage = 60;
		public double CollisionDamage
		{
			get
			{
				return collisionDamage;
			}
			set
			{
				collisionDamage = value;
			}
		}

		public BulletModel():base()
		{
			InitialiseBullet();
		}

		public BulletModel(CelestialObject parent):base(parent)
		{
			InitialiseBullet();
		}

		public override void Move(double time)
		{
			Thrust(time);
			base.Move(time);
		}

		private double rocketForce;
		public double RocketForce
		{
			get
			{
				return rocketForce;
			}
			set
			{
				rocketForce=value;
			}
		}

		private double tempDoubleB;
		private double tempThetaB;
		private double tempPhiB;
		public void Thrust(double time)
		{
			if (IsRocket)
			{
				tempThetaB = GetVelocityAngle();
				if (Is3D)
				{
					tempPhiB = GetVelocityAngleAttack();
				}
				else
				{
					tempPhiB = 0;
				}

				ChangeMassIgnoreDensity(Mass-BurnRate*time);
				FuelMass = FuelMass-BurnRate*time;
				if (FuelMass <= 0)
				{
					IsRocket = false;
				}

				AddForceAngle(tempThetaB,tempPhiB,RocketForce);
				if (Randomizer.Chance(0.1))
				{
					// Create exhaust
					ParticleModel p = CreateParticle(ParticleModel.ParticleTypes.Exhaust);
					p.ParticleType = ParticleModel.ParticleTypes.Exhaust;
					p.SetVelocityRadial(tempThetaB+Randomizer.LinearRangeDouble(-0.2,0.2),tempPhiB+Randomizer.LinearRangeDouble(-0.2,0.2),Randomizer.LinearRangeDouble(20,40));
					p.AddVelocity(DeltaX,DeltaY,DeltaZ);
					p.Radius = Randomizer.LinearRangeDouble(0.2,0.9);
					p.LifetimeLeft = Randomizer.LinearRangeDouble(1,5);
					p.TeleportTo(this);
					SpawnList.Add(p);
				}
			}
		}

		protected int particlesWhenFired = 0;
		protected int muzzleFlashType = 0;
		public void Fire()
		{
			double minSpeed = 5;
			double radius = 0.3;
			List<double> listTheta = GeomHelper.GetUnevenDistributionOfAngles(particlesWhenFired);
			for (int i=0;i<particlesWhenFired;i++)
			{
				ParticleModel p = CreateParticle(ParticleModel.ParticleTypes.Debris);
				p.ParticleType = ParticleModel.ParticleTypes.Spark;
				p.Radius = Randomizer.LinearDouble(radius,radius/2);
				p.InertialMassFactor = 15;
				p.LifetimeLeft = Randomizer.LinearRangeDouble(0,20);
				p.TeleportRadially(listTheta[i],0,Radius+p.Radius*1.1);
				p.SetVelocityRadial(listTheta[i],0,Randomizer.LinearDouble(minSpeed,minSpeed*0.8));
				p.AddVelocity(DeltaX*0.9,DeltaY*0.9,DeltaZ*0.9);
				p.AppearanceTime = AppearanceTime;
				appearanceList.Add(p);
			}
		}

		public virtual void ClearPaths()
		{
		}
		
		public override string ToString()
		{
			return string.Format("[BulletModel: IsRocket={0}, FuelMass={1}, BurnRate={2}, BulletType={3}, CollisionDamage={4}, RocketForce={5}]",IsRocket,FuelMass,BurnRate,BulletType,CollisionDamage,RocketForce)
				+"\r\n"+ShotStats.ToString()
				+"\r\n"+base.ToString();
		}


		protected virtual void StartFade()
		{

		}

		private void PerformBulletKill(CelestialObject otherBody, double alpha)
		{
			bool ownerDies;
			double damage = otherBody.Damage(collisionDamage,this,out ownerDies);
			UpdateStatsForDamage(otherBody,damage,ownerDies,false,alpha);
			Die();
		}

		protected virtual void DoBounce(CelestialObject otherBody)
		{
		}

		public override void CollideWith(CelestialObject otherBody)
		{
			if (IsCollidingWith(otherBody))
			{
				double alpha = 0;
				if (otherBody is CollectableModel)
				{
					alpha = GetCollisionAlpha(otherBody);
					CollectableModel collectable = (CollectableModel)otherBody;
					collectable.CollectedBy(OwningPlayer);

					foreach (int label in otherBody.GetLabels())
					{
						ShotStats.RecordAccuracy(label,alpha);
						ShotStats.AddHit(label);
					}
				}
				else if (otherBody is BulletModel)
				{
					if (BulletType == BulletTypes.Grenade && ((BulletModel)otherBody).BulletType == BulletTypes.Grenade)
					{
						InelasticCollision(otherBody,1,1,0,out alpha);
					} 
					else
					{
						alpha = GetCollisionAlpha(otherBody);
						PerformBulletKill(otherBody,alpha);
						((BulletModel)otherBody).PerformBulletKill(this,alpha);
					}
				}
				else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.Kill)
				{
					if (BulletType == BulletTypes.Grenade)
					{
						DoBounce(otherBody);
						InelasticCollision(otherBody,1,1,0,out alpha);
					}
					else if (BulletType == BulletTypes.Bullet)
					{
						bool isSkimming = false;
						InelasticCollisionSkim(otherBody,1,1,0,0.4,out isSkimming,out alpha);
						if (!isSkimming)
						{
							PerformBulletKill(otherBody,alpha);
						}
						else
						{
							ShotStats.skims+=1;
							if (ShotStats.skims > 100)
							{
								Die();
							}
						}
					}
					else // Rockets and cannon shells.
					{
						alpha = GetCollisionAlpha(otherBody);
						PerformBulletKill(otherBody,alpha);
					}
				}
				else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.PassThrough)
				{
					if (SpeedSquared<1)
					{
						Die();
					}
				}
				else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.KillSkim)
				{
					if (BulletType == BulletTypes.Grenade)
					{
						InelasticCollision(otherBody,1,1,0,out alpha);
					}
					else
					{
						bool isSkimming = false;
						InelasticCollisionSkim(otherBody,1,1,0,0.4,out isSkimming,out alpha);
						if (!isSkimming)
						{
							PerformBulletKill(otherBody,alpha);
						}
						else
						{
							ShotStats.skims+=1;
							if (ShotStats.skims > 100)
							{
								Die();
							}
						}
					}
				}
				else if (otherBody.BulletCollisionResponse == BulletCollisionResponseType.Teleport)
				{
					if (otherBody.TeleportTarget != null)
					{
						TeleportToTeleportTarget(otherBody);
						ShotStats.teleports++;
						if (ShotStats.teleports > MaxTeleports)
						{
							Die();
						}
					}
					else
					{
						TeleportTo(Randomizer.LinearRangeOfInt(0,100),Randomizer.LinearRangeOfInt(0,100));
						ShotStats.teleports++;
					}
				}
			}
		}

		public virtual void Explode()
		{
			if (bulletType == BulletTypes.CannonShell)
			{
				List<CelestialObject> newBabies = 
					ExplosionHelper.GetExplosionObjects(this,
				                                    ExplosionHelper.ExplosionType.Shockwave,
				                                    20,
				                                    10,
				                                    5);
				foreach (CelestialObject o in newBabies)
				{
					SpawnList.Add(o);
				}
			}
			else if (bulletType == BulletTypes.Bullet)
			{
				List<CelestialObject> newBabies = 
					ExplosionHelper.GetExplosionObjects(this,
				                                    ExplosionHelper.ExplosionType.Pop,
				                                    0,
				                                    1.1,
				                                    0);
				foreach (CelestialObject o in newBabies)
				{
					SpawnList.Add(o);
				}
			}
			else if (bulletType == BulletTypes.GrenadeFragment)
			{
				List<CelestialObject> newBabies = 
					ExplosionHelper.GetExplosionObjects(this,
				                                    ExplosionHelper.ExplosionType.Shockwave,
				                                    20,
				                                    10,
				                                    0);
				foreach (CelestialObject o in newBabies)
				{
					SpawnList.Add(o);
				}
			}
		}

		public override void Die()
		{
			if (CurrentState == State.Alive)
			{
				Explode();
				ReleaseBabies();
				if (bulletType == BulletModel.BulletTypes.CannonShell
				    || bulletType == BulletModel.BulletTypes.Grenade
				    || bulletType == BulletModel.BulletTypes.GrenadeFragment
				    || bulletType == BulletModel.BulletTypes.Bullet)
				{
					Sleep();
				}
				else
				{
					Vanish();
				}
			}
		}

		public override void Vanish()
		{
			ShotStats.timeOfFlight=timeAlive;
			base.Vanish();
		}
		
		public void SetupRocket(double fuelPercentage, double burnRate, double thrustRate, double maxDamage, double explosionRadius)
		{
			IsRocket = true;
			FuelMass = Mass*fuelPercentage; 
			BurnRate = burnRate;
			RocketForce = thrustRate;
			CollisionDamage = 0;
			List<CelestialObject> newObjects =
				ExplosionHelper.GetExplosionObjects(this,
				                                    ExplosionHelper.ExplosionType.Shockwave,
				                                    ((1-fuelPercentage)*maxDamage),
				                                    explosionRadius,0,true);
			foreach (CelestialObject b in newObjects)
			{
				b.ShotId=ShotId;
				if (b is FieldModel)
				{
					UnbornBabies.Add(b);
				}
				else if (b is ParticleModel)
				{
					UnbornBabies.Add(b);
				}
			}
		}

		private void InitialiseBullet()
		{
			Radius = 0.5;
			collisionDamage = 50;
			BulletType = BulletTypes.CannonShell;
			Mass = 0.1;
			Health = 5;
			DamageFactor = 1;
		}
	}
}
