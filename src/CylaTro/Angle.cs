/*
 * Converts angles between degrees and radians by the ratio pi to 180, so 90 degrees gives pi/2.
 */
using System;

namespace CylaTro
{
    public static class Angle
    {
        internal static double ToRadians(double angleInDegrees)
        {
            return (angleInDegrees / 180.0) * Math.PI;
        }

        internal static double ToDegrees(double angleInRad)
        {
            
            return (angleInRad / Math.PI)*180.0;
        }
    }
}
