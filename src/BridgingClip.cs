/*
 * Turns a bridging clip type code into clip dimensions in millimetres, a profile string and a
 * quantity. The constructor stores the code and then immediately fills the dimension fields from
 * it through GetClipInformation. Codes BC1 to BC6 give equal-leg angles and LOC gives a plate. Any
 * other code leaves every dimension at zero, the quantity at zero and the profile null.
 */
using System.Globalization;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;


namespace Dynamic_Joist
{
    public class BridgingClip
    {
        public string clipType;
        public string clipProfile;
        public string clipChord;
        public double clipWidth;
        public double clipHLeg; //Horizontal Leg
        public double clipVLeg; //Vertical Leg
        public double clipLength;
        public double clipThickness;
        /// <summary>
        /// The position fields and clipHLeg, clipVLeg and clipChord are never assigned in this
        /// class, so they stay at their defaults until other code writes them.
        /// </summary>
        public double clipX1;
        public double clipY1;
        public double clipX2;
        public double clipY2;
        public double clipZ1;
        public double clipZ2;
        /// <summary>
        /// This is 1 for BC1 to BC3 and LOC, 2 for BC4 to BC6, and 0 for an unrecognised code.
        /// </summary>
        public int clipQty;

        //constructor
        public BridgingClip( string pClipType)
        {
            clipType = pClipType;
            // This must run after clipType is stored, because the lookup reads that field.
            GetClipInformation();
        }

        private void GetClipInformation()
        {
            // The comparison is exact and case-sensitive, so "bc1" or a null code matches no
            // branch.
            if (clipType == "BC1")
            {
                // Inches times 25.4 gives millimetres, so 2.5 in becomes 63.5 mm.
                clipWidth = 2.5 * 25.4;
                clipLength = 4.0 * 25.4;
                clipThickness = 0.1875 * 25.4;
                // Equal-leg angle, so the width is used for both legs. For example
                // "L63.5X63.5X4.7625". The invariant culture keeps the decimal point on any
                // machine.
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 1;
            }
            else if (clipType == "BC2")
            {
                clipWidth = 3.0 * 25.4;
                clipLength = 5.0 * 25.4;
                clipThickness = 0.1875 * 25.4;
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 1;
            }
            else if (clipType == "BC3")
            {
                clipWidth = 3.5 * 25.4;
                clipLength = 5.0 * 25.4;
                clipThickness = 0.1875 * 25.4;
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 1;
            }
            else if (clipType == "BC4")
            {
                clipWidth = 2.5 * 25.4;
                // The BC4 clip is as long as it is wide, 63.5 mm each way.
                clipLength = 2.5 * 25.4;
                clipThickness = 0.1875 * 25.4;
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 2;
            }
            else if (clipType == "BC5")
            {
                // BC5 and BC6 set exactly the same values as BC4.
                clipWidth = 2.5 * 25.4;
                clipLength = 2.5 * 25.4;
                clipThickness = 0.1875 * 25.4;
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 2;
            }
            else if (clipType == "BC6")
            {
                clipWidth = 2.5 * 25.4;
                clipLength = 2.5 * 25.4;
                clipThickness = 0.1875 * 25.4;
                clipProfile = "L" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 2;
            }
            else if (clipType == "LOC")
            {
                clipWidth = 3.0 * 25.4;
                clipLength = 0.25 * 25.4;
                clipThickness = 0.125 * 25.4;
                // A plate profile has only width and thickness, giving "PL76.2X3.175"; the 6.35 mm
                // length is stored separately in clipLength.
                clipProfile = "PL" + clipWidth.ToString(CultureInfo.InvariantCulture) + "X" + clipThickness.ToString(CultureInfo.InvariantCulture);
                clipQty = 1;
            }
        }
    }
}
