/*
 * Holds the description, profile, leg and thickness sizes, and two 3D end coordinates of one seat
 * as public mutable fields, with no behaviour of its own.
 */
namespace Dynamic_Joist
{
    public class SeatComponent
    {
        #region Attribute

        public string seatDescription;
        public string seatProfile;
        public double seatWidth;
        public double seatHLeg;
        public double seatVLeg;
        public double seatThickness;
        /// <summary>
        /// Coordinates pair up by index: X1, Y1 and Z1 give one end, X2, Y2 and Z2 the other.
        /// </summary>
        public double seatX1;
        public double seatY1;
        public double seatX2;
        public double seatY2;
        public double seatZ1;
        public double seatZ2;

        #endregion

        #region ctor
        /// <summary>
        /// Strings start empty and every number starts at zero.
        /// </summary>
        public SeatComponent()
        {
            seatDescription = "";
            seatProfile = "";
            seatWidth = 0;
            seatHLeg = 0;
            seatVLeg = 0;
            seatThickness = 0;
            seatX1 = 0;
            seatY1 = 0;
            seatX2 = 0;
            seatY2 = 0;
            seatZ1 = 0;
            seatZ2 = 0;
        }

        #endregion

        #region Methods

        #endregion
    }
}
