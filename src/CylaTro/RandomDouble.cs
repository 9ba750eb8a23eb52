/*
 * Describes a random double: a range, an optional second range chosen with probability freakProb,
 * and a number of draws, with every sample taken from Randomizer.DoubleDist. Each read of Value
 * draws again, while assigning Value fixes every bound to that one number.
 */
using System;
 
namespace CylaTro
{
    public class RandomDouble
    {
        //get a random double
        private double min;
        private double max;
        /// <summary>
        /// Above 1, GetRandom favours values near the middle of min..max.
        /// </summary>
        private int attempts = 1;
        
        private double freakProb;
        private double freakMin;
        private double freakMax;
 
        
        public RandomDouble(double singleValue)
        {
            min = singleValue;
            max = singleValue;
            attempts = 1;
            freakProb = 0.0;
            freakMin = singleValue;
            freakMax = singleValue;
        }
        
        public RandomDouble(double theMin , double theMax)
        {
            min = theMin;
            max = theMax;
            attempts = 1;
            freakProb = 0.0;
            freakMin = theMin;
            freakMax = theMax;
        }
        
        public RandomDouble(double theMin , double theMax , int numberOfAttempts)
        {
            min = theMin;
            max = theMax;
            attempts = numberOfAttempts;
            freakProb = 0.0;
            freakMin = theMin;
            freakMax = theMax;
        }
        
        public RandomDouble(double theMin , double theMax , double freakProb , double theFreakMin , double theFreakMax)
        {
            min = theMin;
            max = theMax;
            attempts = 1;
            this.freakProb = freakProb;
            freakMin = theFreakMin;
            freakMax = theFreakMax;
        }
 
        public RandomDouble(RandomDouble copy)
        {
            min = copy.min;
            max = copy.max;
            attempts = copy.attempts;
            freakProb = copy.freakProb;
            freakMin = copy.freakMin;
            freakMax = copy.freakMax;
        }
        
        public double Value
        {
            get
            {
                return GetRandom();
            }
            set
            {
                min = value;
                max = value;
                attempts = 1;
                freakProb = 0.0;
                freakMin = value;
                freakMax = value;
            }
        }
        
        /// <summary>
        /// Draws attempts values and keeps the one nearest the midpoint of min and max. Example:
        /// min 0, max 10, attempts 3 and draws 2, 7 and 9 give distances 3, 2 and 4, so 7 is
        /// returned. An attempts value of 1 or less gives a single draw.
        /// </summary>
        private double GetRandom()
        {
            double randomValueA = Randomizer.DoubleDist(min , max , freakProb , freakMin , freakMax);
            double target = (min + max) * 0.5;
            
            for(int counter = 0; counter < (attempts - 1); counter++)
            {
                double otherValue = Randomizer.DoubleDist(min , max , freakProb , freakMin , freakMax);
                if(Math.Abs(target - otherValue) < Math.Abs(target - randomValueA))
                {
                    randomValueA = otherValue;
                }
            }
            return randomValueA;
        }
 
        public RandomDouble Clone()
        {
            // The copy constructor copies every field, so the clone has the same settings and
            // changing one does not affect the other.
            return new RandomDouble(this);
        }
    }
}
