/*
 * Holds a joist plugin's input and working values in one class with no methods. Public fields
 * marked with StructuresField are bound by the Tekla plugin framework to the attribute name given
 * in that attribute. The other fields have no such binding and start from the values written here.
 * Other code is left to fill the unbound fields, including the panel point lists and the
 * collections of webs, seat parts, bridging clips and gusset plates.
 */
namespace Dynamic_Joist
{
	using Tekla.Structures.Plugins;
    using System.Collections.Generic;


	public class StructuresData
	{

		#region Database parameters

		/// <summary>
		/// Each bound attribute name is the C# field name with an underscore after the leading J,
		/// for example J_JOIST_DESCRIPTION for JJOIST_DESCRIPTION.
		/// </summary>
		[StructuresField("J_JOIST_DESCRIPTION")]
		public string JJOIST_DESCRIPTION;

		[StructuresField("J_MARK")]
		public string JMARK;


		[StructuresField("J_CLASS")]
		public string JCLASS;

		[StructuresField("J_FINISH")]
		public string JFINISH;

		// J_SD
		[StructuresField("J_SDL")]
		public double JSDL;
		[StructuresField("J_BCXL")]
		public double JBCXL;
		[StructuresField("J_BCXL_TYPE")]
		public int JBCXL_TYPE;
		/// <summary>
		/// Unlike its left-side neighbours, this field has no StructuresField attribute, so no
		/// input is bound to it and it stays 0.0 until code assigns it.
		/// </summary>
		public double JTCXL = 0.0;
		[StructuresField("J_TCXL_TYPE")]
		public int JTCXL_TYPE;

		[StructuresField("J_SDR")]
		public double JSDR;
		[StructuresField("J_BCXR")]
		public double JBCXR;
		[StructuresField("J_BCXR_TYPE")]
		public int JBCXR_TYPE;
		/// <summary>
		/// Like JTCXL, this field is not bound to an input and starts at 0.0.
		/// </summary>
		public double JTCXR = 0.0;
		[StructuresField("J_TCXR_TYPE")]
		public int JTCXR_TYPE;

		// J_X
		[StructuresField("J_XL")]
		public double JXL;

		[StructuresField("J_XR")]
		public double JXR;

		[StructuresField("J_BRGL")]
		public double JBRGL;
		[StructuresField("J_BRGR")]
		public double JBRGR;

		// J_H
		[StructuresField("J_HL")]
		public double JHL;

		[StructuresField("J_HR")]
		public double JHR;

		[StructuresField("J_HL_SLOT_LENGTH")]
		public double JHL_SLOT_LENGTH;

		[StructuresField("J_HR_SLOT_LENGTH")]
		public double JHR_SLOT_LENGTH;

		[StructuresField("J_HL_SLOT_WIDTH")]
		public double JHL_SLOT_WIDTH;

		[StructuresField("J_HR_SLOT_WIDTH")]
		public double JHR_SLOT_WIDTH;

		[StructuresField("J_HL_GAUGE")]
		public double JHL_GAUGE;

		[StructuresField("J_HR_GAUGE")]
		public double JHR_GAUGE;

		[StructuresField("J_JOIST_ROTATION")]
		public double JJOIST_ROTATION;

		[StructuresField("J_JDS")]
		public int JJDS;

		[StructuresField("J_FLAT_SEAT_LEFT")]
		public int JFLAT_SEAT_LEFT;
		[StructuresField("J_FLAT_SEAT_RIGHT")]
		public int JFLAT_SEAT_RIGHT;

		/// <summary>
		/// From here to the end no field is bound to an input, and each keeps the initial value
		/// written here until other code assigns it.
		/// </summary>
		public int JREAD = 1 ;
		public int JPOSITION = 1 ;
		public string JJOIST_TYPE = "K" ;
		public double JJOIST_DEPTH = 0;
		public double JPANEL_LENGTH = 0;
        public double JBC_PANEL = 0;
		public int JCREATE_VERTICAL_WEBS = 1;
		public double JCHORD_GAP = 1.125;
		public double JCHORDW = 0;
		public double JCHORDT = 0;

		public double JTC_LEG1 = 0 ;
		public double JTC_LEG2 = 0 ;
        public double JTC_THICKNESS = 0;
        public string JTC_PROFILE = "";
		public double JBC_LEG1 = 0;
		public double JBC_LEG2 = 0;
        public double JBC_THICKNESS = 0;
        public string JBC_PROFILE = "";
		public double JWEBW = 0 ;
		public double JWEBT = 0 ;
		public double JLEFT_SEAT_LENGTH = 0;
		public double JLEFT_SEAT_WIDTH = 0;
		public double JLEFT_SPLACE = 0;
		public string JLEFT_ID = "";
		public double JRIGHT_SEAT_LENGTH = 0;
		public double JRIGHT_SEAT_WIDTH = 0;
		public double JRIGHT_SPLACE = 0;
		public string JRIGHT_ID = "";
		public int JLEFT_SEAT_TYPE = 0;
		public int JRIGHT_SEAT_TYPE = 0;

		public double JDP_RIDGE_LINE = 0.0;
		public double JDP_DEPTH_LEFT = 0.0;
		public double JDP_DEPTH_RIGHT = 0.0;
		public double JDP_DEPTH_RIDGE = 0.0;
		public double JRADIUS = 0.0;

        public int JUPDATE = 0;

		public bool gSK = true;
		public bool designedWebs = false;
		/// <summary>
		/// The x and y values are stored in separate lists rather than as points, and each list
		/// starts empty for every instance.
		/// </summary>
		public List<double> TC_PPx = new List<double>();
		public List<double> TC_PPy = new List<double>();
		public List<double> BC_PPx = new List<double>();
		public List<double> BC_PPy = new List<double>();

		public List<Web> JWebs = new List<Web>();


		/// <summary>
		/// These collections are created empty with each instance, so code can add to them without
		/// first checking for null.
		/// </summary>
		public List<SeatComponent> JSeat_Left = new List<SeatComponent>();
		public List<SeatComponent> JSeat_Right = new List<SeatComponent>();
		public List<SeatComponent> JR1_Left = new List<SeatComponent>();
		public List<SeatComponent> JR1_Right = new List<SeatComponent>();
		public List<BridgingClip> JBridging_Clips = new List<BridgingClip>();
		public List<GussetPlate> JGussetPlate = new List<GussetPlate>() ;
        #endregion
    }
}
