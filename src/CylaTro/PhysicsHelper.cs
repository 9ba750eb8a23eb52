/*
 * Vector maths and collision response for bodies in 3D. InelasticCollision reads masses, radii,
 * positions and velocities from two CelestialObject instances, decides whether body one's path
 * meets body two, and writes new velocities back onto both; Collision3D does the same on raw
 * values passed by ref and also moves both bodies to the moment of contact. Both rotate the
 * relative velocity into a frame whose z axis runs along the line between centres, apply the
 * impulse there, rotate back, then scale each velocity about the centre-of-mass velocity by R.
 */
using System;

namespace CylaTro
{
    public static class PhysicsHelper
    {
        /// <summary>
        /// Right-handed cross product u × v; for u=(1,0,0) and v=(0,1,0) it gives (0,0,1).
        /// </summary>
        public static void CrossProduct(double u1 , double u2 , double u3 , double v1 , double v2 , double v3 
                                        , out double Cross1 , out double Cross2 , out double Cross3)
        {
            Cross1 = u2 * v3 - u3 * v2;
            Cross2 = u3 * v1 - u1 * v3;
            Cross3 = u1 * v2 - u2 * v1;
        }
        
        
        public static double DotProduct(double u1 , double u2 , double u3 , double v1 , double v2 , double v3)
        {
            return u1 * v1 + u2 * v2 + u3 * v3;
        }

          
        /// <summary>
        /// Scales the vector to unit length in place; a zero vector is left as it is instead of
        /// being divided by zero.
        /// </summary>
        public static void Normalise(ref double X , ref double Y , ref double Z)
        {
            double rmag = Math.Sqrt(X * X + Y * Y + Z * Z);
            if(rmag == 0.0)
            {
                return;
            }
            X /= rmag;
            Y /= rmag;
            Z /= rmag;
        }
        
        /// <summary>
        /// alpha returns the impact angle, or 0 when there is no relative motion or the paths miss.
        /// didSkim is set only when skimAngle is non-zero and the hit is glancing. With
        /// onlyGetAlpha true no velocity changes. Velocities are written only when the bodies are
        /// approaching, and only onto bodies whose InertialMassFactor is above zero.
        /// </summary>
        public static void InelasticCollision(CelestialObject thisBody, CelestialObject otherBody
                     , double R , double finalSpeedFactorThisBody , double finalSpeedFactorOtherBody
                     , double skimAngle , out bool didSkim
                     , out double alpha , bool onlyGetAlpha)
        {
            //If the user has made InertialMassFactor zero, then, due to dividing by zero, think of
            //InertialMassFactor as 0.00000001
            double m1 = thisBody.Mass / (thisBody.InertialMassFactor + 0.00000001);
            double m2 = otherBody.Mass / (otherBody.InertialMassFactor + 0.00000001);
            double r1 = thisBody.Radius;
            double r2 = otherBody.Radius;
            
            double x1 = thisBody.X;
            double y1 = thisBody.Y;
            double z1 = thisBody.Z;
            
            double x2 = otherBody.X;
            double y2 = otherBody.Y;
            double z2 = otherBody.Z;
            
            double vx1 = thisBody.DeltaX;
            double vy1 = thisBody.DeltaY;
            double vz1 = thisBody.DeltaZ;
            
            double vx2 = otherBody.DeltaX;
            double vy2 = otherBody.DeltaY;
            double vz2 = otherBody.DeltaZ;
            
            didSkim = false;
            double sumRadii = r1 + r2;
            double massRatio = m2 / m1;
            
            double polarAngle, azimuthAngle, sinPolar, cosPolar, sinAzimuth, cosAzimuth, cosVelocityAngle, velocityAngle;
            double cm;
            double d, rd;
            double velocityAzimuth, sinVelocityAzimuth, cosVelocityAzimuth;
            double tanImpact, vz2Change, vx1Rotated, vy1Rotated;
            double vz1Rotated, vz2Rotated, vx2Rotated, vy2Rotated;
            bool comingTogether;
            
            double vecMomentumX , vecMomentumY , vecMomentumZ;
            
            // Centre-of-mass velocity, taken from world velocities before they are made relative.
            // Scaling each velocity about it by R keeps total momentum, since m1(v1−V)+m2(v2−V) is
            // zero.
            vecMomentumX = (m1 * vx1 + m2 * vx2) / (m1 + m2);
            vecMomentumY = (m1 * vy1 + m2 * vy2) / (m1 + m2);
            vecMomentumZ = (m1 * vz1 + m2 * vz2) / (m1 + m2);
              
            // From here body one sits at the origin with x2..z2 as body two's offset, and vx1..vz1
            // are body one's velocity relative to body two; vx2..vz2 still hold body two's world
            // velocity for the rotation back.
            x2 -= x1;
            y2 -= y1;
            z2 -= z1;
            vx1 -= vx2;
            vy1 -= vy2;
            vz1 -= vz2;

            d = Math.Sqrt(x2 * x2 + y2 * y2 + z2 * z2);       /*distance between centres       */
            rd = Math.Sqrt(vx1 * vx1 + vy1 * vy1 + vz1 * vz1);
            
            // With no relative speed the bodies cannot meet, and rd would divide by zero below, so
            // nothing is changed.
            if(rd == 0.0)                      /*relative speed                 */
            {
                alpha = 0.0;
                return;
            }
              
            // Polar and azimuth angles of the line between centres. Atan2 is skipped
            // when x and y are both 0, because the azimuth is undefined there.
            polarAngle = Math.Acos(z2/d);
            if(x2 == 0.0 && y2 == 0.0)
            {
                azimuthAngle = 0.0;
            }
            else
            {
                azimuthAngle = Math.Atan2(y2 , x2);
            }
            
            sinPolar = Math.Sin(polarAngle);
            cosPolar = Math.Cos(polarAngle);
            sinAzimuth = Math.Sin(azimuthAngle);
            cosAzimuth = Math.Cos(azimuthAngle);
            
            // Relative velocity rotated into a frame whose axis runs along the line between
            // centres. vz1Rotated is the component along that axis.
            vx1Rotated = cosPolar * cosAzimuth * vx1 + cosPolar * sinAzimuth * vy1 - sinPolar * vz1;
            vy1Rotated = cosAzimuth * vy1 - sinAzimuth * vx1;
            vz1Rotated = sinPolar * cosAzimuth * vx1 + sinPolar * sinAzimuth * vy1 + cosPolar * vz1;
            
            // Cosine of the angle between the relative velocity and the line of centres; rounding
            // can push it just past ±1, where Acos returns NaN, hence the clamp.
            cosVelocityAngle = vz1Rotated/rd;
            if(cosVelocityAngle > 1.0)
            {
                cosVelocityAngle = 1.0;
            }
            else if(cosVelocityAngle < -1.0)
            {
                cosVelocityAngle = -1.0;
            }
            velocityAngle = Math.Acos(cosVelocityAngle);
            
            if(vx1Rotated == 0.0  && vy1Rotated == 0.0)
            {
                velocityAzimuth = 0.0;
            }
            else
            {
                velocityAzimuth = Math.Atan2(vy1Rotated , vx1Rotated);
            }
            
            // cm is the miss distance d·sin(angle) as a fraction of the summed radii. Example:
            // d=2, radii summing to 2 and an angle of 30° give cm=0.5, a hit; cm above 1 means the
            // path passes wide.
            cm = d*Math.Sin(velocityAngle)/sumRadii;
            
            // An angle above 90° means the relative velocity points away from body two, so there
            // is no impact.
            if((velocityAngle > Math.PI/2.0)||(Math.Abs(cm) > 1.0))
            {
                alpha = 0.0;
                return;
            }
            
            // For the example above alpha = asin(−0.5) = −π/6; a head-on hit gives 0 and a grazing
            // hit nears ±π/2.
            alpha = Math.Asin(-cm);
            // With skimAngle non-zero only glancing hits go on: for skimAngle 0.2 the cutoff is
            // π/2−0.2 ≈ 1.37, so alpha of −π/6 (size about 0.52) returns in the else branch with
            // didSkim false and no velocity change.
            if((skimAngle != 0.0) && (Math.Abs(alpha) > Math.PI/2 - skimAngle))
            {
                didSkim = true;
            }
            else if(skimAngle != 0.0)
            {
                return;
            }
            
            if(onlyGetAlpha)
            {
               return; 
            }
            
            sinVelocityAzimuth = Math.Sin(velocityAzimuth);
            cosVelocityAzimuth = Math.Cos(velocityAzimuth);
            
            tanImpact = Math.Tan(velocityAngle + alpha);
            // Body two's velocity change along the line of centres in the rotated frame, where
            // body two is at rest; the (1+massRatio) term shares the impulse by mass.
            vz2Change = 2.0*(vz1Rotated + tanImpact*(cosVelocityAzimuth*vx1Rotated + sinVelocityAzimuth*vy1Rotated))/((1.0+tanImpact*tanImpact) * (1.0+massRatio));
            vz2Rotated = vz2Change;
            
            // Tangential parts of body two's change, set along the relative velocity's azimuth in
            // the rotated frame.
            vx2Rotated = tanImpact * cosVelocityAzimuth * vz2Change;
            vy2Rotated = tanImpact * sinVelocityAzimuth * vz2Change;
            
            // Body one loses massRatio times body two's gain, so m1·Δv1 = −m2·Δv2.
            vz1Rotated -= massRatio * vz2Rotated;
            vx1Rotated -= massRatio * vx2Rotated;
            vy1Rotated -= massRatio * vy2Rotated;
            
            // Must run before vx1..vz1 are overwritten below; a positive dot of relative velocity
            // and offset means body one is heading toward body two.
            comingTogether = (vx1 * x2 + vy1 * y2 + vz1 * z2 > 0.0);
            
            // Rotate back to world axes and add body two's original velocity; these lines must
            // come before vx2..vz2 are reassigned, since they read the original values.
            vx1 = cosPolar * cosAzimuth * vx1Rotated - sinAzimuth * vy1Rotated + sinPolar * cosAzimuth * vz1Rotated + vx2;
            vy1 = cosPolar * sinAzimuth * vx1Rotated + cosAzimuth * vy1Rotated + sinPolar * sinAzimuth * vz1Rotated + vy2;
            vz1 = cosPolar * vz1Rotated - sinPolar * vx1Rotated + vz2;
            
            // Each line overwrites only its own component, so the next lines still read body two's
            // original vy2 and vz2.
            vx2 = cosPolar * cosAzimuth * vx2Rotated - sinAzimuth * vy2Rotated + sinPolar * cosAzimuth * vz2Rotated + vx2;
            vy2 = cosPolar * sinAzimuth * vx2Rotated + cosAzimuth * vy2Rotated + sinPolar * sinAzimuth * vz2Rotated + vy2;
            vz2 = cosPolar * vz2Rotated - sinPolar * vx2Rotated + vz2;

            if(comingTogether)     /*coming together     */
            {
                // R scales velocity about the centre-of-mass velocity: R=1 keeps the rebound
                // speed, while R=0.96 turns a speed of 10 relative to that velocity into 9.6.
                vx1 = (vx1 - vecMomentumX)*R + vecMomentumX;
                vy1 = (vy1 - vecMomentumY)*R + vecMomentumY;
                vz1 = (vz1 - vecMomentumZ)*R + vecMomentumZ;
                
                vx2 = (vx2 - vecMomentumX)*R + vecMomentumX;
                vy2 = (vy2 - vecMomentumY)*R + vecMomentumY;
                vz2 = (vz2 - vecMomentumZ)*R + vecMomentumZ;
            
                // DeltaZ is written only when Is3D is true; other bodies keep their DeltaZ.
                if(thisBody.InertialMassFactor > 0.0)
                {
                    thisBody.DeltaX = vx1;
                    thisBody.DeltaY = vy1;
                    if(thisBody.Is3D)
                    {
                        thisBody.DeltaZ = vz1;
                    }
                } //else - it's an immovable object anyway, no point doing anything.
                
                          
                if(otherBody.InertialMassFactor > 0.0)
                {
                    otherBody.DeltaX = vx2;
                    otherBody.DeltaY = vy2;
                    if(otherBody.Is3D)
                    {
                        otherBody.DeltaZ = vz2;
                    }
                } //again - if it has no inertia there's no point doing anything else.
            }
        }
        
        /// <summary>
        /// Older form of the collision solver that works on raw values. On an impact it moves both
        /// positions to the point of contact and sets the post-collision velocities. error is 0
        /// after an impact, 1 after a miss or with no relative speed, and 2 for overlapping bodies.
        /// </summary>
        public static void Collision3D(double R
                    , double m1 , double m2
                    , double r1 , double r2
                    , ref double x1 , ref double y1 , ref double z1
                    , ref double x2 , ref double y2 , ref double z2
                    , ref double vx1 , ref double vy1 , ref double vz1
                    , ref double vx2 , ref double vy2 , ref double vz2
                    , out int error)
        {
            double pi = Math.Acos(-1.0);          /*ratio of circumfrence of circle to diameter                            */
            error = 0;             /*is set to zero before anything is done to indicate no error           */
            double sumRadii = r1 + r2;            /*sum of the radii                                       */
            double massRatio = m2 / m1;
            double cm, d, rd;
            double polarAngle, azimuthAngle, sinPolar, cosPolar, sinAzimuth, cosAzimuth, vx1Rotated, vy1Rotated, vz1Rotated, cosVelocityAngle, velocityAngle, velocityAzimuth, alpha, impactAzimuth, sinImpactAzimuth, cosImpactAzimuth;
            double timeToContact, tanImpact, vz2Change, vx2Rotated, vz2Rotated, vy2Rotated;
            
            
            double vecMomentumX , vecMomentumY , vecMomentumZ;
            
            vecMomentumX = (m1 * vx1 + m2 * vx2) / (m1 + m2);
            vecMomentumY = (m1 * vy1 + m2 * vy2) / (m1 + m2);
            vecMomentumZ = (m1 * vz1 + m2 * vz2) / (m1 + m2);
            
            x2 -= x1;          /*relative to body 1's center, body 2 is centered at x2,y2,z2          */
            y2 -= y1;
            z2 -= z1;
            vx1 -= vx2;        /*relative to body 2, body1 is moving at vx1,vy1,vz1                   */
            vy1 -= vy2;
            vz1 -= vz2;

            // Overlap is tested before zero speed, so overlapping bodies report error 2 even when
            // they are not moving relative to each other.
            d = Math.Sqrt(x2 * x2 + y2 * y2 + z2 * z2);       /*distance between centres           */
            rd = Math.Sqrt(vx1 * vx1 + vy1 * vy1 + vz1 * vz1);         /*relative speed                     */

            // Overlapping bodies are left exactly as they were passed in: the world-frame values
            // are restored before returning.
            if(d < (r1 + r2))    /*sometimes overlap                  */
            {
                x2 = x2 + x1;
                y2 = y2 + y1;
                z2 = z2 + z1;
                
                vx1 = vx1 + vx2;
                vy1 = vy1 + vy2;
                vz1 = vz1 + vz2;
                
                error = 2;
                return;
            }
            // As above, the world-frame values are restored before returning.
            if(rd == 0)                /*if relative speed zero return *
                                 * as error                          */
            {
                x2 = x2 + x1;
                y2 = y2 + y1;
                z2 = z2 + z1;
                
                vx1 = vx1 + vx2;
                vy1 = vy1 + vy2;
                vz1 = vz1 + vz2;
                
                error = 1;
                return;
            }
            /*transformation matrix via Euler angles        */

            polarAngle = Math.Acos(z2/d);
            if(x2 == 0.0 && y2 == 0.0)
            {
                azimuthAngle = 0.0;
            }
            else
            {
                azimuthAngle = Math.Atan2(y2 , x2);
            }
            
            sinPolar = Math.Sin(polarAngle);
            cosPolar = Math.Cos(polarAngle);
            sinAzimuth = Math.Sin(azimuthAngle);
            cosAzimuth = Math.Cos(azimuthAngle);
            vx1Rotated = cosPolar*cosAzimuth*vx1 + cosPolar*sinAzimuth*vy1 - sinPolar*vz1;
            vy1Rotated = cosAzimuth*vy1 - sinAzimuth*vx1;
            vz1Rotated = sinPolar*cosAzimuth*vx1 + sinPolar*sinAzimuth*vy1 + cosPolar*vz1;

            cosVelocityAngle = vz1Rotated / rd;
            if(cosVelocityAngle > 1.0)
            {
                cosVelocityAngle = 1.0;
            }
            else if(cosVelocityAngle < -1.0)
            {
                cosVelocityAngle = -1.0;
            }
            velocityAngle = Math.Acos(cosVelocityAngle);
            
            if(vx1Rotated == 0.0 && vy1Rotated == 0.0)
            {
                velocityAzimuth = 0.0;
            }
            else
            {
                velocityAzimuth = Math.Atan2(vy1Rotated , vx1Rotated);
            }
            
            // Same miss test as InelasticCollision; on a miss or a receding path the inputs are
            // restored and error is 1.
            cm = d*Math.Sin(velocityAngle)/sumRadii;
            if((velocityAngle > pi/2)||(Math.Abs(cm) > 1.0))
            {
                x2 = x2 + x1;
                y2 = y2 + y1;
                z2 = z2 + z1;
                
                vx1 = vx1 + vx2;
                vy1 = vy1 + vy2;
                vz1 = vz1 + vz2;
                
                error = 1;
                return;
            }
                    
            alpha = Math.Asin(-cm);
            impactAzimuth = velocityAzimuth;
            sinImpactAzimuth = Math.Sin(impactAzimuth);
            cosImpactAzimuth = Math.Cos(impactAzimuth);
            // Time until the surfaces touch: the distance along the path to contact divided by
            // relative speed. Head-on, with d=5, radii summing to 2 and rd=1, cm is 0 and the time
            // is (5−2)/1 = 3.
            timeToContact = (d*Math.Cos(velocityAngle) - sumRadii*Math.Sqrt(1-cm*cm))/rd;
            
            
            // Moves both bodies forward by timeToContact along their world velocities to the
            // point of contact.
            x2 = x2 + vx2*timeToContact + x1;
            y2 = y2 + vy2*timeToContact + y1;
            z2 = z2 + vz2*timeToContact + z1;
            
            // vx1 is relative to body two, so vx1+vx2 is body one's world velocity.
            x1 = (vx1 + vx2) * timeToContact + x1;
            y1 = (vy1 + vy2) * timeToContact + y1;
            z1 = (vz1 + vz2) * timeToContact + z1;
            
            tanImpact = Math.Tan(velocityAngle + alpha);
            vz2Change = 2*(vz1Rotated + tanImpact*(cosImpactAzimuth*vx1Rotated + sinImpactAzimuth*vy1Rotated))/((1.0+tanImpact*tanImpact)*(1.0+massRatio));
            vz2Rotated = vz2Change;
            
            vx2Rotated = tanImpact * cosImpactAzimuth * vz2Change;
            vy2Rotated = tanImpact * sinImpactAzimuth * vz2Change;
            
            vz1Rotated = vz1Rotated - massRatio * vz2Rotated;
            vx1Rotated = vx1Rotated - massRatio * vx2Rotated;
            vy1Rotated = vy1Rotated - massRatio * vy2Rotated;
            vx1 = cosPolar*cosAzimuth*vx1Rotated - sinAzimuth*vy1Rotated + sinPolar*cosAzimuth*vz1Rotated + vx2;
            vy1 = cosPolar*sinAzimuth*vx1Rotated + cosAzimuth*vy1Rotated + sinPolar*sinAzimuth*vz1Rotated + vy2;
            vz1 = cosPolar*vz1Rotated - sinPolar*vx1Rotated + vz2;
            vx2 = cosPolar * cosAzimuth * vx2Rotated - sinAzimuth * vy2Rotated + sinPolar * cosAzimuth * vz2Rotated + vx2;
            vy2 = cosPolar * sinAzimuth * vx2Rotated + cosAzimuth * vy2Rotated + sinPolar * sinAzimuth * vz2Rotated + vy2;
            vz2 = cosPolar * vz2Rotated - sinPolar * vx2Rotated + vz2;
            
            // Unlike InelasticCollision, R is applied here with no test that the bodies are
            // approaching.
            vx1 = (vx1 - vecMomentumX)*R + vecMomentumX;
            vy1 = (vy1 - vecMomentumY)*R + vecMomentumY;
            vz1 = (vz1 - vecMomentumZ)*R + vecMomentumZ;
            
            vx2 = (vx2 - vecMomentumX)*R + vecMomentumX;
            vy2 = (vy2 - vecMomentumY)*R + vecMomentumY;
            vz2 = (vz2 - vecMomentumZ)*R + vecMomentumZ;
            
            return;
        }
    }
}
