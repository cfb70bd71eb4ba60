/*
 * Holds one web's description, profile, type, size, quantity and two 3D end coordinates as public
 * mutable fields, with no behaviour of its own.
 */
namespace Dynamic_Joist
{
    public class Web
    {
        #region Attribute

        public string webDescription;
        public string webProfile;
        public string webType;
        public double webWidth;
        public double webThickness;
        public double webX1;
        public double webY1;
        public double webX2;
        public double webY2;
        public double webZ1;
        public double webZ2;
        /// <summary>
        /// The quantity is a double, not an integer.
        /// </summary>
        public double webQty;

        #endregion

        #region ctor
        public Web()
        {
            webDescription = "";
            webProfile = "";
            webType = "";
            webWidth = 0;
            // Thickness is the only field with a nonzero default, so a web whose thickness is
            // never set keeps this value instead of zero.
            webThickness = 6.35;
            webX1 = 0;
            webX2 = 0;
            webY1 = 0;
            webY2 = 0;
            webZ1 = 0;
            webZ2 = 0;
            webQty = 0;
        }

        #endregion

        #region Methods

        #endregion
    }
}
