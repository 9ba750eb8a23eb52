/*
 * Stores a colour as four integer channels with read-write properties. The three-argument
 * constructor fixes alpha at 255, and no channel value is clamped to any range, in either
 * constructor or in the setters.
 */
namespace CylaTro
{
    public class Colour
    {
        int r;
        int g;
        int b;
        int a;

        public Colour(int red, int green, int blue, int alpha)
        {
            r = red;
            g = green;
            b = blue;
            a = alpha;
        }

        public Colour(int red, int green, int blue)
        {
            r = red;
            g = green;
            b = blue;
            a = 255;
        }

        public int R
        {
            get { return r; }
            set { r = value; }
        }

        public int G
        {
            get { return g; }
            set { g = value; }
        }

        public int B
        {
            get { return b; }
            set { b = value; }
        }

        public int A
        {
            get { return a; }
            set { a = value; }
        }
    }
}
