/*
 * Holds a gusset plate as four corner points given only by X and Y, along with a chord label, a
 * profile string and a thickness. The constructor sets every field to zero or to an empty string.
 */
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;

namespace Dynamic_Joist
{
    public class GussetPlate
    {
        public string gpChord; //End or intermediate chord
        public string gpProfile; //e.g. PL1/2"
        public double gpThickness;
        //Points are in order
        //Point 1
        public double gpX1;
        public double gpY1;
        //Point 2
        public double gpX2;
        public double gpY2;
        //Point 3
        public double gpX3;
        public double gpY3;
        //Point 4
        public double gpX4;
        public double gpY4;

        //Constructor
        public GussetPlate()
        {
            // The strings start empty rather than null, so they can be compared or joined without
            // a null check.
            gpChord = "";
            gpProfile = "";
            gpThickness = 0;
            gpX1 = 0;
            gpY1 = 0;
            gpX2 = 0;
            gpY2 = 0;
            gpX3 = 0;
            gpY3 = 0;
            gpX4 = 0;
            gpY4 = 0;
        }
    }
}
