using System;

namespace CylaTro
{
    /// <summary>
    /// Vector and collision maths on raw double components. All vectors are passed as three
    /// separate x, y, z values.
    /// </summary>
    public static class PhysicsHelper
    {
        public static void CrossProduct(double u1 , double u2 , double u3 , double v1 , double v2 , double v3 
                                        , out double Cross1 , out double Cross2 , out double Cross3)
        {
            // Right-handed cross product. For example, (1,0,0) x (0,1,0) gives (0,0,1).
            Cross1 = u2 * v3 - u3 * v2;
            Cross2 = u3 * v1 - u1 * v3;
            Cross3 = u1 * v2 - u2 * v1;
        }
        
        
        public static double DotProduct(double u1 , double u2 , double u3 , double v1 , double v2 , double v3)
        {
            return u1 * v1 + u2 * v2 + u3 * v3;
        }

          
        /// <summary>
        /// Scales the vector to unit length in place. A zero vector is left as it is so there is no
        /// divide by zero.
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
        /// Resolves a collision between two spheres using their current positions and velocities. R
        /// is the restitution applied to velocities relative to the centre of mass. alpha is the
        /// impact angle. With a nonzero skimAngle, velocities change only when the contact is a
        /// glancing skim. The two finalSpeedFactor arguments are not read in this method.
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
            
            // alpha is set on every return path below, which the out parameter requires.
            didSkim = false;
            double sumRadii = r1 + r2;
            double massRatio = m2 / m1;
            
            double w2, w3, w4, w5, w6, w7, w8, w9;
            double cm;
            double d, rd;
            double w10, w11, w12;
            double w13, w14, w17, w19;
            double w21, w22, w23, w24;
            bool comingTogether;
            
            double vecMomentumX , vecMomentumY , vecMomentumZ;
            
            // Velocity of the centre of mass. R scales each body's velocity about this value.
            vecMomentumX = (m1 * vx1 + m2 * vx2) / (m1 + m2);
            vecMomentumY = (m1 * vy1 + m2 * vy2) / (m1 + m2);
            vecMomentumZ = (m1 * vz1 + m2 * vz2) / (m1 + m2);
              
            // From here on, body 2's position is relative to body 1, and body 1's velocity is
            // relative to body 2.
            x2 -= x1;
            y2 -= y1;
            z2 -= z1;
            vx1 -= vx2;
            vy1 -= vy2;
            vz1 -= vz2;

            d = Math.Sqrt(x2 * x2 + y2 * y2 + z2 * z2);       /*distance between centres       */
            rd = Math.Sqrt(vx1 * vx1 + vy1 * vy1 + vz1 * vz1);
            
            // If there is no relative motion there is no impact to resolve, so alpha stays 0.
            if(rd == 0.0)                      /*relative speed                 */
            {
                alpha = 0.0;
                return;
            }
              
            // Polar (w2) and azimuth (w3) angles of the line between centres. Atan2 is skipped
            // when x and y are both 0, because the azimuth is undefined there.
            w2 = Math.Acos(z2/d);
            if(x2 == 0.0 && y2 == 0.0)
            {
                w3 = 0.0;
            }
            else
            {
                w3 = Math.Atan2(y2 , x2);
            }
            
            w4 = Math.Sin(w2);
            w5 = Math.Cos(w2);
            w6 = Math.Sin(w3);
            w7 = Math.Cos(w3);
            
            // Relative velocity rotated into a frame whose axis runs along the line between
            // centres. w21 is the component along that axis.
            w17 = w5 * w7 * vx1 + w5 * w6 * vy1 - w4 * vz1;
            w19 = w7 * vy1 - w6 * vx1;
            w21 = w4 * w7 * vx1 + w4 * w6 * vy1 + w5 * vz1;
            
            w8 = w21/rd;
            // Rounding can push the cosine just outside [-1, 1], and then Acos would return NaN.
            if(w8 > 1.0)
            {
                w8 = 1.0;
            }
            else if(w8 < -1.0)
            {
                w8 = -1.0;
            }
            w9 = Math.Acos(w8);
            
            if(w17 == 0.0  && w19 == 0.0)
            {
                w10 = 0.0;
            }
            else
            {
                w10 = Math.Atan2(w19 , w17);
            }
            
            // Sine of the impact angle, found from the miss distance divided by the sum of the
            // radii.
            cm = d*Math.Sin(w9)/sumRadii;
            
            // The bodies are moving apart (angle over 90 degrees), or their paths do not meet.
            // There is no impact.
            if((w9 > Math.PI/2.0)||(Math.Abs(cm) > 1.0))
            {
                alpha = 0.0;
                return;
            }
            
            alpha = Math.Asin(-cm);
            // Past pi/2 - skimAngle the hit counts as a skim. With a nonzero skimAngle, a head-on
            // hit returns here with its velocities unchanged.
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
            
            w11 = Math.Sin(w10);
            w12 = Math.Cos(w10);
            
            w13 = Math.Tan(w9 + alpha);
            // Momentum exchange in the rotated frame, weighted by massRatio = m2/m1.
            w14 = 2.0*(w21 + w13*(w12*w17 + w11*w19))/((1.0+w13*w13) * (1.0+massRatio));
            w22 = w14;
            
            w23 = w13 * w12 * w14;
            w24 = w13 * w11 * w14;
            
            w21 -= massRatio * w22;
            w17 -= massRatio * w23;
            w19 -= massRatio * w24;
            
            // The approach test runs on the relative vectors, before they are rotated back to
            // world axes.
            comingTogether = (vx1 * x2 + vy1 * y2 + vz1 * z2 > 0.0);
            
            // Rotates back to world axes and adds body 2's original velocity.
            vx1 = w5 * w7 * w17 - w6 * w19 + w4 * w7 * w21 + vx2;
            vy1 = w5 * w6 * w17 + w7 * w19 + w4 * w6 * w21 + vy2;
            vz1 = w5 * w21 - w4 * w17 + vz2;
            
            vx2 = w5 * w7 * w23 - w6 * w24 + w4 * w7 * w22 + vx2;
            vy2 = w5 * w6 * w23 + w7 * w24 + w4 * w6 * w22 + vy2;
            vz2 = w5 * w22 - w4 * w23 + vz2;

            // New velocities are written only when the bodies are approaching. Restitution R then
            // shrinks their motion relative to the centre of mass. For example, R = 0.5 halves
            // each body's speed in the centre-of-mass frame.
            if(comingTogether)     /*coming together     */
            {
                vx1 = (vx1 - vecMomentumX)*R + vecMomentumX;
                vy1 = (vy1 - vecMomentumY)*R + vecMomentumY;
                vz1 = (vz1 - vecMomentumZ)*R + vecMomentumZ;
                
                vx2 = (vx2 - vecMomentumX)*R + vecMomentumX;
                vy2 = (vy2 - vecMomentumY)*R + vecMomentumY;
                vz2 = (vz2 - vecMomentumZ)*R + vecMomentumZ;
            
                // A body with an inertial mass factor of zero or less is treated as fixed. Z
                // velocity is written only for 3D bodies.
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
            double db = r1 + r2;            /*sum of the radii                                       */
            double massRatio = m2 / m1;
            double cm, d, rd;
            double p, q, r, s, t, v, w, x, y, aa, bb, cc, dd, ee, ff, gg;
            double hh, jj, kk, ll, mm, nn;
            
            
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

            p = Math.Acos(z2/d);
            if(x2 == 0.0 && y2 == 0.0)
            {
                q = 0.0;
            }
            else
            {
                q = Math.Atan2(y2 , x2);
            }
            
            r = Math.Sin(p);
            s = Math.Cos(p);
            t = Math.Sin(q);
            v = Math.Cos(q);
            w = s*v*vx1 + s*t*vy1 - r*vz1;
            x = v*vy1 - t*vx1;
            y = r*v*vx1 + r*t*vy1 + s*vz1;

            aa = y / rd;
            if(aa > 1.0)
            {
                aa = 1.0;
            }
            else if(aa < -1.0)
            {
                aa = -1.0;
            }
            bb = Math.Acos(aa);
            
            if(w == 0.0 && x == 0.0)
            {
                cc = 0.0;
            }
            else
            {
                cc = Math.Atan2(x , w);
            }
            
            cm = d*Math.Sin(bb)/db;
            if((bb > pi/2)||(Math.Abs(cm) > 1.0))
            {
                // Restores the world-frame values before returning on a miss.
                x2 = x2 + x1;
                y2 = y2 + y1;
                z2 = z2 + z1;
                
                vx1 = vx1 + vx2;
                vy1 = vy1 + vy2;
                vz1 = vz1 + vz2;
                
                error = 1;
                return;
            }
                    
            dd = Math.Asin(-cm);
            ee = cc;
            ff = Math.Sin(ee);
            gg = Math.Cos(ee);
            // Time until contact. It is the closest-approach distance minus the offset at which
            // the surfaces touch, divided by the relative speed.
            hh = (d*Math.Cos(bb) - db*Math.Sqrt(1-cm*cm))/rd;
            
            
            // Moves both bodies forward by hh along their world velocities to the point of
            // contact.
            x2 = x2 + vx2*hh + x1;
            y2 = y2 + vy2*hh + y1;
            z2 = z2 + vz2*hh + z1;
            
            x1 = (vx1 + vx2) * hh + x1;
            y1 = (vy1 + vy2) * hh + y1;
            z1 = (vz1 + vz2) * hh + z1;
            
            jj = Math.Tan(bb + dd);
            kk = 2*(y + jj*(gg*w + ff*x))/((1.0+jj*jj)*(1.0+massRatio));
            mm = kk;
            
            ll = jj * gg * kk;
            nn = jj * ff * kk;
            
            y = y - massRatio * mm;
            w = w - massRatio * ll;
            x = x - massRatio * nn;
            vx1 = s*v*w - t*x + r*v*y + vx2;
            vy1 = s*t*w + v*x + r*t*y + vy2;
            vz1 = s*y - r*w + vz2;
            vx2 = s * v * ll - t * nn + r * v * mm + vx2;
            vy2 = s * t * ll + v * nn + r * t * mm + vy2;
            vz2 = s * mm - r * ll + vz2;
            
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
