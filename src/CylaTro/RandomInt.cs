using System;

namespace CylaTro
{
    /// <summary>
    /// Represents a random integer. Call Value for a random integer. Can be set to any one int value, or a range of values. 
    /// Options include: "unweighted distribution", and a "weighted distribution" where you get <see cref="attempts"/> random values and take the one closest to the midpoint.
    /// This distribution can also have a "freak" value where a separate range is used with a given probability.
    /// </summary>
    public class RandomInt
    {
        private int min;
        private int max;
        private int attempts = 1;
        private double freakProb;
        private int freakMin;
        private int freakMax;

        #region constructors

        /// <summary>
        /// Constant value
        /// </summary>
        /// <param name="singleValue"></param>
        public RandomInt(int singleValue)
        {
            min = singleValue;
            max = singleValue;
            attempts = 1;
            freakProb = 0;
            freakMin = singleValue;
            freakMax = singleValue;
        }

        /// <summary>
        /// Random value between min and max
        /// </summary>
        /// <param name="theMin"></param>
        /// <param name="theMax"></param>
        public RandomInt(int theMin, int theMax)
        {
            min = theMin;
            max = theMax;
            attempts = 1;
            freakProb = 0;
            // The freak range mirrors the main range, and freakProb 0 means Chance never selects
            // it anyway.
            freakMin = theMin;
            freakMax = theMax;
        }
        /// <summary>
        /// Random value between max and min, with a weighting factor to be closer to the average.
        /// </summary>
        /// <param name="theMin"></param>
        /// <param name="theMax"></param>
        /// <param name="numberOfAttempts"></param>
        public RandomInt(int theMin, int theMax, int numberOfAttempts)
        {
            min = theMin;
            max = theMax;
            attempts = numberOfAttempts;
            freakProb = 0;
            freakMin = theMin;
            freakMax = theMax;
        }

        /// <summary>
        /// Like a normal min,max unweighted dist, but with a chance of freakProb to return a value from a secondary range.
        /// </summary>
        /// <param name="theMin"></param>
        /// <param name="theMax"></param>
        /// <param name="freakProb"></param>
        /// <param name="theFreakMin"></param>
        /// <param name="theFreakMax"></param>
        public RandomInt(int theMin, int theMax, double freakProb, int theFreakMin, int theFreakMax)
        {
            min = theMin;
            max = theMax;
            attempts = 1;
            this.freakProb = freakProb;
            freakMin = theFreakMin;
            freakMax = theFreakMax;
        }

        #endregion
        //getter/setter
        public int Value
        {
            get { return GetRandom(); }
            // Setting a value collapses the instance to a constant and drops any weighting or
            // freak range.
            set
            {
                min = value;
                max = value;
                attempts = 1;
                freakProb = 0;
                freakMin = value;
                freakMax = value;
            }
        }

        /// <summary>
        /// Each read of Value calls this, so two reads of the same instance can differ. With
        /// attempts of 1 or less the loop is skipped and the first draw is returned.
        /// </summary>
        private int GetRandom()
        {
            var output = Randomizer.IntDist(min, max, freakProb, freakMin, freakMax);

            // Integer division truncates, so min 1 and max 4 give a target of 2, not 2.5. The
            // target comes from the main range only, so with several attempts, freak draws far
            // from it tend to be discarded.
            int preferredValue = (min + max) / 2;

            for (int i = 0; i < attempts - 1; i++)
            {
                var testValue = Randomizer.IntDist(min, max, freakProb, freakMin, freakMax);
                // A strict comparison means a tie keeps the earlier draw.
                if (Math.Abs(preferredValue - testValue) < Math.Abs(preferredValue - output))
                {
                    output = testValue;
                }
            }

            return output;
        }
    }
}
