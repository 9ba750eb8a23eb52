/*
 * Base for area effects that change size over time, push and hurt what they overlap, then expire.
 * Each AdvanceTime call adds elapsed time, calls Die once past Lifetime, and linearly interpolates
 * Radius, damageFactor and impulseFactor from the sorted ExplosionEnvelope. CollideWith turns the
 * current factors into impulse and damage on bodies it overlaps. Subclasses supply the factory and
 * display methods and may override Explode, which Die runs before Vanish.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro {
	public abstract class FieldModel : CelestialObject {
		
		public FieldModel() {
			// IdCounter is static, so fields of every subclass draw from one shared sequence
			// starting at 1.
			this.Id = IdCounter++;
			Mass = 1;
		}
		
		public bool CollideOnce = true;
		
		public enum FieldTypes { Shockwave, Fireball, Nova, BlackHole };
		public enum FieldDisplayTypes { NotVisible, Blast, Shockwave };
		
		public static int IdCounter = 1;
		
		private FieldTypes _fieldType;
		public FieldTypes FieldType {
			get {
				return _fieldType;
			}
			set {
				_fieldType = value;
			}
		}
		
		private bool countAsSplash = true;
		public bool CountAsSplash {
			get {
				return countAsSplash;
			}
			set {
				countAsSplash = value;
			}
		}
		
		//The damage this field would do on a vanilla explosion
		public double NotionalDamage = 0.0;
		public double NotionalImpulse = 0.0;
		
		//The percentage of its max life in terms of all these parameters above
		public double damageFactor = 0.0;
		public double impulseFactor = 0.0;

		public double Lifetime = 10.0;
		
		public bool ReduceHealth_Ships = false;
		public bool ReduceHealth_SolidPlanetsAndGasGiants = false;
		/// <summary>
		/// Each fraction is multiplied by damageFactor before FractionalDamage, so a ship hit at
		/// damageFactor 1 uses 0.99.
		/// </summary>
		public double HealthReductionFraction_Ships = 0.99;
		public double HealthReductionFraction_SolidPlanetsAndGasGiants = 1.1;

		public bool ReduceHealth_OtherPlanets = false;
		public double HealthReductionFraction_OtherPlanets = 0.1;

        public int Id;
		
		private double currentTime = 0.0;
		
		//If this number is greater than 1 then it dies
		public double FractionOfLifeLeft() {
			// Returns elapsed time over Lifetime: 0 at creation and above 1 once Die has run, so
			// 0.75 of a 1.5 lifetime gives 0.5.
			return currentTime / Lifetime;
		}
		
		
		//Different ways to explode the area over time
		public struct ExplosionEnvelopePoint : IComparable<ExplosionEnvelopePoint>{
			public double timePoint;
			public double radius;
			public double damageFactor;
			public double impulseFactor;

			#region IComparable<ExplosionEnvelopePoint> Members

			public int CompareTo(ExplosionEnvelopePoint obj) {
				return this.timePoint.CompareTo(obj.timePoint);
			}

			#endregion
		}
		
		public List<ExplosionEnvelopePoint> ExplosionEnvelope = new List<ExplosionEnvelopePoint>();
		
		public void AdvanceTime(double timeToAdvance) {
			currentTime += timeToAdvance;
			
			//See if it's had its last moment
			if (currentTime > Lifetime) {
				// Die does not end this call; the interpolation below still runs.
				Die();
			} 
			
			//Adj the radius of the ball
			if (ExplosionEnvelope.Count >= 2) {
				// Finds the segment whose scaled start and end bracket currentTime and blends
				// linearly, for example fraction 0.5 at time 0.75 with points at 0 and 1 and
				// Lifetime 1.5. Before the first point, or from the last point on, the previous
				// values are kept.
				for (int i = 0; i < ExplosionEnvelope.Count - 1; i++) {
					if (currentTime >= ExplosionEnvelope[i].timePoint * Lifetime) {
						if (currentTime < ExplosionEnvelope[i + 1].timePoint * Lifetime) {
							
							double fraction = ((currentTime - (ExplosionEnvelope[i].timePoint * Lifetime))
								/ ((ExplosionEnvelope[i + 1].timePoint * Lifetime) - 
								(ExplosionEnvelope[i].timePoint * Lifetime)));
							
							Radius = ((ExplosionEnvelope[i + 1].radius - ExplosionEnvelope[i].radius) * fraction
							                      + ExplosionEnvelope[i].radius);
							damageFactor = ((ExplosionEnvelope[i + 1].damageFactor - ExplosionEnvelope[i].damageFactor) 
							                          * fraction + ExplosionEnvelope[i].damageFactor);
							impulseFactor = ((ExplosionEnvelope[i + 1].impulseFactor - ExplosionEnvelope[i].impulseFactor) 
							                          * fraction + ExplosionEnvelope[i].impulseFactor);
							break;
						} 
					} 
				} 
			} 
		} 
		
		/// <summary>
		/// Sorting after each add keeps the segment search valid in any arrival order. A lone point
		/// sets Radius directly, since interpolation needs two points.
		/// </summary>
		public void AddExplosionPoint(ExplosionEnvelopePoint point) {
			ExplosionEnvelope.Add(point);
			ExplosionEnvelope.Sort();
			if (ExplosionEnvelope.Count == 1) {
				Radius = ExplosionEnvelope[0].radius;
			}
		} 
		
		public override void Die() {
			Explode();
			Vanish();
		}
		
		public virtual void Explode() {
			return;
		}
		
		List<CelestialObject> alreadyEffected = new List<CelestialObject>();
		
		
		List<CelestialObject> collidedWith = new List<CelestialObject>();
		private void AddChildrenToCollidedWithList(CelestialObject otherBody) {
			foreach (CelestialObject child in this.UnbornBabies) {
				collidedWith.Add(child);
			}
		}
		
		private double damageDone = 0.0;
		private bool isKill = false;
		
		/// <summary>
		/// Impulse is applied on every overlapping call, even to bodies already in collidedWith;
		/// that list limits only damage.
		/// </summary>
		public override void CollideWith(CelestialObject otherBody) {
			isKill = false;
			if (IsCollidingWith(otherBody)) {
				otherBody.ApplyImpulse(GetImpulseAmount(), this);
				
				// Collectables are damaged whatever their state, and with CollideOnce off they
				// take damage on every overlapping call.
				if (otherBody is CollectableModel && !collidedWith.Contains(otherBody)) {
					damageDone = otherBody.Damage(GetDamageAmount(), this, out isKill);
					
					double fraction = currentTime / Lifetime;
					UpdateStatsForDamage(otherBody, damageDone, isKill, CountAsSplash, fraction);
					if (CollideOnce) {
						collidedWith.Add(otherBody);
					}
				}  else if (!collidedWith.Contains(otherBody) && 
					otherBody.CurrentState == CelestialObject.State.Alive) {
					
					// The body's UnbornBabies are recorded too, so this field never damages them.
					if (CollideOnce) {
						collidedWith.Add(otherBody);
						foreach (CelestialObject baby in otherBody.UnbornBabies) {
							collidedWith.Add(baby);
						}
					}
					
					// Ships and planets may lose a fraction of health instead of fixed damage; in
					// those cases damageDone is the damage that fraction dealt.
					if (otherBody is ShipModel && ReduceHealth_Ships) {
						damageDone = otherBody.FractionalDamage(damageFactor * HealthReductionFraction_Ships, this, out isKill);
					} else if (otherBody is PlanetModel && (((PlanetModel)otherBody).PlanetType == 
						PlanetModel.PlanetTypes.GasGiant || ((PlanetModel)otherBody).IsSolid()) && 
						ReduceHealth_SolidPlanetsAndGasGiants) {
						
						damageDone = otherBody.FractionalDamage(damageFactor * HealthReductionFraction_SolidPlanetsAndGasGiants, 
							this, out isKill);
					} else if (otherBody is PlanetModel && 
						((PlanetModel)otherBody).PlanetType != PlanetModel.PlanetTypes.GasGiant && 
						!((PlanetModel)otherBody).IsSolid() && ReduceHealth_OtherPlanets) {
						
						damageDone = otherBody.FractionalDamage(damageFactor * HealthReductionFraction_OtherPlanets, 
							this, out isKill);
					} else {
						// Flat damage is damageFactor times NotionalDamage: 0.625 with
						// NotionalDamage 40 gives 25.
						damageDone = otherBody.Damage(GetDamageAmount(), this, out isKill);
					}
					
					double fraction = currentTime / Lifetime;
					UpdateStatsForDamage(otherBody, damageDone, isKill, CountAsSplash, fraction);
				}
			}
		}
		
		private double GetDamageAmount() {
			return (damageFactor * NotionalDamage);
		}
		
		private double GetImpulseAmount() {
			return impulseFactor * NotionalImpulse;
		}
		
		
		public override string ToString() {
			return string.Format("[FieldModel: FieldType={0}, CountAsSplash={1}]", FieldType, CountAsSplash)
				+ "\r\n" + base.ToString() + ShotStats.ToString();
		}
		
		
	}
}
