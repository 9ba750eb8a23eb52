using System;
using System.Collections.Generic;

namespace CylaTro
{
    /// <summary>
    /// Random number generator and probability tools for the core library and games.
    /// This is a static system and references a single <see cref="Random"/> object within 
    /// this class.
    /// </summary>
    public static class Randomizer
    {
        public static Random random = new Random();
        //statics for double

        /// <summary>
        /// return.Range(mean-variance TO mean+variance) 
        /// </summary>
        /// <param name="mean"></param>
        /// <param name="variance"></param>
        /// <returns></returns>
        public static double LinearDouble(double mean, double variance)
        {
            // NextDouble is in [0,1), so the result is in [mean-variance, mean+variance).
            return random.NextDouble() * 2 * variance - variance + mean;
        }

        public static double LinearUnity()
        {
            return random.NextDouble();
        }

        public static double LinearRangeDouble(double low, double high)
        {
            return random.NextDouble() * (high - low) + low;
        }

        public static double NormalDouble(double mean, double variance)
        {
            var rn1 = random.NextDouble();
            var rn2 = random.NextDouble();
            // This is a standard normal sample (Box-Muller), so variance below scales one standard
            // deviation.
            var s = -Math.Sqrt(-2 * Math.Log(rn1)) * Math.Cos(2 * Math.PI * rn2);

            return s * variance + mean;
        }
        public static double DoubleRangeWeighted(double min, double max, double target, int attempts)
        {
            var r = LinearRangeDouble(min, max);

            // Same closest-to-target selection as RandomInt; ties keep the earlier draw.
            for (int i = 0; i < attempts - 1; i++)
            {
                var t = LinearRangeDouble(min, max);
                if (Math.Abs(target - t) < Math.Abs(target - r))
                {
                    r = t;
                }
            }

            return r;
        }
        //statics for int
        public static int LinearRangeOfInt(int low, int high)
        {
            // Both ends are inclusive: (3,5) calls Next(3), giving 0..2, then adds 3 to give 3..5.
            // Next throws for a negative argument, so low must not exceed high by more than one.
            return random.Next(high - low + 1) + low;
        }

        public static List<double> GetUnevenDistributionOfTurnTimes(int number, double turns)
        {
            var list = new List<double>();
            for (int i = 0; i < number; i++)
            {
                // Slot i is jittered by up to half a slot and scaled by turns/number. For number 4
                // and turns 8, slot 0 lies in [-1,1), so the first value can be negative. A number
                // of 0 returns an empty list without dividing.
                list.Add(((double)i + LinearRangeDouble(-0.5, 0.5)) * turns / (double)number);
            }

            return list;
        }

        /// <summary>
        /// Returns -1 or +1.
        /// </summary>
        public static int Sign()
        {
            // 0 or 1 maps to -1 or +1.
            return (LinearRangeOfInt(0, 1)*2)-1;
        }

        /// <summary>
        /// Returns True or False.
        /// </summary>
        public static bool Bool()
        {
            return (Randomizer.LinearRangeDouble(0, 1) < 0.5);
        }

        public static bool Chance(double p)
        {
            // The draw is in [0,1), so p of 0 or less never succeeds and p of 1 or more always
            // does.
            return (Randomizer.LinearRangeDouble(0, 1) < p);
        }

        //subtle helper functions
        /// <summary>
        /// Helper: returns a value between min and max most of the time,
        ///         and between freakMin and freakMax with probability freakProb.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="freakProb"></param>
        /// <param name="freakMin"></param>
        /// <param name="freakMax"></param>
        /// <returns></returns>
        internal static double DoubleDist(double min, double max, double freakProb, double freakMin, double freakMax)
        {
            if (Chance(freakProb))
            {
                // Averaging two uniform draws peaks the result at the middle of the range instead
                // of spreading it evenly.
                return (LinearRangeDouble(freakMin, freakMax) + LinearRangeDouble(freakMin, freakMax)) / 2.0;
            }
            else
            {
                return (LinearRangeDouble(min, max) + LinearRangeDouble(min, max)) / 2.0;
            }
        }

        /// <summary>
        /// Helper: returns a value between min and max most of the time,
        ///         and between freakMin and freakMax with probability freakProb.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="freakProb"></param>
        /// <param name="freakMin"></param>
        /// <param name="freakMax"></param>
        /// <returns></returns>
        internal static int IntDist(int min, int max, double freakProb, int freakMin, int freakMax)
        {
            // One draw each: the integer average of two draws would truncate toward min.
            if (Chance(freakProb))
            {
                return LinearRangeOfInt(freakMin, freakMax);
            }
            else
            {
                return LinearRangeOfInt(min, max);
            }
        }
    }
}
