/*
 * Static helpers for angles and for turning polar values into Cartesian ones. They build lists of
 * angles around a full circle, either evenly spaced from a start angle or jittered within equal
 * slots. They also turn a radius and one or two angles into X, Y and Z. In 3D, theta turns within
 * the XY plane and phi lifts the point out of it, so the XY radius is R times cos(phi). In 2D, phi
 * is ignored.
 */
using System;
using System.Collections.Generic;

namespace CylaTro
{
    public static class GeomHelper
    {
        public const double FullCircleRad = 2 * Math.PI;
        public const double FullCircleDeg = 360;
        public const double RadToDeg = 360.0 / (2 * Math.PI);
        public const double DegToRad = 2 * Math.PI / 360;
        /// <summary>
        /// Scratch value shared by all 3D conversions; after each such call it holds that call's
        /// XY-plane radius, R times cos(phi).
        /// </summary>
        public static double tempR;

        /// <summary>
        /// Note: this does not always distribute evenly -- there's enough randomness to make things
        ///  interesting, though.  Some of the numbers are more likely to be on different sorts of
        ///  grids than others.
        /// </summary>
        /// <param name="number">Number of angles to return</param>
        /// <returns>List of angles 0-2pi</returns>
        public static List<double> GetUnevenDistributionOfAngles(int number)
        {
            List<double> retval = new List<double>();
            for (int i = 0; i < number; ++i)
            {
                // Angle i starts at slot centre i times 2pi/number and moves by up to half a slot
                // either way. With number 4 the slots are 0, pi/2, pi and 3pi/2, each shifted by
                // up to pi/4, so the first may fall below zero and is wrapped up. A number of zero
                // or less gives an empty list.
                double initialAngle = 0 + (i + Randomizer.LinearRangeDouble(-0.5, 0.5)) * FullCircleRad / number;
                while (initialAngle > FullCircleRad) { initialAngle -= FullCircleRad; }
                while (initialAngle < 0) { initialAngle += FullCircleRad; }
                retval.Add(initialAngle);
            }
            return retval;
        }

        /// <summary>
        /// Adds to the existing coordinates instead of replacing them, so calls can be chained to
        /// build up an offset; in 2D, Z is left as it was.
        /// </summary>
        public static void AddPolarToCart(ref double X, ref double Y, ref double Z, double R, double theta, double phi,
                                          bool Is3D)
        {
            if (Is3D)
            {
                tempR = R * Math.Cos(phi);
                Z += R * Math.Sin(phi);
                X += tempR * Math.Cos(theta);
                Y += tempR * Math.Sin(theta);
            }
            else
            {
                X += R * Math.Cos(theta);
                Y += R * Math.Sin(theta);
            }

        }

        public static void PolarToCart(out double X, out double Y, out double Z, double R, double theta, double phi,
                                       bool Is3D)
        {
            if (Is3D)
            {
                tempR = R * Math.Cos(phi);
                Z = R * Math.Sin(phi);
                X = tempR * Math.Cos(theta);
                Y = tempR * Math.Sin(theta);
            }
            else
            {
                // Unlike AddPolarToCart, the 2D case writes Z as zero, because out parameters must
                // be assigned.
                Z = 0;
                X = R * Math.Cos(theta);
                Y = R * Math.Sin(theta);
            }
        }

        public static void PolarToCart(out float X, out float Y, out float Z, double R, double theta, double phi,
                                       bool Is3D)
        {
            if (Is3D)
            {
                tempR = R * Math.Cos(phi);
                // Computes in double and narrows each result to float.
                Z = (float)(R * Math.Sin(phi));
                X = (float)(tempR * Math.Cos(theta));
                Y = (float)(tempR * Math.Sin(theta));
            }
            else
            {
                Z = 0;
                X = (float)(R * Math.Cos(theta));
                Y = (float)(R * Math.Sin(theta));
            }
        }

        public static double ConvertRadiansToDegrees(double angleInRad)
        {
            return angleInRad * RadToDeg;
        }

        public static double ConvertDegreesToRad(double angleInDeg)
        {
            return angleInDeg * DegToRad;
        }

        public static void GetXYFromAngleDistance(double angle, double distance, out double X, out double Y)
        {
            X = distance * Math.Cos(angle);
            Y = distance * Math.Sin(angle);
        }

        public static List<double> GetEvenDistributionOfAngles(int number, double initialAngle)
        {
            List<double> retval = new List<double>();
            for (int i = 0; i < number; ++i)
            {
                // With number 3 and initialAngle 5, the angles are 5, about 7.09 wrapped to 0.81,
                // and about 9.19 wrapped to 2.91. Only values above 2pi are wrapped, so a negative
                // initialAngle stays negative.
                double angle = initialAngle + i * FullCircleRad / number;
                while (angle > FullCircleRad) { angle -= FullCircleRad; }
                retval.Add(angle);
            }
            return retval;
        }


        public static double RandomAngle()
        {
            return Randomizer.LinearRangeDouble(0, FullCircleRad);
        }
    }
}
