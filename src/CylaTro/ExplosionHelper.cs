/*
 * Builds the short-lived objects that stand for an object blowing up, and packs circles inside a
 * larger circle. GetExplosionObjects asks the dying object to create a centre flash, a spread of
 * debris particles and, for shockwaves, a damaging field. It copies the dying object's ShotId onto
 * each one and returns them in a list for the caller to use. GetChildrenThatFit places circles one
 * at a time at random free spots. It grows each one in 2% steps until it would leave the outer
 * circle, crowd a placed circle or pass maxRadius, and stops early when no spot is found.
 */
using System;
using System.Collections.Generic;

namespace CylaTro {
    public class ExplosionHelper  {
    
        public enum ExplosionType {
            FireBall,
            Pop,
            DebrisBall,
            Shockwave,
            Sparkle
        }
    
        /// <summary>
        /// Passes relativePosition false, so the flash, debris and shockwave are all teleported
        /// onto the dying object.
        /// </summary>
        public static List<CelestialObject> GetExplosionObjects(CelestialObject dieingObject, 
                                                                ExplosionType explosionType, 
                                                                double notionalDamage, 
                                                                double radius, 
                                                                int numberOfBits) {
            return GetExplosionObjects(dieingObject, explosionType, notionalDamage, radius, numberOfBits, 
                false);
        }
        
        /// <summary>
        /// When relativePosition is true nothing is teleported onto the dying object, but each
        /// debris piece still gets its radial placement.
        /// </summary>
        public static List<CelestialObject> GetExplosionObjects(
                                                                CelestialObject dieingObject,
                                                                ExplosionType explosionType,
                                                                double notionalDamage,
                                                                double explosionRadius,
                                                                int numberOfBits,
                                                                bool relativePosition) {
                
            List<CelestialObject> outList = new List<CelestialObject>();

            bool includeShockwave = false;
            // Only FireBall, Shockwave and Pop set a debris count. DebrisBall and Sparkle keep
            // zero debris and no shockwave, so they yield at most the flash.
            int bodsToCreate = 0;
                
            //Set the variables based upon the explosion type
            if (explosionType == ExplosionType.FireBall) {
                includeShockwave = false;
                bodsToCreate = numberOfBits;
            } 
                
            //Shockwaves include debris and a shockwave
            if (explosionType == ExplosionType.Shockwave) {
                includeShockwave = true;
                bodsToCreate = numberOfBits;
            }
                
            if (explosionType == ExplosionType.Pop) {
                //Pops just have the cloud
                includeShockwave = false;
                bodsToCreate = numberOfBits;
            }
                
            //Add the little white flash in the center
            ParticleModel flashEnd = dieingObject.CreateParticle(ParticleModel.ParticleTypes.Blast);
            // The flash is added only when the factory returns one. It covers the whole explosion
            // radius and has zero inertial mass factor and zero velocity for its 25-unit lifetime.
            if (flashEnd != null) {
                flashEnd.ParticleType = ParticleModel.ParticleTypes.Blast;
                if (!relativePosition) {
                    flashEnd.TeleportTo(dieingObject);
                }
                flashEnd.Radius = explosionRadius;
                flashEnd.InertialMassFactor = 0.0;
                flashEnd.LifetimeLeft = 25.0;
                flashEnd.Is3D = true;
                flashEnd.ShotId = dieingObject.ShotId;
                flashEnd.SetVelocityRadial(0, 0, 0);
                outList.Add(flashEnd);
            }

            double explosionSpeed = 20;				
            double debrisRadius = 0.6;
                
            //Get an even but random(ish) distribution of angles for the debris
            List<double> anglesForChildren = GeomHelper.GetUnevenDistributionOfAngles(bodsToCreate);
            List<double> zAnglesForChildren = 	GeomHelper.GetUnevenDistributionOfAngles(bodsToCreate);
                
            for (int i = 0; i < bodsToCreate; i++) {
                //The bits of debris that fly off then explosion
                ParticleModel shotPart = dieingObject.CreateParticle(ParticleModel.ParticleTypes.Debris);
                shotPart.ParticleType = ParticleModel.ParticleTypes.Debris;
                if (!relativePosition) {
                    shotPart.TeleportTo(dieingObject);
                }
                // Radius and lifetime are drawn fresh for each piece, so pieces differ in size and
                // in how long they last.
                shotPart.Radius = Randomizer.LinearDouble(debrisRadius, debrisRadius / 2);
		
                shotPart.InertialMassFactor = 15;
                shotPart.Is3D = true;
                shotPart.LifetimeLeft = Randomizer.LinearRangeDouble(0, 45);
                shotPart.ShotId = dieingObject.ShotId;

                //Zangle makes them less or more 2d
                double zAngle = Randomizer.DoubleRangeWeighted(-Math.PI / 2.0 * 1.0, Math.PI / 2.0 * 1.0, 
                    2 * Math.PI / 4.0 - 2 * Math.PI / 4.0, 3);
                // Placement and velocity use the same pair of angles, so each piece starts off the
                // dying object's surface and is pushed along that same direction. The distance
                // adds 10% of the piece's radius: a dying radius of 5 and a piece radius of 0.5
                // give 5 + 0.55 = 5.55.
                shotPart.TeleportRadially(anglesForChildren[i], zAngle, 
                    dieingObject.Radius + shotPart.Radius * 1.1);
                shotPart.SetVelocityRadial(anglesForChildren[i], zAngle, 
                    Randomizer.LinearDouble(explosionSpeed, explosionSpeed * .8));
                outList.Add(shotPart);
            }
                
            if (includeShockwave) {
                // The shockwave's damage and impulse follow a two-point envelope over its 1.5
                // lifetime. Damage scales notionalDamage, while impulse scales a fixed 20.
                FieldModel shockwave = dieingObject.CreateField(FieldModel.FieldTypes.Shockwave);
                if (!relativePosition) {
                    shockwave.TeleportTo(dieingObject);
                }
                shockwave.NotionalDamage = notionalDamage;
                shockwave.NotionalImpulse = 20;
                shockwave.Lifetime = 1.5;
                shockwave.Is2D = dieingObject.Is2D;
                    
                // The list is assigned directly, not through AddExplosionPoint, so nothing is
                // sorted and Radius is not preset. The points must therefore be added in rising
                // timePoint order, as AdvanceTime's segment search needs.
                shockwave.ExplosionEnvelope = new List<FieldModel.ExplosionEnvelopePoint>();
                // pt1 comes from the default constructor, so its timePoint and radius are 0: the
                // wave starts as a point at full damage and impulse.
                FieldModel.ExplosionEnvelopePoint pt1 = new FieldModel.ExplosionEnvelopePoint();
                pt1.damageFactor = 1.0;
                pt1.impulseFactor = 1.0;
                    
                shockwave.ExplosionEnvelope.Add(pt1);
                // pt2 is declared without new, which C# accepts only because all four fields are
                // assigned before it is added.
                FieldModel.ExplosionEnvelopePoint pt2;
                pt2.damageFactor = .25;
                pt2.impulseFactor = 1.5;
		
                pt2.radius = explosionRadius;
                // timePoint is a fraction of Lifetime, so this point is reached at 1.5. At 0.75
                // the radius is explosionRadius/2, damageFactor is 0.625 and impulseFactor is
                // 1.25, an impulse of 25.
                pt2.timePoint = 1.0;
                    
                shockwave.ExplosionEnvelope.Add(pt2);
                    
                // The field carries the same owner, parent and shot identity as the object that
                // exploded.
                shockwave.OwningPlayer = dieingObject.OwningPlayer;
                shockwave.Parent = dieingObject;
                shockwave.ShotId = dieingObject.ShotId;
                outList.Add(shockwave);
            }				
				
            return outList;
        }
    
        
        
        //Returns a bunch of children the fit into the 
        //circle of radius centered at 0,0,0
        internal static List<DummyCelestialObject> GetChildrenThatFit(
                                                                        double radius, 
                                                                        int numberOfChildren, 
                                                                        double minDistance,
                                                                        double minRadius,
                                                                        double maxRadius,
                                                                        bool Is3D) {

            // The search circle shrinks by minRadius, so any centre found inside it leaves room
            // for a child of minRadius within the outer circle. For radius 10 and minRadius 1,
            // centres are sought within 9 of the origin.
            double tempRad = radius - minRadius;
            List<DummyCelestialObject> outList = new List<DummyCelestialObject>();
            DummyCelestialObject outer = new DummyCelestialObject(radius);
                
            //Early exit if youre too small
            if (radius < minRadius) {
                return outList;
            }
		
            DummyCelestialObject test = new DummyCelestialObject(tempRad);
            test.Is3D = Is3D;
            //Get all the children that fit
            for (int childCounter = 0; childCounter < numberOfChildren; childCounter++) {
                bool keepTryingLocations = true;
                double testX = 0;
                double testY = 0;
                double testZ = 0;

                //Find the position where they can do inside
                for (int testCounter = 0; testCounter < 500; testCounter++) {
                    testX = Randomizer.LinearRangeDouble(-tempRad, tempRad);	
                    testY = Randomizer.LinearRangeDouble(-tempRad, tempRad);
                    if (Is3D) {
                        testZ = Randomizer.LinearRangeDouble(-tempRad, tempRad);
                    } else {
                        testZ = 0.0;
                    }
					
                    //See if it fits inside
                    if (test.IsCollidingWith(testX, testY , testZ)) {
						
                        //See if it fits beside the last child
                        bool goodPosition = true;
                        foreach (DummyCelestialObject placedChild in outList) {
                            if (placedChild.IsCollidingWithMinD(testX, testY, testZ, minDistance + minRadius)) {
                                goodPosition = false;
                            }
                        }
						
                        if (goodPosition == false) {
                            continue;
                        } else {
                            keepTryingLocations = false;
                            break;
                        }
                    }
                }
                    
                // When all 500 tries fail, the result may hold fewer than numberOfChildren
                // circles.
                if (keepTryingLocations) {
                    //Couldnt find a good spot
                    //Return what we have so far
                    return outList;
                }				
                //We found a place to put it
                //Now make it bigger and bigger until it doesnt fit
                double radiusPercentageGrowth = 1.02;
                double testRadius = minRadius;
                DummyCelestialObject lastFittingChild = new DummyCelestialObject(testRadius);
                lastFittingChild.Is3D = Is3D;
                lastFittingChild.TeleportTo(testX, testY, testZ);
                DummyCelestialObject biggerTest = lastFittingChild.GetDummyClone();
                int escapeCounter = 0;
                while (true) {
                    keepTryingLocations = false;
                    // Each size must lie wholly inside the outer circle and keep minDistance from
                    // every placed child. The first size that fails either test ends growth.
                    if (outer.IsCompletelyCovering(biggerTest)) {
                        //See if it fits beside the last child
                        bool goodPosition = true;
                        foreach (DummyCelestialObject placedChild in outList) {
                            if (placedChild.IsCollidingWith(biggerTest, minDistance)) {
                                goodPosition = false;
                            }
                        }
						
                        if (goodPosition == false) {
                            break;
                        }
					
                        // lastFittingChild holds the last size that passed every check, so the size that
                        // failed is never added.
                        lastFittingChild = biggerTest.GetDummyClone();
                        biggerTest.Radius = biggerTest.Radius * radiusPercentageGrowth;
                        // A size above maxRadius stops growth before it is checked, so when
                        // minRadius is at most maxRadius the stored child never exceeds maxRadius.
                        if (biggerTest.Radius > maxRadius) {
                            break;
                        }
                        // The post-increment fires on the 502nd pass, and 1.02 to the 500th power
                        // is about 20,000, so this only matters for very large circles. When it
                        // fires, the child being grown is dropped.
                        if (escapeCounter ++ > 500) {
                            return outList;
                        }
					
                    } else {
                        break;
                    }
                }
				
                // The child is added only at its final size, so later children test their spacing
                // against that size.
                outList.Add(lastFittingChild);
            }
					
            return outList;
        }
    }
}
