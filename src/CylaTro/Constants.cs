/*
 * Holds game-wide tunable numbers in one instance, reached through Constants.Instance. The private
 * constructor stops other instances from being created, and the setters change the shared values
 * for every caller. TurnLength is computed on each read from ItterationsToUse and TimeStep. With
 * the defaults it is 5000 × 0.02 = 100, and it follows any later change to either value.
 */
namespace CylaTro
{
    public class Constants
    {
        private double g = 10;
        private double friction = 0.08;

        private double spreadConversionFactor = 0.9;
        private double powerConversionFactor = 0.1;

        private int itterationsToUse = 5000;
        private double timeStep = 0.02;

        private Constants() 
        {
        }

        private static Constants instance = new Constants();

        public double G
        {
            get { return g; }
            set { g = value; }
        }

        public double Friction
        {
            get { return friction; }
            set { friction = value; }
        }

        public static Constants Instance
        {
            get { return Constants.instance; }
        }


        public double SpreadConversionFactor
        {
            get { return spreadConversionFactor; }
            set { spreadConversionFactor = value; }
        }


        public double PowerConversionFactor
        {
            get { return powerConversionFactor; }
            set { powerConversionFactor = value; }
        }

        public int ItterationsToUse
        {
            get { return itterationsToUse; }
            set { itterationsToUse = value; }
        }

        public double TurnLength
        {
            get { return ItterationsToUse * TimeStep; }
        }

        public double TimeStep
        {
            get { return timeStep; }
            set { timeStep = value; }
        }

    }
}
