/*
 * Builds one steel joist in a Tekla Structures model from two picked bearing points. DefineInput
 * collects the points. Run turns the joist description into a family and depth, fills section
 * sizes from a table file or from built-in defaults, lays out the top- and bottom-chord panel
 * points, webs, seats, bridging and gussets, and then inserts the parts. Optional per-mark text
 * files in the model folder override the chords, webs, seats, bridging and gusset plates. Results
 * are written into the shared StructuresData object, and later steps read them back from there.
 * Parts are placed in work planes derived from a temporary reference beam and joined into one
 * assembly; on success the point, web, seat, bridging and gusset lists in the data object are set
 * to null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System;
using System.Globalization;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;


namespace Dynamic_Joist
{
    /// <summary>
    /// The plugin name registers the class with the framework. The second attribute names the form
    /// type whose values reach the constructor as StructuresData.
    /// </summary>
    [Plugin("PRIBEVEX Dynamic Joist")]
    [PluginUserInterface("Dynamic_Joist.MainForm")]
    public class Dynamic_Joist : PluginBase
    {
        /// <summary>
        /// Holds the user's attribute values and also everything Run derives from them. Many steps
        /// overwrite fields here, such as depth, panel lengths and seat types, that later steps
        /// read, so the order of steps inside Run matters.
        /// </summary>
        private StructuresData _data;
        /// <summary>
        /// Handle on the open model. It gives the model folder path that locates every input file,
        /// and it switches the current work plane while parts are placed.
        /// </summary>
        private Model _model;

        /// <summary>
        /// Stores the data object handed in by the plugin framework and opens the model connection.
        /// No geometry is computed until Run is called.
        /// </summary>
        public Dynamic_Joist(StructuresData data)
        {
            _data = data;
            _model = new Model();

        }

        /// <summary>
        /// Asks the user for the two reference points and returns them as a single input entry,
        /// which Run reads back as input[0].
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            // Resets to the global plane first so the picked points come back in global
            // coordinates. Run uses their Z values as true elevations when it derives planSpan and
            // workLineRise.
            _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            Picker picker = new Picker();
            List<InputDefinition> inputlist = new List<InputDefinition>();
            // The first point picked becomes jp1 and the second jp2. Run treats index 0 as the
            // left end throughout, so picking in the other order builds the joist from the other
            // end, with the left settings applied there.
            ArrayList jpoints = picker.PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS, "Pick The Points For The Reference Frame - Left Side First");
            // Wraps the list of two points into one input definition, which the framework passes
            // back to Run.
            InputDefinition jarray = new InputDefinition(jpoints);
            inputlist.Add(jarray);
            return inputlist;

        }
        /// <summary>
        /// Derives the joist and inserts its parts in one pass. Any exception thrown inside the try
        /// block is shown to the user in a message box, and the method returns true in both cases.
        /// </summary>
        public override bool Run(List<InputDefinition> input)
        {

            try
            {
                // The single input is the two-point list built by DefineInput. The "as" casts
                // yield null for anything that is not a Point, and the first use of a null point
                // then throws into the catch.
                ArrayList jpoints = (ArrayList)input[0].GetInput();
                Point jp1 = jpoints[0] as Point;
                Point jp2 = jpoints[1] as Point;

                // span is the true 3D span between the picked points. planSpan is the plan span,
                // measured with both points at the left elevation.
                double span = Distance.PointToPoint(jp1, jp2);
                double planSpan = Distance.PointToPoint(jp1, new Point(jp2.X, jp2.Y, jp1.Z));
                // workLineRise: the top-chord work line's rise from left to right. The change in
                // seat depth is taken out so the line runs from seat top to seat top. Example: the
                // right point is 300 higher and the seat depths are JSDL 63.5 and JSDR 127, so
                // workLineRise = 300 - (63.5 - 127) = 363.5.
                double workLineRise = jp2.Z - jp1.Z - (_data.JSDL - _data.JSDR);

                // IsDefaultValue comes from the plugin base class and detects a field the form
                // left unset. An unset or empty description falls back to "24K", so the parsing
                // below always has text to work on.
                if (IsDefaultValue(_data.JJOIST_DESCRIPTION) || _data.JJOIST_DESCRIPTION == "") _data.JJOIST_DESCRIPTION = "24K";
                // This type is only a fallback. A matching row in the table file replaces it with
                // the table's own type field.
                if (IsDefaultValue(_data.JJOIST_TYPE) || _data.JJOIST_TYPE == "") _data.JJOIST_TYPE = "K";

                // Every input file below is found under this folder: the joist table sits directly
                // in it and the per-mark files sit in a subfolder.
                String readpath = _model.GetInfo().ModelPath;

                // Set only when a table row matches joistDesign. It decides whether the built-in
                // section defaults further down are applied.
                bool designedFromFile = false;
                // Lookup key for the table file, made of the depth digits plus a family suffix. It
                // stays empty when the description contains none of the markers, and then no table
                // row can match.
                string joistDesign = "";
                // Marks a K-series joist shallower than 16 inches. Such joists get lighter
                // sections, rod webs, their own panel layout and fewer vertical webs.
                bool is10K = false;
                // True for any description containing BG, VG or any other G. It selects the girder
                // defaults, the girder panel rule and paired angle webs.
                bool isBG = false;
                // True for DLH, SLH and LH descriptions, and it selects the long-span section
                // defaults.
                bool isLH = false;
                // Filled from a bottom-chord row of the chords file when that file exists.
                double tempTCBridging = 0;
                double tempBCBridging = 0;
                // Designed seat dimensions for the family, in millimetres. They set the minimum
                // seat and bearing lengths, the broken-seat test, the seat type test and the
                // default seat angle size.
                double designedSeatDepth = 0;
                double designedSeatWidth = 0;
                double designedSeatHLeg = 0;
                double designedSeatVLeg = 0;
                double designedSeatThickness = 0;
                // A seat is flagged broken when its given depth is below the designed seat depth,
                // or when the seats file lists reinforcing rows for that side. A broken seat gets
                // a different class, and its reinforcing parts can then be inserted.
                bool isLeftSeatBroken = false;
                bool isRightSeatBroken = false;


                // Upper-casing makes the marker tests below case-insensitive. The upper-case text
                // is written back, so the reference beam name and the DESIGN_NAME attribute carry
                // it.
                _data.JJOIST_DESCRIPTION = _data.JJOIST_DESCRIPTION.ToUpper();

                // The order of these tests matters because Contains matches anywhere in the text.
                // BG and VG are checked before a bare G, DLH and SLH before LH, and K comes last.
                // Any description containing a G lands in a girder branch even if it also contains
                // LH or K.
                if (_data.JJOIST_DESCRIPTION.Contains("BG"))
                {

                    // The digits before the marker give both the depth in inches and the key.
                    // Example: "60BG10N" gives joistDesign "60BG" and a depth of 60 x 25.4 = 1524.
                    // A non-numeric prefix makes double.Parse throw, which ends Run through the
                    // catch.
                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("BG"))) + "BG";
                    isBG = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("BG")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("VG"))
                {

                    // VG is treated like BG in every later decision, because it also sets isBG.
                    // Only the table key keeps the VG suffix.
                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("VG"))) + "VG";
                    isBG = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("VG")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("G"))
                {

                    // A bare G keeps the G suffix in the key. Example: "36G" gives key "36G" and a
                    // depth of 914.4.
                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("G"))) + "G";
                    isBG = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("G")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("DLH"))
                {

                    // The deep and standard long-span variants share the LH key, so "28DLH",
                    // "28SLH" and "28LH" all look up the same table row.
                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("DLH"))) + "LH";
                    isLH = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("DLH")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("SLH"))
                {

                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("SLH"))) + "LH";
                    isLH = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("SLH")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("LH"))
                {

                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("LH"))) + "LH";
                    isLH = true;
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("LH")))) * 25.4;
                }
                else if (_data.JJOIST_DESCRIPTION.Contains("K"))
                {

                    // A K joist first looks up the CW row of the table. Example: "24K" gives key
                    // "24CW" and a depth of 609.6.
                    joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("K"))) + "CW";
                    _data.JJOIST_DEPTH = (double.Parse(_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("K")))) * 25.4;

                    // 16 x 25.4 = 406.4, and depths below it switch to the shallow K branch.
                    if (_data.JJOIST_DEPTH < 16D * 25.4)
                    {
                        is10K = true;
                        // Shallow K joists use the K suffix instead. Example: "12K" gives a depth
                        // of 304.8, which is below 406.4, so the key becomes "12K" and is10K is
                        // set.
                        joistDesign = (_data.JJOIST_DESCRIPTION.Substring(0, _data.JJOIST_DESCRIPTION.IndexOf("K"))) + "K";
                    }

                }

                // A zero seat type is raised to 1 here. The depth test further down assigns the
                // seat type again in every case.
                if (_data.JLEFT_SEAT_TYPE == 0) {

                    _data.JLEFT_SEAT_TYPE = 1;

                }
                if (_data.JRIGHT_SEAT_TYPE == 0) {

                    _data.JRIGHT_SEAT_TYPE = 1;

                }

                // Forcing this flag to 1 means the table lookup below runs whenever the table file
                // exists.
                _data.JREAD = 1;

                // PRIBEVEX_Joist.txt sits in the model folder. Its first line is a header and each
                // later line is '|' separated. Field 1 is the depth and field 0 the type, and
                // together they form the key matched against joistDesign. Example: "CW|24|..."
                // matches "24CW". Lines with fewer than 11 fields throw.
                if (File.Exists(readpath + "\\PRIBEVEX_Joist.txt") && _data.JREAD == 1)
                {

                    // The using block disposes the reader when it ends, including when a parse
                    // inside it throws.
                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX_Joist.txt");
                    using (sr)
                    {
                    // Skips the header line before any row is matched.
                    sr.ReadLine();
                    bool keepSearching = true;
                    // The loop stops at the first row whose key equals joistDesign, so when the
                    // table holds duplicate keys the earliest row wins.
                    while (!sr.EndOfStream & keepSearching)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        // Field 1 comes first in the key and field 0 second. A line with fewer
                        // than two fields throws here.
                        string tempJoistId = (tempString.GetValue(1)).ToString() + (tempString.GetValue(0)).ToString();
                        if (tempJoistId == joistDesign)
                        {

                            // Numeric table fields are in inches and are converted to millimetres.
                            // The depth from the table replaces the depth parsed from the
                            // description.
                            _data.JJOIST_DEPTH = (double.Parse((tempString.GetValue(1)).ToString())) * 25.4;
                            _data.JJOIST_TYPE = (tempString.GetValue(0)).ToString();
                            // Field 2 sets the end bottom-chord panel length and field 3 the
                            // top-chord panel length used by the layout below. Field 4 is not
                            // read.
                            _data.JBC_PANEL = (double.Parse((tempString.GetValue(2)).ToString())) * 25.4;
                            _data.JPANEL_LENGTH = (double.Parse((tempString.GetValue(3)).ToString())) * 25.4;
                            // Fields 5, 6 and 7 give the chord width, web width and chord gap,
                            // which size the default chord angles, the web profiles and the seat
                            // offsets.
                            _data.JCHORDW = (double.Parse((tempString.GetValue(5)).ToString())) * 25.4;
                            _data.JWEBW = (double.Parse((tempString.GetValue(6)).ToString())) * 25.4;
                            _data.JCHORD_GAP = (double.Parse((tempString.GetValue(7)).ToString())) * 25.4;
                            // Field 8 set to 1 creates a vertical web at every panel point. With
                            // any other value, only the two end verticals are made.
                            _data.JCREATE_VERTICAL_WEBS = int.Parse((tempString.GetValue(8)).ToString());
                            // A single seat width, field 9, is used for both ends.
                            _data.JLEFT_SEAT_WIDTH = (double.Parse((tempString.GetValue(9)).ToString())) * 25.4;
                            _data.JRIGHT_SEAT_WIDTH = (double.Parse((tempString.GetValue(9)).ToString())) * 25.4;
                            // Field 10 supplies the same id to both ends. Without a table match,
                            // both ids become "EMPTY".
                            _data.JLEFT_ID = (tempString.GetValue(10)).ToString();
                            _data.JRIGHT_ID = (tempString.GetValue(10)).ToString();

                            designedFromFile = true;
                            keepSearching = false;


                        }

                    }
                    sr.Close();
                    }
                    sr = null;
                }


                // Without a table match, the panel lengths and sections come from the depth and
                // the family alone.
                if (!designedFromFile)
                {
                    // The defaults tie the panel lengths to the depth. Example: a 24K joist of
                    // depth 609.6 gets end bottom-chord panels of 1219.2 and top-chord panels of
                    // 609.6.
                    _data.JBC_PANEL = _data.JJOIST_DEPTH * 2;
                    _data.JPANEL_LENGTH = (_data.JJOIST_DEPTH);

                    _data.JLEFT_ID = "EMPTY";
                    _data.JRIGHT_ID = "EMPTY";

                    // Girder defaults, in inches before conversion: 4 for chord legs, 2 for web
                    // width, 1.125 for the chord gap and 9 for seat width.
                    if (isBG)
                    {

                        _data.JCHORDW = 4 * 25.4;
                        _data.JWEBW = 2 * 25.4;
                        _data.JCHORD_GAP = 1.125 * 25.4;

                        _data.JCREATE_VERTICAL_WEBS = 1;
                        _data.JLEFT_SEAT_WIDTH = 9 * 25.4;
                        _data.JRIGHT_SEAT_WIDTH = 9 * 25.4;
                    }
                    else if (isLH)
                    {

                        // Long-span defaults differ from the girder defaults only in a 3-inch
                        // chord and 6-inch seats.
                        _data.JCHORDW = 3 * 25.4;
                        _data.JWEBW = 2 * 25.4;
                        _data.JCHORD_GAP = 1.125 * 25.4;

                        _data.JCREATE_VERTICAL_WEBS = 1;
                        _data.JLEFT_SEAT_WIDTH = 6 * 25.4;
                        _data.JRIGHT_SEAT_WIDTH = 6 * 25.4;
                    }
                    else
                    {
                        // Deeper K joists get 2-inch chords, 1-inch webs, vertical webs turned on
                        // and 6-inch seats.
                        if (!is10K)
                        {

                            _data.JCHORDW = 2 * 25.4;
                            _data.JWEBW = 1 * 25.4;
                            _data.JCHORD_GAP = 1.125 * 25.4;

                            _data.JCREATE_VERTICAL_WEBS = 1;
                            _data.JLEFT_SEAT_WIDTH = 6 * 25.4;
                            _data.JRIGHT_SEAT_WIDTH = 6 * 25.4;
                        }
                        else
                        {
                            // Shallow K joists get 1-inch chords, a 0.75-inch web and chord gap,
                            // and 3-inch seats.
                            _data.JCHORDW = 1 * 25.4;
                            _data.JWEBW = 0.75 * 25.4;
                            _data.JCHORD_GAP = 0.75 * 25.4;

                            // With vertical webs off, the web builder still adds the verticals at
                            // the first and last interior top-chord points.
                            _data.JCREATE_VERTICAL_WEBS = 0;

                            _data.JLEFT_SEAT_WIDTH = 3 * 25.4;
                            _data.JRIGHT_SEAT_WIDTH = 3 * 25.4;
                        }

                    }
                }

                // These values apply whether or not the table matched, because the table supplies
                // neither seat geometry nor chord and web thickness.
                if (isBG)
                {
                    // Girder seats are 7.5 inches deep and 6 wide, with 4 by 7 inch angle legs and
                    // 0.25-inch material.
                    designedSeatDepth = 7.5 * 25.4;
                    designedSeatWidth = 6 * 25.4;
                    designedSeatHLeg = 4 * 25.4;
                    designedSeatVLeg = 7 * 25.4;
                    designedSeatThickness = 0.25 * 25.4;

                    // This chord thickness holds unless a chords file supplies a top-chord leg, in
                    // which case the file's thickness replaces it.
                    _data.JCHORDT = 0.25 * 25.4;
                    _data.JWEBT = 0.25 * 25.4;
                }
                else if (isLH)
                {
                    // Long-span seats are 5 inches deep and 6 wide, with 3 by 3 inch legs.
                    designedSeatDepth = 5 * 25.4;
                    designedSeatWidth = 6 * 25.4;
                    designedSeatHLeg = 3 * 25.4;
                    designedSeatVLeg = 3 * 25.4;
                    designedSeatThickness = 0.25 * 25.4;

                    _data.JCHORDT = 0.25 * 25.4;
                    _data.JWEBT = 0.25 * 25.4;


                }
                else
                {
                    if (!is10K)
                    {
                        // Deeper K joists use a designed seat depth of 63.5, so any JSDL below
                        // 63.5 marks that seat broken.
                        designedSeatDepth = 2.5 * 25.4;
                        designedSeatWidth = 4 * 25.4;
                        designedSeatHLeg = 2 * 25.4;
                        designedSeatVLeg = 2 * 25.4;
                        designedSeatThickness = 0.25 * 25.4;

                        _data.JCHORDT = 0.1875 * 25.4;
                        _data.JWEBT = 0.1875 * 25.4;
                    }
                    else
                    {

                        // Shallow K joists keep the same seat size but use 0.125-inch material for
                        // the seat angle, chords and webs.
                        designedSeatDepth = 2.5 * 25.4;
                        designedSeatWidth = 4 * 25.4;
                        designedSeatHLeg = 2 * 25.4;
                        designedSeatVLeg = 2 * 25.4;
                        designedSeatThickness = 0.125 * 25.4;

                        _data.JCHORDT = 0.125 * 25.4;
                        _data.JWEBT = 0.125 * 25.4;

                    }
                }

                // The per-mark chord file in the PRIBEVEX subfolder overrides the chord legs and
                // profiles. Rows marked "TC" set the top chord and any other tag sets the bottom
                // chord. Later rows overwrite earlier ones, so the last row of each kind wins.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Chords.txt"))
                {

                    // This read takes only leg sizes, thickness and profile. The same file is read
                    // again after the seats are placed, this time for chord points.
                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Chords.txt");
                    using (sr)
                    {
                    // Skips the header line.
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        // Field 0 picks the chord. Fields 1 and 2 are the legs and field 3 the
                        // thickness, all in inches, and field 5 is the profile string, used as it
                        // stands. A top-chord row needs at least six fields.
                        if ((tempString.GetValue(0)).ToString() == "TC")
                        {

                            _data.JTC_LEG1 = (double.Parse((tempString.GetValue(1)).ToString())) * 25.4;
                            _data.JTC_LEG2 = (double.Parse((tempString.GetValue(2)).ToString())) * 25.4;
                            _data.JTC_THICKNESS = (double.Parse((tempString.GetValue(3)).ToString())) * 25.4;
                            _data.JTC_PROFILE = (tempString.GetValue(5)).ToString();

                        }
                        else
                        {

                            // Bottom-chord rows are read the same way and also carry fields 6 and
                            // 8, so they need at least nine fields or the read throws.
                            _data.JBC_LEG1 = (double.Parse((tempString.GetValue(1)).ToString())) * 25.4;
                            _data.JBC_LEG2 = (double.Parse((tempString.GetValue(2)).ToString())) * 25.4;
                            _data.JBC_THICKNESS = (double.Parse((tempString.GetValue(3)).ToString())) * 25.4;
                            _data.JBC_PROFILE = (tempString.GetValue(5)).ToString();
                            tempTCBridging = (double.Parse((tempString.GetValue(6)).ToString())) * 25.4;
                            tempBCBridging = (double.Parse((tempString.GetValue(8)).ToString())) * 25.4;
                        }
                    }

                    sr.Close();
                    }
                    sr = null;
                }

                // A positive top-chord leg, from the chords file or already in the data, becomes
                // the working chord width and thickness. Otherwise the default chord size is
                // copied into both the top- and bottom-chord legs, which the bridging placement
                // later reads.
                if (_data.JTC_LEG1 > 0)
                {
                    _data.JCHORDW = _data.JTC_LEG1;
                    _data.JCHORDT = _data.JTC_THICKNESS;
                }
                else
                {
                    _data.JTC_LEG1 = _data.JCHORDW;
                    _data.JTC_THICKNESS = _data.JCHORDT;

                    _data.JBC_LEG1 = _data.JCHORDW;
                    _data.JBC_THICKNESS = _data.JCHORDT;
                }
                // The seat and bearing lengths are raised to at least the designed seat width.
                // Example: the seat width for a deeper K joist is 101.6, so a bearing length of 80
                // becomes 101.6.
                if (_data.JLEFT_SEAT_LENGTH < designedSeatWidth)
                    _data.JLEFT_SEAT_LENGTH = designedSeatWidth;

                if (_data.JRIGHT_SEAT_LENGTH < designedSeatWidth)
                    _data.JRIGHT_SEAT_LENGTH = designedSeatWidth;

                if (_data.JBRGL < designedSeatWidth)
                    _data.JBRGL = designedSeatWidth;

                if (_data.JBRGR < designedSeatWidth)
                    _data.JBRGR = designedSeatWidth;

                // An end extension may not exceed the bearing length, so a larger JXL is cut back
                // to JBRGL. The same rule holds on the right.
                if (_data.JXL > _data.JBRGL)
                    _data.JXL = _data.JBRGL;

                if (_data.JXR > _data.JBRGR)
                    _data.JXR = _data.JBRGR;

                // Example: a deeper K joist with JSDL 50 is below its 63.5 designed depth, so the
                // left seat is broken.
                if (_data.JSDL < designedSeatDepth) isLeftSeatBroken = true;

                // Type 1 fixes the seat length to the designed width and replaces the raised value
                // set above. Any other type makes the seat as long as the bearing.
                if (_data.JTCXL_TYPE == 1)
                {
                    _data.JLEFT_SEAT_LENGTH = designedSeatWidth;
                }
                else
                {
                    _data.JLEFT_SEAT_LENGTH = _data.JBRGL;
                }

                // The seat type comes from comparing the seat depth with chord width plus the
                // angle's vertical leg: below gives 1, exactly equal gives 2, above gives 3.
                // Example for a deeper K joist: 50.8 + 50.8 = 101.6, so JSDL 63.5 gives type 1 and
                // 127 gives type 3. A seats file can still replace it.
                if (_data.JSDL < _data.JCHORDW + designedSeatVLeg)
                {
                    _data.JLEFT_SEAT_TYPE = 1;
                }
                else if (_data.JSDL == _data.JCHORDW + designedSeatVLeg)
                {
                    _data.JLEFT_SEAT_TYPE = 2;
                }
                else
                {
                    _data.JLEFT_SEAT_TYPE = 3;
                }

                // The right seat uses the same tests against JSDR, so each end can get a different
                // seat type and broken flag.
                if (_data.JSDR < designedSeatDepth) isRightSeatBroken = true;

                if (_data.JTCXR_TYPE == 1)
                {
                    _data.JRIGHT_SEAT_LENGTH = designedSeatWidth;
                }
                else
                {
                    _data.JRIGHT_SEAT_LENGTH = _data.JBRGR;
                }

                if (_data.JSDR < _data.JCHORDW + designedSeatVLeg)
                {
                    _data.JRIGHT_SEAT_TYPE = 1;
                }
                else if (_data.JSDR == _data.JCHORDW + designedSeatVLeg)
                {
                    _data.JRIGHT_SEAT_TYPE = 2;
                }
                else
                {
                    _data.JRIGHT_SEAT_TYPE = 3;
                }

                // Panel layout state. panelSpan is the length left for full top-chord panels, and
                // panelCount is the number of panels placed in it, kept even.
                double panelSpan = 0;
                double panelCount = 0;

                // Working length of the end bottom-chord panel. The girder branch replaces it.
                double tempPanelBC = _data.JBC_PANEL;

                // Running x positions used while the top- and bottom-chord points are generated.
                double tcPointX = 0;
                double bcPointX = 0;
                // Widths of the left and right end bottom-chord panels. Both start at the table or
                // default value and stay equal in every branch.
                double lBCBV = _data.JBC_PANEL;
                double rBCBV = _data.JBC_PANEL;
                // X of the first interior top-chord point, which lies after the end panel and the
                // leftover gap.
                double rBCO = 0;
                // Leftover gap at each end once whole panels are placed.
                double lVert = 0;

                // X of the top-chord point between the seat end and rBCO. rMT is its mirror,
                // measured from the right end.
                double lMT = 0;
                double rMT = 0;

                // Shifts the second-to-last top-chord point by how far the right bearing exceeds
                // the seat width plus the extension. Example: JBRGR 150, JXR 0 and a seat width of
                // 101.6 give 48.4.
                double rVM = (_data.JBRGR - _data.JXR - designedSeatWidth);

                // Non-girders reserve one end bottom-chord panel at each end and fill the rest
                // with top-chord panels.
                if (!isBG)
                {

                    panelSpan = span - tempPanelBC - lBCBV;
                    // Worked example: span 12000, depth 609.6, BC panel 1219.2. That gives (12000
                    // - 2438.4) / 609.6 = 15.69 panels.
                    panelCount = panelSpan / _data.JPANEL_LENGTH;

                    // The count is brought to an even whole number. A fractional count is floored,
                    // then lowered by one if odd. An exact count is lowered by two if even or by
                    // one if odd, so an exact fit never survives. Example: 15.69 floors to 15,
                    // which is odd, giving 14; exactly 16 also gives 14.
                    if ((panelCount - Math.Floor(panelCount)) > 0)
                    {

                        if (Math.Floor(panelCount) % 2 == 0)
                        {
                            panelCount = Math.Floor(panelCount);
                        }
                        else
                        {
                            panelCount = Math.Floor(panelCount) - 1;

                        }
                    }
                    else
                    {
                        if (Math.Floor(panelCount) % 2 == 0)
                        {
                            panelCount = Math.Floor(panelCount) - 2;
                        }
                        else
                        {
                            panelCount = Math.Floor(panelCount) - 1;

                        }
                    }

                }
                else
                {
                    // Girders start from the full span and derive their panel length from the
                    // count.
                    panelSpan = span;

                    // When the description holds an N, the digits between the G and the N are
                    // read, two are taken away and the result is doubled. Example: "48G10N" reads
                    // "10", giving (10 - 2) x 2 = 16. Non-digits there make int.Parse throw.
                    if (_data.JJOIST_DESCRIPTION.Contains("N"))
                    {
                        panelCount = ((int.Parse(_data.JJOIST_DESCRIPTION.Substring(_data.JJOIST_DESCRIPTION.IndexOf("G") + 1, _data.JJOIST_DESCRIPTION.IndexOf("N") - _data.JJOIST_DESCRIPTION.IndexOf("G") - 1)) - 2) * 2);
                    }
                    else
                    {
                        // Without an N, the count comes from the span in inches divided by 60 and
                        // truncated. Example: 15240 is 600 inches, giving 10, so (10 - 2) x 2 =
                        // 16.
                        panelCount = (Math.Truncate((span / 25.4) / 60) - 2) * 2;
                    }


                    // The span is split into count/2 + 2 bays, and each bay is halved into two
                    // panels. Example: 15240 / (8 + 2) / 2 = 762.
                    _data.JPANEL_LENGTH = panelSpan / ((panelCount / 2) + 2) / 2;
                    // Each end panel is one panel plus 254. Example: 762 + 254 = 1016, and
                    // panelSpan then becomes 15240 - 2032 = 13208.
                    lBCBV = _data.JPANEL_LENGTH + 254.0;



                    // Girder end panels are symmetric.
                    rBCBV = lBCBV;
                    // For girders, panelSpan becomes the span left between the two end
                    // bottom-chord panels, which is what the vertical search below works with.
                    panelSpan = panelSpan - lBCBV - rBCBV;
                    // The girder end panel also becomes JBC_PANEL, which sets the first
                    // bottom-chord point and the default bottom-chord ends.
                    tempPanelBC = lBCBV;
                    _data.JBC_PANEL = tempPanelBC;
                }

                // For every joist except shallow K, the count is lowered by two until the leftover
                // at each end is at least 101.854, or within 1.524 of it. Girder example: 13208
                // with 16 panels of 762 leaves (13208 - 12192) / 2 = 508, which passes at once.
                if (!is10K)
                {

                    bool brokenLoop = false;
                    while (!brokenLoop)
                    {

                        // Leftover per end. Example: the 24K case with panelSpan 9561.6 and 14
                        // panels of 609.6 gives (9561.6 - 8534.4) / 2 = 513.6, which passes.
                        lVert = (panelSpan - (panelCount * _data.JPANEL_LENGTH)) / 2;
                        if ((Math.Abs(lVert - 101.854)) < 1.524 || lVert >= 101.854)
                        {
                            brokenLoop = true;
                        }
                        else
                        {
                            // Lowering by two keeps the count even, so the panels stay symmetric
                            // about mid-span.
                            panelCount = panelCount - 2;

                        }

                        // The loop also ends when the count reaches zero or below. lVert then
                        // keeps the value computed for the count before the last decrement.
                        if (panelCount <= 0)
                        {
                            brokenLoop = true;
                        }

                    }

                    // lMT is the average of the end panel and the leftover. Example: (1219.2 +
                    // 513.6) / 2 = 866.4, and the right side mirrors it.
                    lMT = (lBCBV + lVert) / 2;
                    rMT = lMT;

                }
                else
                {

                    // Shallow K joists take the span plus both extensions, minus each bearing's
                    // excess over the seat width plus 50.8, minus four panels. Example: span 6600,
                    // no extensions, bearings equal to the 101.6 seat width, and panel 254 give
                    // 6600 - 101.6 - 1016 = 5482.4.
                    panelSpan = span + _data.JXL + _data.JXR - (_data.JBRGL - designedSeatWidth + 50.8) - (_data.JBRGR - designedSeatWidth + 50.8) - _data.JPANEL_LENGTH * 4;
                    // Two more panels are removed after flooring. Example: 5482.4 / 254 = 21.58,
                    // floored to 21, minus 2 gives 19.
                    panelCount = Math.Floor(panelSpan / _data.JPANEL_LENGTH) - 2;


                    // An odd count is lowered by one to stay even, so the example's 19 becomes 18.
                    if (Math.Floor(panelCount) % 2 == 0)
                    {
                        panelCount = Math.Floor(panelCount);
                    }
                    else
                    {
                        panelCount = Math.Floor(panelCount) - 1;
                    }

                    // Example: span 6000, panel 254, count 18. That gives (6000 - 4572 - 508) / 2
                    // = 460, then lVert = 254 and lMT = 460 - 254 = 206.
                    lBCBV = (span - (panelCount * _data.JPANEL_LENGTH) - (_data.JPANEL_LENGTH * 2)) / 2;
                    // Both end panels share the width computed above.
                    rBCBV = lBCBV;
                    // For shallow K joists the leftover is fixed at exactly one panel.
                    lVert = _data.JPANEL_LENGTH;

                    // lMT is the end panel minus that one panel, so the first interior point lies
                    // one panel before the end of the end panel.
                    lMT = lBCBV - lVert;
                    rMT = lMT;
                    // Writes the shallow end panel back, so the first bottom-chord point and the
                    // default chord ends use it.
                    _data.JBC_PANEL = lBCBV;
                }

                // Example: the 24K case gives 1219.2 + 513.6 = 1732.8.
                rBCO = lBCBV + lVert;

                // The first top-chord point is the seat end, 50.8 beyond the bearing's excess over
                // the seat width, measured from the extended end. Example: JXL 0 and JBRGL equal
                // to the seat width give 50.8.
                _data.TC_PPx.Add((-1 * _data.JXL) + (_data.JBRGL - designedSeatWidth) + 50.8);
                // Index positions in TC_PPx matter. Index 1 is lMT and index 2 is rBCO; the
                // bottom-chord layout and the end-vertical test read them back.
                _data.TC_PPx.Add(lMT);
                _data.TC_PPx.Add(rBCO);

                tcPointX = rBCO;
                // Adds one point per panel after rBCO. Example: 14 panels from 1732.8 at 609.6 end
                // at 10267.2, which mirrors rBCO across the 12000 span.
                for (int i = 0; i < Math.Floor(panelCount); i++)
                {
                    tcPointX += _data.JPANEL_LENGTH;
                    _data.TC_PPx.Add(tcPointX);
                }

                // Mirror of lMT from the right end, shifted by rVM. Example: 12000 - 866.4 =
                // 11133.6 when rVM is 0.
                _data.TC_PPx.Add(span + _data.JXR - (_data.JBRGR - designedSeatWidth) - rMT + rVM);
                // Mirror of the first point. The example's list now holds 3 + 14 + 2 = 19 points.
                _data.TC_PPx.Add(span + _data.JXR - (_data.JBRGR - designedSeatWidth) - 50.8);

                // The bottom-chord points are the left end panel, then one point every two
                // top-chord panels starting one panel before rBCO, then the right end panel
                // measured back from span. Each bottom point pairs with a W, V, W group of webs.
                _data.BC_PPx.Add(_data.JBC_PANEL);

                // Starting one panel before rBCO makes the first added point fall one panel after
                // it. Example: 1732.8 - 609.6 = 1123.2, then 2342.4, 3561.6 and so on.
                bcPointX = _data.TC_PPx[2] - _data.JPANEL_LENGTH;
                // Half the panel count gives one bottom point per pair of panels. The example adds
                // 7 points, the last at 9657.6, which mirrors 2342.4.
                for (int i = 0; i < Math.Floor(panelCount / 2); i++)
                {
                    bcPointX += (_data.JPANEL_LENGTH * 2);
                    _data.BC_PPx.Add(bcPointX);
                }
                // Example: 12000 - 1219.2 = 10780.8. This gives 9 bottom-chord points, one for
                // each group of three of the 19 top points.
                _data.BC_PPx.Add(span - rBCBV);

                // Top-chord points lie on the work line at y = 0 and bottom-chord points one depth
                // below it. Each x gets one y, so the lists stay index-aligned.
                for (int i = 0; i < _data.TC_PPx.Count; i++)
                {
                    _data.TC_PPy.Add(0);
                }

                for (int i = 0; i < _data.BC_PPx.Count; i++)
                {
                    _data.BC_PPy.Add(-_data.JJOIST_DEPTH);
                }

                // A webs file replaces the generated web layout entirely. Its coordinates and
                // sizes are used as given, without the inch conversion applied to the other files.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Webs.txt"))
                {
                    int i = 0;
                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Webs.txt");
                    using (sr)
                    {
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        // Each row adds one web, and i counts rows, so JWebs[i] is the web just
                        // added.
                        _data.JWebs.Add(new Web());

                        // Fields 0 to 11 are description, type, both end points, width, thickness,
                        // quantity and profile. A row with fewer than twelve fields throws.
                        _data.JWebs[i].webDescription = (tempString.GetValue(0)).ToString();
                        _data.JWebs[i].webType = (tempString.GetValue(1)).ToString();
                        _data.JWebs[i].webX1 = double.Parse((tempString.GetValue(2)).ToString());
                        _data.JWebs[i].webY1 = double.Parse((tempString.GetValue(3)).ToString());
                        _data.JWebs[i].webZ1 = double.Parse((tempString.GetValue(4)).ToString());
                        _data.JWebs[i].webX2 = double.Parse((tempString.GetValue(5)).ToString());
                        _data.JWebs[i].webY2 = double.Parse((tempString.GetValue(6)).ToString());
                        _data.JWebs[i].webZ2 = double.Parse((tempString.GetValue(7)).ToString());
                        _data.JWebs[i].webWidth = double.Parse((tempString.GetValue(8)).ToString());
                        _data.JWebs[i].webThickness = double.Parse((tempString.GetValue(9)).ToString());
                        _data.JWebs[i].webQty = int.Parse((tempString.GetValue(10)).ToString());
                        _data.JWebs[i].webProfile = (tempString.GetValue(11)).ToString();

                        i++;

                    }

                    sr.Close();
                    }
                    sr = null;
                    // Records that the webs came from a file, which turns off the single no-design
                    // plate further down.
                    _data.designedWebs = true;
                }
                else
                {
                    // i walks the bottom-chord points and webD walks the top-chord points. Each
                    // pass uses three top points and one bottom point.
                    int i = 0;
                    int webD = 0;

                    // k advances by two top points per pass and stops two short of the end. With
                    // 19 top points, passes run for k = 0 to 16 and use bottom points 0 to 8,
                    // making 27 webs when vertical webs are on.
                    for (int k = 0; k < (_data.TC_PPx.Count - 2); k += 2)
                    {


                        _data.JWebs.Add(new Web());
                        // Descriptions number the webs by top-chord index plus one, so the first
                        // diagonal is W1. The optional vertical and the second diagonal take the
                        // next numbers.
                        _data.JWebs[_data.JWebs.Count - 1].webDescription = "W" + ((webD + 1).ToString());
                        _data.JWebs[_data.JWebs.Count - 1].webType = "W";
                        // The diagonal's top end moves half a web width toward the bottom point
                        // and down, and its bottom end moves half a width back toward the top
                        // point and up, pulling both ends in toward each other.
                        _data.JWebs[_data.JWebs.Count - 1].webX1 = _data.TC_PPx[webD] + (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webY1 = _data.TC_PPy[webD] - (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webZ1 = 0;
                        _data.JWebs[_data.JWebs.Count - 1].webX2 = (_data.BC_PPx[i]) - (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webY2 = _data.BC_PPy[i] + (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webZ2 = 0;
                        _data.JWebs[_data.JWebs.Count - 1].webWidth = _data.JWEBW;
                        _data.JWebs[_data.JWebs.Count - 1].webThickness = _data.JWEBT;


                        // Girder diagonals are made as a pair of angles; all others are single
                        // members.
                        if (isBG)
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webQty = 2;
                        }
                        else
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webQty = 1;
                        }

                        if (!is10K)
                        {
                            // Plate webs are named from chord gap and web width. Example: gap
                            // 28.575 and width 25.4 give "PL28.575X25.4". The invariant culture
                            // keeps a point as the decimal mark.
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "PL" + _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // Shallow K webs are rods named by width, for example "ROD19.05".
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "ROD" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                        }

                        // A paired web replaces the plate name with an equal-leg angle of web
                        // width and web thickness.
                        if (_data.JWebs[_data.JWebs.Count - 1].webQty == 2)
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "L" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webThickness.ToString(CultureInfo.InvariantCulture);
                        }

                        webD++;

                        // A vertical is made at every middle point when vertical webs are on. It
                        // is also always made at index 1 and at the second-to-last top point, the
                        // two ends of the web pattern.
                        if (_data.JCREATE_VERTICAL_WEBS == 1 || webD == 1 || webD == _data.TC_PPx.Count - 2)
                        {
                            _data.JWebs.Add(new Web());
                            _data.JWebs[_data.JWebs.Count - 1].webDescription = "W" + ((webD + 1).ToString());
                            _data.JWebs[_data.JWebs.Count - 1].webType = "V";
                            // Verticals run straight down from the top point to the same bottom
                            // point the diagonals use. They are always single members.
                            _data.JWebs[_data.JWebs.Count - 1].webX1 = _data.TC_PPx[webD];
                            _data.JWebs[_data.JWebs.Count - 1].webY1 = _data.TC_PPy[webD] - (_data.JWEBW * 0.5);
                            _data.JWebs[_data.JWebs.Count - 1].webZ1 = 0;
                            _data.JWebs[_data.JWebs.Count - 1].webX2 = _data.BC_PPx[i];
                            _data.JWebs[_data.JWebs.Count - 1].webY2 = _data.BC_PPy[i] + (_data.JWEBW * 0.5);
                            _data.JWebs[_data.JWebs.Count - 1].webZ2 = 0;
                            _data.JWebs[_data.JWebs.Count - 1].webWidth = _data.JWEBW;
                            _data.JWebs[_data.JWebs.Count - 1].webThickness = _data.JWEBT;
                            _data.JWebs[_data.JWebs.Count - 1].webQty = 1;

                            if (!is10K)
                            {
                                _data.JWebs[_data.JWebs.Count - 1].webProfile = "PL" + _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                _data.JWebs[_data.JWebs.Count - 1].webProfile = "ROD" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                            }

                            if (_data.JWebs[_data.JWebs.Count - 1].webQty == 2)
                            {
                                _data.JWebs[_data.JWebs.Count - 1].webProfile = "L" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webThickness.ToString(CultureInfo.InvariantCulture);
                            }
                        }

                        // Moves to the third top point of the group, which is also the first point
                        // of the next pass.
                        webD++;

                        _data.JWebs.Add(new Web());
                        _data.JWebs[_data.JWebs.Count - 1].webDescription = "W" + ((webD + 1).ToString());
                        _data.JWebs[_data.JWebs.Count - 1].webType = "W";
                        // The second diagonal mirrors the first. Its top end shifts half a width
                        // back toward the bottom point, and its bottom end shifts forward.
                        _data.JWebs[_data.JWebs.Count - 1].webX1 = (_data.TC_PPx[webD]) - (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webY1 = _data.TC_PPy[webD] - (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webZ1 = 0;
                        _data.JWebs[_data.JWebs.Count - 1].webX2 = (_data.BC_PPx[i]) + (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webY2 = _data.BC_PPy[i] + (_data.JWEBW * 0.5);
                        _data.JWebs[_data.JWebs.Count - 1].webZ2 = 0;
                        _data.JWebs[_data.JWebs.Count - 1].webWidth = _data.JWEBW;
                        _data.JWebs[_data.JWebs.Count - 1].webThickness = _data.JWEBT;

                        if (isBG)
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webQty = 2;
                        }
                        else
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webQty = 1;
                        }

                        if (!is10K)
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "PL" + _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "ROD" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture);
                        }

                        if (_data.JWebs[_data.JWebs.Count - 1].webQty == 2)
                        {
                            _data.JWebs[_data.JWebs.Count - 1].webProfile = "L" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JWebs[k].webThickness.ToString(CultureInfo.InvariantCulture);
                        }

                        // The next pass uses the next bottom-chord point.
                        i++;


                    }

                }

                // A seats file replaces the generated seat parts for both ends. Without it, seats
                // are built from the seat types derived above.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Seats.txt"))
                {
                    // Separate counters index the left seat list, the left reinforcing list, the
                    // right reinforcing list and the right seat list.
                    int tempI = 0;
                    int tempIL = 0;
                    int tempR1 = 0;
                    int tempIR = 0;

                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Seats.txt");
                    using (sr)
                    {
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        // Field 0 equal to "L" sends a row to the left end; any other value sends
                        // it to the right end.
                        if ((tempString.GetValue(0)).ToString() == "L")
                        {
                            // Rows described as LEFT_R1 are reinforcing parts; every other left
                            // row is a seat part.
                            if ((tempString.GetValue(2)).ToString() != "LEFT_R1")
                            {
                                _data.JSeat_Left.Add(new SeatComponent());
                                _data.JSeat_Left[tempI].seatDescription = (tempString.GetValue(2)).ToString();
                                _data.JSeat_Left[tempI].seatProfile = (tempString.GetValue(3)).ToString();
                                // Sizes and end points in fields 4 to 7 and 9 to 14 are inches
                                // converted to millimetres. Field 1 is not read.
                                _data.JSeat_Left[tempI].seatWidth = double.Parse((tempString.GetValue(4)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatHLeg = double.Parse((tempString.GetValue(5)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatVLeg = double.Parse((tempString.GetValue(6)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatThickness = double.Parse((tempString.GetValue(7)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatX1 = double.Parse((tempString.GetValue(9)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatY1 = double.Parse((tempString.GetValue(10)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatZ1 = double.Parse((tempString.GetValue(11)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatX2 = double.Parse((tempString.GetValue(12)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatY2 = double.Parse((tempString.GetValue(13)).ToString()) * 25.4;
                                _data.JSeat_Left[tempI].seatZ2 = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;
                                // Field 8 replaces the derived seat type, so the last left seat
                                // row decides how many left seat parts are inserted.
                                _data.JLEFT_SEAT_TYPE = int.Parse((tempString.GetValue(8)).ToString());
                                tempI++;
                            }
                            else
                            {
                                _data.JR1_Left.Add(new SeatComponent());
                                _data.JR1_Left[tempIL].seatDescription = (tempString.GetValue(2)).ToString();
                                _data.JR1_Left[tempIL].seatProfile = (tempString.GetValue(3)).ToString();
                                _data.JR1_Left[tempIL].seatWidth = double.Parse((tempString.GetValue(4)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatHLeg = double.Parse((tempString.GetValue(5)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatVLeg = double.Parse((tempString.GetValue(6)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatThickness = double.Parse((tempString.GetValue(7)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatX1 = double.Parse((tempString.GetValue(9)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatY1 = double.Parse((tempString.GetValue(10)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatZ1 = double.Parse((tempString.GetValue(11)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatX2 = double.Parse((tempString.GetValue(12)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatY2 = double.Parse((tempString.GetValue(13)).ToString()) * 25.4;
                                _data.JR1_Left[tempIL].seatZ2 = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;
                                tempIL++;
                                // A reinforcing row also marks that seat broken, which changes the
                                // seat class and allows the reinforcing parts to be inserted.
                                isLeftSeatBroken = true;
                            }
                        }
                        else
                        {
                            // Right rows mirror the left ones, with RIGHT_R1 as the reinforcing
                            // description.
                            if ((tempString.GetValue(2)).ToString() != "RIGHT_R1")
                            {
                                _data.JSeat_Right.Add(new SeatComponent());
                                _data.JSeat_Right[tempIR].seatDescription = (tempString.GetValue(2)).ToString();
                                _data.JSeat_Right[tempIR].seatProfile = (tempString.GetValue(3)).ToString();
                                _data.JSeat_Right[tempIR].seatWidth = double.Parse((tempString.GetValue(4)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatHLeg = double.Parse((tempString.GetValue(5)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatVLeg = double.Parse((tempString.GetValue(6)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatThickness = double.Parse((tempString.GetValue(7)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatX1 = double.Parse((tempString.GetValue(9)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatY1 = double.Parse((tempString.GetValue(10)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatZ1 = double.Parse((tempString.GetValue(11)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatX2 = double.Parse((tempString.GetValue(12)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatY2 = double.Parse((tempString.GetValue(13)).ToString()) * 25.4;
                                _data.JSeat_Right[tempIR].seatZ2 = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;
                                _data.JRIGHT_SEAT_TYPE = int.Parse((tempString.GetValue(8)).ToString());
                                tempIR++;
                            }
                            else
                            {
                                _data.JR1_Right.Add(new SeatComponent());
                                _data.JR1_Right[tempR1].seatDescription = (tempString.GetValue(2)).ToString();
                                _data.JR1_Right[tempR1].seatProfile = (tempString.GetValue(3)).ToString();
                                _data.JR1_Right[tempR1].seatWidth = double.Parse((tempString.GetValue(4)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatHLeg = double.Parse((tempString.GetValue(5)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatVLeg = double.Parse((tempString.GetValue(6)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatThickness = double.Parse((tempString.GetValue(7)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatX1 = double.Parse((tempString.GetValue(9)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatY1 = double.Parse((tempString.GetValue(10)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatZ1 = double.Parse((tempString.GetValue(11)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatX2 = double.Parse((tempString.GetValue(12)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatY2 = double.Parse((tempString.GetValue(13)).ToString()) * 25.4;
                                _data.JR1_Right[tempR1].seatZ2 = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;
                                tempR1++;
                                isRightSeatBroken = true;
                            }
                        }

                    }
                    sr.Close();
                    }
                    sr = null;
                }
                else
                {

                    // Seat types 1 and 2 are made of two angles lying under the top chord, one on
                    // each side of the chord gap.
                    if (_data.JLEFT_SEAT_TYPE == 1 || _data.JLEFT_SEAT_TYPE == 2)
                    {

                        //Parallel to top chord
                        _data.JSeat_Left.Add(new SeatComponent());
                        // Seat points are in the seat frame. x runs from the bearing end at -JXL +
                        // JBRGL back by the seat length, and y = -JSDL is the seat bottom.
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX1 = (-1 * _data.JXL) + _data.JBRGL;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = (-1 * _data.JSDL);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX2 = (-1 * _data.JXL) + (_data.JBRGL) - (_data.JLEFT_SEAT_LENGTH);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = (-1 * _data.JSDL);


                        // The z offset depends on type and webs. Type 1 uses gap/2 + chord
                        // thickness when the first web is single, or gap/2 - chord thickness when
                        // it is paired. Type 2 uses gap/2.
                        if (_data.JLEFT_SEAT_TYPE == 1)
                        {
                            if (_data.JWebs[0].webQty == 1)
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            }
                            else
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                            }
                        }
                        else
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5);
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5);
                        }

                        // The seat angle width follows the chord width, while legs and thickness
                        // come from the designed seat values. Example for a deeper K joist:
                        // "L50.8X50.8X6.35".
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth = _data.JCHORDW;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatHLeg = designedSeatHLeg;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatVLeg = designedSeatVLeg;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = designedSeatThickness;

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatProfile = "L" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatHLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatVLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatDescription = "LEFT_SEAT";

                        //Under top chord
                        _data.JSeat_Left.Add(new SeatComponent());
                        // The second angle runs in the opposite direction at the mirrored z
                        // offset, with its own position settings at insertion.
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX1 = (-1 * _data.JXL) + (_data.JBRGL) - (_data.JLEFT_SEAT_LENGTH);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = (-1 * _data.JSDL);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX2 = (-1 * _data.JXL) + (_data.JBRGL);
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = (-1 * _data.JSDL);

                        if (_data.JLEFT_SEAT_TYPE == 1)
                        {
                            if (_data.JWebs[0].webQty == 1)
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (-1 * _data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (-1 * _data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                            }
                            else
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (-1 * _data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (-1 * _data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            }
                        }
                        else
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = -_data.JCHORD_GAP * 0.5;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = -_data.JCHORD_GAP * 0.5;
                        }

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth = _data.JCHORDW;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatHLeg = designedSeatHLeg;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatVLeg = designedSeatVLeg;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = designedSeatThickness;

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatProfile = "L" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatHLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatVLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatDescription = "LEFT_SEAT";
                    }
                    else if (_data.JLEFT_SEAT_TYPE == 3 || _data.JLEFT_SEAT_TYPE == 5)
                    {
                        // A type 3 seat on a joist whose first web is paired becomes type 5, which
                        // uses one thick stem instead of two thin ones.
                        if (_data.JLEFT_SEAT_TYPE == 3 && _data.JWebs[0].webQty == 2)
                            _data.JLEFT_SEAT_TYPE = 5;

                        // Just Below R1
                        _data.JSeat_Left.Add(new SeatComponent());
                        // The base plate lies flat at z = 0 along the seat bottom, with the seat
                        // width and a thickness of 6.35.
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX1 = (-1 * _data.JXL) + _data.JBRGL;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = -_data.JSDL;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = 0;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX2 = (-1 * _data.JXL) + _data.JBRGL - _data.JLEFT_SEAT_LENGTH;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = -_data.JSDL;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = 0;


                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth = _data.JLEFT_SEAT_WIDTH;


                        if (_data.JLEFT_SEAT_TYPE == 3)
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 0.25 * 25.4;
                        }
                        else
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 0.25 * 25.4;
                        }

                        // Example: a 152.4 seat width gives "PL152.4X6.35".
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatProfile = "PL" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatDescription = "SEAT_BASE";

                        //W Section



                        _data.JSeat_Left.Add(new SeatComponent());
                        // The stem stands on the base plate. Type 3 uses a 6.35 plate at gap/2 +
                        // chord thickness; type 5 uses a 25.4 plate at gap/2 minus its own
                        // thickness.
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX1 = (-1 * _data.JXL) + _data.JBRGL;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = -_data.JSDL + _data.JCHORDT;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX2 = (-1 * _data.JXL) + _data.JBRGL - _data.JLEFT_SEAT_LENGTH;
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = -_data.JSDL + _data.JCHORDT;

                        if (_data.JLEFT_SEAT_TYPE == 3)
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 0.25 * 25.4;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                        }
                        else
                        {
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 1 * 25.4;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) - _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) - _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness;
                        }

                        // The stem starts on top of the 6.35 base plate, replacing the y set a few
                        // lines above.
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = (-_data.JSDL + (0.25 * 25.4));
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = (-_data.JSDL + (0.25 * 25.4));

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth = _data.JLEFT_SEAT_WIDTH;
                        // The stem height is the seat depth less chord thickness and base plate.
                        // Example: JSDL 127 and chord thickness 4.7625 give "PL115.8875X6.35".
                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatProfile = "PL" + (_data.JSDL - _data.JCHORDT - 0.25 * 25.4).ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatDescription = "SEAT_STEM";

                        // Type 3 adds a second stem on the other side of the gap; type 5 has only
                        // one.
                        if (_data.JLEFT_SEAT_TYPE == 3)
                        {

                            _data.JSeat_Left.Add(new SeatComponent());
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX1 = (-1 * _data.JXL) + _data.JBRGL;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = -_data.JSDL + _data.JCHORDT;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatX2 = (-1 * _data.JXL) + _data.JBRGL - _data.JLEFT_SEAT_LENGTH;
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = -_data.JSDL + _data.JCHORDT;


                            if (_data.JLEFT_SEAT_TYPE == 3)
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 0.25 * 25.4;
                                // The negated z puts the second stem on the opposite side of the
                                // gap from the first.
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = -((_data.JCHORD_GAP * 0.5) + _data.JCHORDT);
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = -((_data.JCHORD_GAP * 0.5) + _data.JCHORDT);
                            }
                            else
                            {
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness = 1 * 25.4;
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ1 = -((_data.JCHORD_GAP * 0.5) - _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness);
                                _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatZ2 = -((_data.JCHORD_GAP * 0.5) - _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness);
                            }

                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY1 = (-_data.JSDL + (0.25 * 25.4));
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatY2 = (-_data.JSDL + (0.25 * 25.4));

                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatWidth = _data.JLEFT_SEAT_WIDTH;
                            // The height uses the stem's own thickness, which for type 3 equals
                            // the 6.35 base plate, so both stems come out the same height.
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatProfile = "PL" + (_data.JSDL - _data.JCHORDT - _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness).ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);
                            _data.JSeat_Left[_data.JSeat_Left.Count - 1].seatDescription = "SEAT_STEM";
                        }
                    }

                    // The right seat repeats the left construction in its own frame, but it reads
                    // the last web's quantity instead of the first web's.
                    if (_data.JRIGHT_SEAT_TYPE == 1 || _data.JRIGHT_SEAT_TYPE == 2)
                    {

                        //Parallel to top chord
                        _data.JSeat_Right.Add(new SeatComponent());
                        // In the right seat frame, x = 0 is the right end of the work line, so x
                        // runs from JXR - JBRGR forward by the seat length.
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX1 = _data.JXR - _data.JBRGR + _data.JRIGHT_SEAT_LENGTH;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = (-1 * _data.JSDR);
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX2 = _data.JXR - _data.JBRGR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = (-1 * _data.JSDR);

                        if (_data.JRIGHT_SEAT_TYPE == 1)
                        {
                            if (_data.JWebs[_data.JWebs.Count - 1].webQty == 1)
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            }
                            else
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                            }
                        }
                        else
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5);
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5);
                        }

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth = _data.JCHORDW;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatHLeg = designedSeatHLeg;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatVLeg = designedSeatVLeg;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = designedSeatThickness;

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatProfile = "L" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatHLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatVLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatDescription = "RIGHT_SEAT";
                        //Under top chord
                        _data.JSeat_Right.Add(new SeatComponent());
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX1 = _data.JXR - _data.JBRGR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = (-1 * _data.JSDR);
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX2 = _data.JXR - _data.JBRGR + _data.JRIGHT_SEAT_LENGTH;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = (-1 * _data.JSDR);

                        if (_data.JRIGHT_SEAT_TYPE == 1)
                        {
                            if (_data.JWebs[_data.JWebs.Count - 1].webQty == 1)
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (-1 * _data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (-1 * _data.JCHORD_GAP * 0.5) - _data.JCHORDT;
                            }
                            else
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (-1 * _data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (-1 * _data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            }
                        }
                        else
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = -_data.JCHORD_GAP * 0.5;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = -_data.JCHORD_GAP * 0.5;
                        }

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth = _data.JCHORDW;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatHLeg = designedSeatHLeg;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatVLeg = designedSeatVLeg;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = designedSeatThickness;

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatProfile = "L" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatHLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatVLeg.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatDescription = "RIGHT_SEAT";

                    }
                    else if (_data.JRIGHT_SEAT_TYPE == 3 || _data.JRIGHT_SEAT_TYPE == 5)
                    {
                        // As on the left, a paired last web turns a type 3 seat into type 5.
                        if (_data.JRIGHT_SEAT_TYPE == 3 && _data.JWebs[_data.JWebs.Count - 1].webQty == 2)
                            _data.JRIGHT_SEAT_TYPE = 5;

                        // Just Below R1
                        _data.JSeat_Right.Add(new SeatComponent());
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX1 = _data.JXR - _data.JBRGR + _data.JRIGHT_SEAT_LENGTH;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = -_data.JSDR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = 0;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX2 = _data.JXR - _data.JBRGR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = -_data.JSDR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = 0;


                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth = _data.JRIGHT_SEAT_WIDTH;

                        if (_data.JRIGHT_SEAT_TYPE == 3)
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 0.25 * 25.4;
                        }
                        else
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 0.25 * 25.4;
                        }

                        // Uses the same plate name rule as the left base plate.
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatProfile = "PL" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth.ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatDescription = "SEAT_BASE";

                        _data.JSeat_Right.Add(new SeatComponent());
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX1 = _data.JXR - _data.JBRGR + _data.JRIGHT_SEAT_LENGTH;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = -_data.JSDR + _data.JCHORDT;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX2 = _data.JXR - _data.JBRGR;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = -_data.JSDR + _data.JCHORDT;

                        if (_data.JRIGHT_SEAT_TYPE == 3)
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 0.25 * 25.4;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) + _data.JCHORDT;
                        }
                        else
                        {
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 1 * 25.4;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = (_data.JCHORD_GAP * 0.5) - _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = (_data.JCHORD_GAP * 0.5) - _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness;
                        }

                        // The stem bottom is lifted by the base plate thickness.
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = -_data.JSDR + (0.25 * 25.4);
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = -_data.JSDR + (0.25 * 25.4);

                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth = _data.JRIGHT_SEAT_WIDTH;
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatProfile = "PL" + (_data.JSDR - _data.JCHORDT - 0.25 * 25.4).ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);
                        _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatDescription = "SEAT_STEM";



                        // Type 3 adds the second stem on the opposite side of the gap.
                        if (_data.JRIGHT_SEAT_TYPE == 3)
                        {

                            _data.JSeat_Right.Add(new SeatComponent());
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX1 = _data.JXR - _data.JBRGR + _data.JRIGHT_SEAT_LENGTH;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = -_data.JSDR + _data.JCHORDT;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatX2 = _data.JXR - _data.JBRGR;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = -_data.JSDR + _data.JCHORDT;


                            if (_data.JRIGHT_SEAT_TYPE == 3)
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 0.25 * 25.4;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = -((_data.JCHORD_GAP * 0.5) + _data.JCHORDT);
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = -((_data.JCHORD_GAP * 0.5) + _data.JCHORDT);
                            }
                            else
                            {
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness = 0.5 * 25.4;
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ1 = -((_data.JCHORD_GAP * 0.5) - _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness);
                                _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatZ2 = -((_data.JCHORD_GAP * 0.5) - _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness);
                            }

                            // The second right stem's y uses its own thickness, which equals the
                            // base plate's for type 3.
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY1 = -_data.JSDR + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatY2 = -_data.JSDR + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness;

                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatWidth = _data.JRIGHT_SEAT_WIDTH;
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatProfile = "PL" + (_data.JSDR - _data.JCHORDT - _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness).ToString(CultureInfo.InvariantCulture) + "X" + _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatThickness.ToString(CultureInfo.InvariantCulture);
                            _data.JSeat_Right[_data.JSeat_Right.Count - 1].seatDescription = "SEAT_STEM";
                        }
                    }
                }

                // Optional bridging clip list for this mark. Rows are only stored here and are
                // turned into parts near the end.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Bridging.txt"))
                {
                    int i = 0;

                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Bridging.txt");
                    using (sr)
                    {
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {

                        string[] tempString = sr.ReadLine().Split('|');

                        // The clip type from field 0 goes to the constructor. clipLength,
                        // clipProfile and clipQty are read from the new clip without being set in
                        // this method.
                        _data.JBridging_Clips.Add(new BridgingClip(tempString.GetValue(0).ToString()));

                        // Types BC1 to BC3 lie across the joist: x comes from field 1, y is one
                        // chord width below the chord line, and z spans the clip length centred on
                        // the joist.
                        if (_data.JBridging_Clips[i].clipType == "BC1" || _data.JBridging_Clips[i].clipType == "BC2" || _data.JBridging_Clips[i].clipType == "BC3")
                        {
                            _data.JBridging_Clips[i].clipX1 = double.Parse((tempString.GetValue(1)).ToString()) * 25.4;
                            _data.JBridging_Clips[i].clipY1 = -_data.JCHORDW;
                            _data.JBridging_Clips[i].clipZ1 = -_data.JBridging_Clips[i].clipLength * 0.5;
                            _data.JBridging_Clips[i].clipX2 = _data.JBridging_Clips[i].clipX1;
                            _data.JBridging_Clips[i].clipY2 = -_data.JCHORDW;
                            _data.JBridging_Clips[i].clipZ2 = _data.JBridging_Clips[i].clipLength * 0.5;
                        }
                        else
                        {
                            // Other types run vertically. They start at 50.8 minus half the length
                            // below the chord line and extend down by the length. Example: a
                            // length of 101.6 starts at y = 0 and ends at -101.6.
                            _data.JBridging_Clips[i].clipX1 = double.Parse((tempString.GetValue(1)).ToString()) * 25.4;
                            _data.JBridging_Clips[i].clipY1 = -(2 * 25.4 - _data.JBridging_Clips[i].clipLength * 0.5);
                            _data.JBridging_Clips[i].clipZ1 = 0;
                            _data.JBridging_Clips[i].clipX2 = _data.JBridging_Clips[i].clipX1;
                            _data.JBridging_Clips[i].clipY2 = _data.JBridging_Clips[i].clipY1 - _data.JBridging_Clips[i].clipLength;
                            _data.JBridging_Clips[i].clipZ2 = 0;

                        }

                        // Field 2 names the chord. It is compared later against "TC", "BC" and
                        // "BOTH".
                        _data.JBridging_Clips[i].clipChord = (tempString.GetValue(2)).ToString();

                        i++;
                    }
                    sr.Close();
                    }
                    sr = null;
                }

                // Optional gusset plate list. Each row gives the chord, the profile, a thickness
                // in inches and four corner points.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Gussets.txt"))
                {
                    int i = 0;

                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Gussets.txt");
                    using (sr)
                    {
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        _data.JGussetPlate.Add(new GussetPlate());
                        _data.JGussetPlate[i].gpChord = (tempString.GetValue(0).ToString());
                        _data.JGussetPlate[i].gpProfile = (tempString.GetValue(1).ToString());
                        _data.JGussetPlate[i].gpThickness = (double.Parse(tempString.GetValue(2).ToString()) * 25.4);
                        // Corners are inches converted to millimetres. They are placed in the
                        // work-line frame, where the plates are inserted at z = 0.
                        _data.JGussetPlate[i].gpX1 = double.Parse((tempString.GetValue(3)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpY1 = double.Parse((tempString.GetValue(4)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpX2 = double.Parse((tempString.GetValue(5)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpY2 = double.Parse((tempString.GetValue(6)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpX3 = double.Parse((tempString.GetValue(7)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpY3 = double.Parse((tempString.GetValue(8)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpX4 = double.Parse((tempString.GetValue(9)).ToString()) * 25.4;
                        _data.JGussetPlate[i].gpY4 = double.Parse((tempString.GetValue(10)).ToString()) * 25.4;
                        i++;


                    }

                    sr.Close();
                    }
                    sr = null;
                }





                // A temporary beam between the picked points provides the coordinate system from
                // which all part frames are built. It is deleted before Run finishes.
                Beam refbeam = new Beam();
                refbeam.StartPoint = jp1;
                // The end point is dropped to jp1's elevation, so the beam runs level in plan. The
                // slope is handled later through workLineRise.
                refbeam.EndPoint = new Point(jp2.X, jp2.Y, jp1.Z);
                refbeam.Profile.ProfileString = _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture);
                refbeam.Position.Depth = Position.DepthEnum.MIDDLE;
                refbeam.Position.Rotation = Position.RotationEnum.TOP;
                // The rotation offset turns the beam about its own axis, and with it every frame
                // derived from its coordinate system.
                refbeam.Position.RotationOffset = _data.JJOIST_ROTATION;
                refbeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                refbeam.Name = _data.JJOIST_DESCRIPTION;
                refbeam.PartNumber.Prefix = "J";
                refbeam.AssemblyNumber.Prefix = "J";
                // The beam must be inserted before its coordinate system is read below.
                refbeam.Insert();

                // otp will hold the plane aligned with the reference beam, which is the base for
                // each later frame.
                TransformationPlane otp = new TransformationPlane();
                // Collects every part except the main top chord. At the end they are added to the
                // main part's assembly.
                ArrayList members = new ArrayList();

                // Forced to 1, so the seat frame setup below always runs.
                _data.JPOSITION = 1;



                //Copy Working Planes

                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(refbeam.GetCoordinateSystem()));
                // The plane just set is captured as otp and reused for every later frame.
                otp = _model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

                // Before each new frame below, the code returns to the global plane and then to
                // otp, in that order.
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(otp);



                //Seats
                if (_data.JPOSITION == 1)
                {



                    _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                    _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(otp);

                    // A flat-seat flag of 1 aligns the seat frame's x axis with the sloped work
                    // line; otherwise x stays horizontal. Both frames share an origin raised JSDL
                    // from the frame base, so seat points at y = -JSDL return to that base.
                    if (_data.JFLAT_SEAT_LEFT == 1)
                    {
                        // The x vector (planSpan, workLineRise) has the work line's slope.
                        // Example: 12000 across and 363.5 up is a slope of about 3 percent.
                        _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem(new Point(0, _data.JSDL, 0), new Vector(planSpan, workLineRise, 0), new Vector(0, 1, 0))));
                    }
                    else
                    {
                        _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem(new Point(0, _data.JSDL, 0), new Vector(1, 0, 0), new Vector(0, 1, 0))));
                    }

                }

                // Seat parts are inserted only when the list holds any. Entries are read by index,
                // so a type 1 or 2 seat needs at least two rows and a type 3 seat needs three.
                if (_data.JSeat_Left.Count > 0)
                {

                    if (_data.JLEFT_SEAT_TYPE == 1 || _data.JLEFT_SEAT_TYPE == 2)
                    {
                        Beam LSeatPart1 = new Beam();
                        // Entry 0 is the seat angle on one side of the chord gap, the +z side when
                        // generated.
                        LSeatPart1.StartPoint = new Point(_data.JSeat_Left[0].seatX1, _data.JSeat_Left[0].seatY1, _data.JSeat_Left[0].seatZ1);
                        LSeatPart1.EndPoint = new Point(_data.JSeat_Left[0].seatX2, _data.JSeat_Left[0].seatY2, _data.JSeat_Left[0].seatZ2);
                        LSeatPart1.Profile.ProfileString = _data.JSeat_Left[0].seatProfile;

                        LSeatPart1.PartNumber.Prefix = "J";
                        LSeatPart1.AssemblyNumber.Prefix = "J";

                        LSeatPart1.Name = _data.JSeat_Left[0].seatDescription;
                        // Seat, chord, web, bridging, reinforcing and gusset parts all use
                        // material "50" and the joist's finish and class.
                        LSeatPart1.Material.MaterialString = "50";
                        LSeatPart1.Finish = _data.JFINISH;
                        LSeatPart1.Class = _data.JCLASS;

                        // A broken seat swaps the class: "2" becomes "6", and any other class
                        // becomes "2".
                        if (isLeftSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                LSeatPart1.Class = "6";
                            }
                            else
                            {
                                LSeatPart1.Class = "2";
                            }
                        }

                        // The second angle below uses the opposite setting in each of plane,
                        // rotation and depth, mirroring this one.
                        LSeatPart1.Position.Plane = Position.PlaneEnum.RIGHT;
                        LSeatPart1.Position.Rotation = Position.RotationEnum.TOP;
                        LSeatPart1.Position.Depth = Position.DepthEnum.FRONT;
                        LSeatPart1.Insert();
                        members.Add(LSeatPart1);

                        Beam LSeatPart2 = new Beam();
                        LSeatPart2.StartPoint = new Point(_data.JSeat_Left[1].seatX1, _data.JSeat_Left[1].seatY1, _data.JSeat_Left[1].seatZ1);
                        LSeatPart2.EndPoint = new Point(_data.JSeat_Left[1].seatX2, _data.JSeat_Left[1].seatY2, _data.JSeat_Left[1].seatZ2);
                        LSeatPart2.Profile.ProfileString = _data.JSeat_Left[1].seatProfile;

                        LSeatPart2.PartNumber.Prefix = "J";
                        LSeatPart2.AssemblyNumber.Prefix = "J";

                        LSeatPart2.Name = _data.JSeat_Left[1].seatDescription;
                        LSeatPart2.Material.MaterialString = "50";
                        LSeatPart2.Finish = _data.JFINISH;
                        LSeatPart2.Class = _data.JCLASS;

                        if (isLeftSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                LSeatPart2.Class = "6";
                            }
                            else
                            {
                                LSeatPart2.Class = "2";
                            }
                        }

                        LSeatPart2.Position.Plane = Position.PlaneEnum.LEFT;
                        LSeatPart2.Position.Rotation = Position.RotationEnum.BELOW;
                        LSeatPart2.Position.Depth = Position.DepthEnum.BEHIND;
                        LSeatPart2.Insert();
                        members.Add(LSeatPart2);

                        // Slotted holes are cut only when a left hole distance is given.
                        if (_data.JHL > 0)
                        {
                            BoltArray boltG = new BoltArray();
                            // Bolt is false, so only holes are made, with all five hole flags on
                            // and no washers.
                            boltG.HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
                            boltG.PartToBeBolted = LSeatPart1;
                            // Both seat angles receive the holes, because the second angle is
                            // added as another part to bolt.
                            boltG.PartToBoltTo = LSeatPart1;
                            boltG.AddOtherPartToBolt(LSeatPart2);
                            // The slot width sets the hole size, and a tolerance of 0 keeps it
                            // exact.
                            boltG.BoltSize = _data.JHL_SLOT_WIDTH;
                            boltG.Tolerance = 0;
                            boltG.Bolt = false;
                            boltG.Hole1 = true;
                            boltG.Hole2 = true;
                            boltG.Hole3 = true;
                            boltG.Hole4 = true;
                            boltG.Hole5 = true;
                            // The first hole sits JHL from the back end of the first seat angle,
                            // raised by its thickness. The second position, half a slot length
                            // further, sets the direction along the seat.
                            boltG.FirstPosition.X = _data.JSeat_Left[0].seatX2 + _data.JHL;
                            boltG.FirstPosition.Y = _data.JSeat_Left[0].seatY1 + _data.JSeat_Left[0].seatThickness;
                            boltG.FirstPosition.Z = 0;
                            boltG.SecondPosition.X = _data.JSeat_Left[0].seatX2 + _data.JHL + (_data.JHL_SLOT_LENGTH * 0.5);
                            boltG.SecondPosition.Y = _data.JSeat_Left[0].seatY1 + _data.JSeat_Left[0].seatThickness;
                            boltG.SecondPosition.Z = 0;
                            // The slot elongation is slot length minus slot width. Example: a
                            // length of 50.8 and a width of 17.5 give (25.4 - 8.75) x 2 = 33.3.
                            boltG.SlottedHoleX = ((_data.JHL_SLOT_LENGTH * 0.5) - (_data.JHL_SLOT_WIDTH * 0.5)) * 2;
                            boltG.SlottedHoleY = 0;
                            boltG.AddBoltDistX(0);
                            // The gauge is used as the hole spacing across the seat.
                            boltG.AddBoltDistY(_data.JHL_GAUGE);
                            boltG.Position.Rotation = Position.RotationEnum.TOP;
                            boltG.Washer1 = false;
                            boltG.Washer2 = false;
                            boltG.Washer3 = false;
                            boltG.Insert();


                        }
                    }
                    else if (_data.JLEFT_SEAT_TYPE == 3 || _data.JLEFT_SEAT_TYPE == 5)
                    {
                        // Type 3 and type 5 seats insert the base plate and one stem, plus a
                        // second stem for type 3.
                        Beam LSeatPart1 = new Beam();
                        LSeatPart1.StartPoint = new Point(_data.JSeat_Left[0].seatX1, _data.JSeat_Left[0].seatY1, _data.JSeat_Left[0].seatZ1);
                        LSeatPart1.EndPoint = new Point(_data.JSeat_Left[0].seatX2, _data.JSeat_Left[0].seatY2, _data.JSeat_Left[0].seatZ2);
                        LSeatPart1.Profile.ProfileString = _data.JSeat_Left[0].seatProfile;
                        LSeatPart1.PartNumber.Prefix = "J";
                        LSeatPart1.AssemblyNumber.Prefix = "J";
                        LSeatPart1.Name = _data.JSeat_Left[0].seatDescription;
                        LSeatPart1.Material.MaterialString = "50";
                        LSeatPart1.Finish = _data.JFINISH;
                        LSeatPart1.Class = _data.JCLASS;

                        if (isLeftSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                LSeatPart1.Class = "6";
                            }
                            else
                            {
                                LSeatPart1.Class = "2";
                            }
                        }

                        // The base plate is centred on its line in depth, unlike the seat angles.
                        LSeatPart1.Position.Plane = Position.PlaneEnum.RIGHT;
                        LSeatPart1.Position.Rotation = Position.RotationEnum.TOP;
                        LSeatPart1.Position.Depth = Position.DepthEnum.MIDDLE;
                        LSeatPart1.Insert();
                        members.Add(LSeatPart1);

                        Beam LSeatPart2 = new Beam();
                        LSeatPart2.StartPoint = new Point(_data.JSeat_Left[1].seatX1, _data.JSeat_Left[1].seatY1, _data.JSeat_Left[1].seatZ1);
                        LSeatPart2.EndPoint = new Point(_data.JSeat_Left[1].seatX2, _data.JSeat_Left[1].seatY2, _data.JSeat_Left[1].seatZ2);
                        LSeatPart2.Profile.ProfileString = _data.JSeat_Left[1].seatProfile;
                        LSeatPart2.PartNumber.Prefix = "J";
                        LSeatPart2.AssemblyNumber.Prefix = "J";
                        LSeatPart2.Name = _data.JSeat_Left[1].seatDescription;
                        LSeatPart2.Material.MaterialString = "50";
                        LSeatPart2.Finish = _data.JFINISH;
                        LSeatPart2.Class = _data.JCLASS;

                        if (isLeftSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                LSeatPart2.Class = "6";
                            }
                            else
                            {
                                LSeatPart2.Class = "2";
                            }
                        }

                        // The stem uses the FRONT rotation to stand up from the base plate line.
                        LSeatPart2.Position.Plane = Position.PlaneEnum.RIGHT;
                        LSeatPart2.Position.Rotation = Position.RotationEnum.FRONT;
                        LSeatPart2.Position.Depth = Position.DepthEnum.FRONT;
                        LSeatPart2.Insert();
                        members.Add(LSeatPart2);

                        // Only type 3 has a third entry; type 5 stops after two parts.
                        if (_data.JLEFT_SEAT_TYPE == 3)
                        {
                            Beam LSeatPart3 = new Beam();
                            LSeatPart3.StartPoint = new Point(_data.JSeat_Left[2].seatX1, _data.JSeat_Left[2].seatY1, _data.JSeat_Left[2].seatZ1);
                            LSeatPart3.EndPoint = new Point(_data.JSeat_Left[2].seatX2, _data.JSeat_Left[2].seatY2, _data.JSeat_Left[2].seatZ2);
                            LSeatPart3.Profile.ProfileString = _data.JSeat_Left[2].seatProfile;

                            LSeatPart3.PartNumber.Prefix = "J";
                            LSeatPart3.AssemblyNumber.Prefix = "J";

                            LSeatPart3.Name = _data.JSeat_Left[2].seatDescription;
                            LSeatPart3.Material.MaterialString = "50";
                            LSeatPart3.Finish = _data.JFINISH;
                            LSeatPart3.Class = _data.JCLASS;


                            if (isLeftSeatBroken)
                            {
                                if (_data.JCLASS == "2")
                                {
                                    LSeatPart3.Class = "6";
                                }
                                else
                                {
                                    LSeatPart3.Class = "2";
                                }
                            }

                            LSeatPart3.Position.Plane = Position.PlaneEnum.RIGHT;
                            LSeatPart3.Position.Rotation = Position.RotationEnum.FRONT;
                            LSeatPart3.Position.Depth = Position.DepthEnum.BEHIND;
                            LSeatPart3.Insert();
                            members.Add(LSeatPart3);

                        }

                        // For these seats the holes go through the base plate only, because no
                        // other part is added to the bolt.
                        if (_data.JHL > 0)
                        {
                            BoltArray boltG = new BoltArray();
                            boltG.HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
                            boltG.PartToBeBolted = LSeatPart1;
                            boltG.PartToBoltTo = LSeatPart1;
                            boltG.BoltSize = _data.JHL_SLOT_WIDTH;
                            boltG.Tolerance = 0;
                            boltG.Bolt = false;
                            boltG.Hole1 = true;
                            boltG.Hole2 = true;
                            boltG.Hole3 = true;
                            boltG.Hole4 = true;
                            boltG.Hole5 = true;
                            boltG.FirstPosition.X = _data.JSeat_Left[0].seatX2 + _data.JHL;
                            boltG.FirstPosition.Y = _data.JSeat_Left[0].seatY1 + _data.JSeat_Left[0].seatThickness;
                            boltG.FirstPosition.Z = 0;
                            boltG.SecondPosition.X = _data.JSeat_Left[0].seatX2 + _data.JHL + (_data.JHL_SLOT_LENGTH * 0.5);
                            boltG.SecondPosition.Y = _data.JSeat_Left[0].seatY1 + _data.JSeat_Left[0].seatThickness;
                            boltG.SecondPosition.Z = 0;
                            boltG.SlottedHoleX = ((_data.JHL_SLOT_LENGTH * 0.5) - (_data.JHL_SLOT_WIDTH * 0.5)) * 2;
                            boltG.SlottedHoleY = 0;
                            boltG.AddBoltDistX(0);
                            boltG.AddBoltDistY(_data.JHL_GAUGE);
                            boltG.Position.Rotation = Position.RotationEnum.TOP;
                            boltG.Washer1 = false;
                            boltG.Washer2 = false;
                            boltG.Washer3 = false;
                            boltG.Insert();
                        }

                    }



                }

                // Returns to otp before the right seat frame is set.
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(otp);

                // The right seat frame starts at the right end of the work line: plan span across
                // and workLineRise up, at the same seat-bottom offset.
                if (_data.JFLAT_SEAT_RIGHT == 1)
                {
                    _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem(new Point(planSpan, _data.JSDL + workLineRise, 0), new Vector(planSpan, workLineRise, 0), new Vector(0, 1, 0))));
                }
                else
                {
                    // The right frame's origin is at the right end of the work line, planSpan
                    // across and JSDL plus workLineRise up. x stays horizontal unless the right
                    // flat-seat flag is 1.
                    _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem(new Point(planSpan, _data.JSDL + workLineRise, 0), new Vector(1, 0, 0), new Vector(0, 1, 0))));
                }

                if (_data.JSeat_Right.Count > 0)
                {

                    // Mirror of the left seat insertion, reading JSeat_Right and the right hole
                    // settings.
                    if (_data.JRIGHT_SEAT_TYPE == 1 || _data.JRIGHT_SEAT_TYPE == 2)
                    {
                        Beam RSeatPart1 = new Beam();
                        RSeatPart1.StartPoint = new Point(_data.JSeat_Right[0].seatX1, _data.JSeat_Right[0].seatY1, _data.JSeat_Right[0].seatZ1);
                        RSeatPart1.EndPoint = new Point(_data.JSeat_Right[0].seatX2, _data.JSeat_Right[0].seatY2, _data.JSeat_Right[0].seatZ2);
                        RSeatPart1.Profile.ProfileString = _data.JSeat_Right[0].seatProfile;

                        RSeatPart1.PartNumber.Prefix = "J";
                        RSeatPart1.AssemblyNumber.Prefix = "J";

                        RSeatPart1.Name = _data.JSeat_Right[0].seatDescription;
                        RSeatPart1.Material.MaterialString = "50";
                        RSeatPart1.Finish = _data.JFINISH;
                        RSeatPart1.Class = _data.JCLASS;

                        if (isRightSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                RSeatPart1.Class = "6";
                            }
                            else
                            {
                                RSeatPart1.Class = "2";
                            }
                        }

                        RSeatPart1.Position.Plane = Position.PlaneEnum.RIGHT;
                        RSeatPart1.Position.Rotation = Position.RotationEnum.TOP;
                        RSeatPart1.Position.Depth = Position.DepthEnum.FRONT;
                        RSeatPart1.Insert();
                        members.Add(RSeatPart1);

                        Beam RSeatPart2 = new Beam();
                        RSeatPart2.StartPoint = new Point(_data.JSeat_Right[1].seatX1, _data.JSeat_Right[1].seatY1, _data.JSeat_Right[1].seatZ1);
                        RSeatPart2.EndPoint = new Point(_data.JSeat_Right[1].seatX2, _data.JSeat_Right[1].seatY2, _data.JSeat_Right[1].seatZ2);
                        RSeatPart2.Profile.ProfileString = _data.JSeat_Right[1].seatProfile;

                        RSeatPart2.PartNumber.Prefix = "J";
                        RSeatPart2.AssemblyNumber.Prefix = "J";

                        RSeatPart2.Name = _data.JSeat_Right[1].seatDescription;
                        RSeatPart2.Material.MaterialString = "50";
                        RSeatPart2.Finish = _data.JFINISH;
                        RSeatPart2.Class = _data.JCLASS;

                        if (isRightSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                RSeatPart2.Class = "6";
                            }
                            else
                            {
                                RSeatPart2.Class = "2";
                            }
                        }


                        RSeatPart2.Position.Plane = Position.PlaneEnum.LEFT;
                        RSeatPart2.Position.Rotation = Position.RotationEnum.BELOW;
                        RSeatPart2.Position.Depth = Position.DepthEnum.BEHIND;
                        RSeatPart2.Insert();
                        members.Add(RSeatPart2);

                        if (_data.JHR > 0)
                        {
                            BoltArray boltG = new BoltArray();
                            boltG.HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
                            boltG.PartToBeBolted = RSeatPart1;
                            boltG.PartToBoltTo = RSeatPart1;
                            boltG.AddOtherPartToBolt(RSeatPart2);
                            boltG.BoltSize = _data.JHR_SLOT_WIDTH;
                            boltG.Tolerance = 0;
                            boltG.Bolt = false;
                            boltG.Hole1 = true;
                            boltG.Hole2 = true;
                            boltG.Hole3 = true;
                            boltG.Hole4 = true;
                            boltG.Hole5 = true;
                            // Right holes are measured JHR back from the seat angle's x1 end, and
                            // the second position lies further toward smaller x.
                            boltG.FirstPosition.X = _data.JSeat_Right[0].seatX1 - _data.JHR;
                            boltG.FirstPosition.Y = _data.JSeat_Right[0].seatY1 + _data.JSeat_Right[0].seatThickness;
                            boltG.FirstPosition.Z = 0;
                            boltG.SecondPosition.X = _data.JSeat_Right[0].seatX1 - _data.JHR - (_data.JHR_SLOT_LENGTH * 0.5);
                            boltG.SecondPosition.Y = _data.JSeat_Right[0].seatY1 + _data.JSeat_Right[0].seatThickness;
                            boltG.SecondPosition.Z = 0;
                            boltG.SlottedHoleX = ((_data.JHR_SLOT_LENGTH * 0.5) - (_data.JHR_SLOT_WIDTH * 0.5)) * 2;
                            boltG.SlottedHoleY = 0;
                            boltG.AddBoltDistX(0);
                            boltG.AddBoltDistY(_data.JHR_GAUGE);
                            boltG.Position.Rotation = Position.RotationEnum.TOP;
                            boltG.Washer1 = false;
                            boltG.Washer2 = false;
                            boltG.Washer3 = false;
                            boltG.Insert();
                        }


                    }
                    else if (_data.JRIGHT_SEAT_TYPE == 3 || _data.JRIGHT_SEAT_TYPE == 5)
                    {
                        Beam RSeatPart1 = new Beam();
                        RSeatPart1.StartPoint = new Point(_data.JSeat_Right[0].seatX1, _data.JSeat_Right[0].seatY1, _data.JSeat_Right[0].seatZ1);
                        RSeatPart1.EndPoint = new Point(_data.JSeat_Right[0].seatX2, _data.JSeat_Right[0].seatY2, _data.JSeat_Right[0].seatZ2);
                        RSeatPart1.Profile.ProfileString = _data.JSeat_Right[0].seatProfile;
                        RSeatPart1.PartNumber.Prefix = "J";
                        RSeatPart1.AssemblyNumber.Prefix = "J";
                        RSeatPart1.Name = _data.JSeat_Right[0].seatDescription;
                        RSeatPart1.Material.MaterialString = "50";
                        RSeatPart1.Finish = _data.JFINISH;
                        RSeatPart1.Class = _data.JCLASS;

                        if (isRightSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                RSeatPart1.Class = "6";
                            }
                            else
                            {
                                RSeatPart1.Class = "2";
                            }
                        }

                        RSeatPart1.Position.Plane = Position.PlaneEnum.RIGHT;
                        RSeatPart1.Position.Rotation = Position.RotationEnum.TOP;
                        RSeatPart1.Position.Depth = Position.DepthEnum.MIDDLE;
                        RSeatPart1.Insert();
                        members.Add(RSeatPart1);

                        Beam RSeatPart2 = new Beam();
                        RSeatPart2.StartPoint = new Point(_data.JSeat_Right[1].seatX1, _data.JSeat_Right[1].seatY1, _data.JSeat_Right[1].seatZ1);
                        RSeatPart2.EndPoint = new Point(_data.JSeat_Right[1].seatX2, _data.JSeat_Right[1].seatY2, _data.JSeat_Right[1].seatZ2);
                        RSeatPart2.Profile.ProfileString = _data.JSeat_Right[1].seatProfile;
                        RSeatPart2.PartNumber.Prefix = "J";
                        RSeatPart2.AssemblyNumber.Prefix = "J";
                        RSeatPart2.Name = _data.JSeat_Right[1].seatDescription;
                        RSeatPart2.Material.MaterialString = "50";
                        RSeatPart2.Finish = _data.JFINISH;
                        RSeatPart2.Class = _data.JCLASS;

                        if (isRightSeatBroken)
                        {
                            if (_data.JCLASS == "2")
                            {
                                RSeatPart2.Class = "6";
                            }
                            else
                            {
                                RSeatPart2.Class = "2";
                            }
                        }

                        RSeatPart2.Position.Plane = Position.PlaneEnum.RIGHT;
                        RSeatPart2.Position.Rotation = Position.RotationEnum.FRONT;
                        RSeatPart2.Position.Depth = Position.DepthEnum.FRONT;
                        RSeatPart2.Insert();
                        members.Add(RSeatPart2);

                        // Type 3 adds the third right part.
                        if (_data.JRIGHT_SEAT_TYPE == 3)
                        {
                            Beam RSeatPart3 = new Beam();
                            RSeatPart3.StartPoint = new Point(_data.JSeat_Right[2].seatX1, _data.JSeat_Right[2].seatY1, _data.JSeat_Right[2].seatZ1);
                            RSeatPart3.EndPoint = new Point(_data.JSeat_Right[2].seatX2, _data.JSeat_Right[2].seatY2, _data.JSeat_Right[2].seatZ2);
                            RSeatPart3.Profile.ProfileString = _data.JSeat_Right[2].seatProfile;

                            RSeatPart3.PartNumber.Prefix = "J";
                            RSeatPart3.AssemblyNumber.Prefix = "J";

                            RSeatPart3.Name = _data.JSeat_Right[2].seatDescription;
                            RSeatPart3.Material.MaterialString = "50";
                            RSeatPart3.Finish = _data.JFINISH;
                            RSeatPart3.Class = _data.JCLASS;

                            if (isRightSeatBroken)
                            {
                                if (_data.JCLASS == "2")
                                {
                                    RSeatPart3.Class = "6";
                                }
                                else
                                {
                                    RSeatPart3.Class = "2";
                                }
                            }

                            RSeatPart3.Position.Plane = Position.PlaneEnum.RIGHT;
                            RSeatPart3.Position.Rotation = Position.RotationEnum.FRONT;
                            RSeatPart3.Position.Depth = Position.DepthEnum.BEHIND;
                            RSeatPart3.Insert();
                            members.Add(RSeatPart3);
                        }

                            if (_data.JHR > 0)
                            {
                                BoltArray boltG = new BoltArray();
                                boltG.HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED;
                                boltG.PartToBeBolted = RSeatPart1;
                                boltG.PartToBoltTo = RSeatPart1;

                                boltG.BoltSize = _data.JHR_SLOT_WIDTH;
                                boltG.Tolerance = 0;
                                boltG.Bolt = false;
                                boltG.Hole1 = true;
                                boltG.Hole2 = true;
                                boltG.Hole3 = true;
                                boltG.Hole4 = true;
                                boltG.Hole5 = true;
                                boltG.FirstPosition.X = _data.JSeat_Right[0].seatX1 - _data.JHR;
                                boltG.FirstPosition.Y = _data.JSeat_Right[0].seatY1 + _data.JSeat_Right[0].seatThickness;
                                boltG.FirstPosition.Z = 0;
                                boltG.SecondPosition.X = _data.JSeat_Right[0].seatX1 - _data.JHR - (_data.JHR_SLOT_LENGTH * 0.5);
                                boltG.SecondPosition.Y = _data.JSeat_Right[0].seatY1 + _data.JSeat_Right[0].seatThickness;
                                boltG.SecondPosition.Z = 0;
                                boltG.SlottedHoleX = ((_data.JHR_SLOT_LENGTH * 0.5) - (_data.JHR_SLOT_WIDTH * 0.5)) * 2;
                                boltG.SlottedHoleY = 0;
                                boltG.AddBoltDistX(0);
                                boltG.AddBoltDistY(_data.JHR_GAUGE);
                                boltG.Position.Rotation = Position.RotationEnum.TOP;
                                boltG.Washer1 = false;
                                boltG.Washer2 = false;
                                boltG.Washer3 = false;
                                boltG.Insert();
                            }
                    }
                }

                //Reset Work Plane


                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                // Returns to otp before the chord frame is set.
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(otp);

                // The chord frame is the sloped work-line frame: origin JSDL up, x along the work
                // line. Chords, reinforcing, webs, bridging and gussets are all placed in it.
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(new CoordinateSystem(new Point(0, _data.JSDL, 0), new Vector(planSpan, workLineRise, 0), new Vector(0, 1, 0))));


                // The reference beam is stretched to the joist's full extent in this frame, and it
                // is still deleted at the end.
                refbeam.StartPoint = new Point(-_data.JXL, 0, 0);
                refbeam.EndPoint = new Point(span + _data.JXR, 0, 0);
                refbeam.Modify();

                // Index of the first chord point used by the chord parts. It stays 0 when there is
                // no chords file.
                int startTC = 0;
                int startBC = 0;

                // Arc radii from the chords file. A positive value makes a two-point chord an arc.
                double tcArcRadius = 0;
                double bcArcRadius = 0;

                // The chords file, read a second time, supplies the actual chord points in place
                // of the generated ones.
                if (File.Exists(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Chords.txt"))
                {
                    // The generated points stay in the lists, so the web layout built from them is
                    // unaffected. The chord parts start at these indices and use only the file's
                    // points.
                    startTC = _data.TC_PPx.Count;
                    startBC = _data.BC_PPx.Count;

                    StreamReader sr = new StreamReader(readpath + "\\PRIBEVEX\\" + _data.JMARK + "_Chords.txt");
                    using (sr)
                    {
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        string[] tempString = sr.ReadLine().Split('|');
                        if ((tempString.GetValue(0)).ToString() == "TC")
                        {

                            // Fields 6 to 9 hold a row's start and end x and y in inches. A point
                            // is added only when its x differs from the last stored x, so a row
                            // that starts where the previous one ended shares that point. Example:
                            // rows from 0 to 120 and from 120 to 240 give three points, not four.
                            if (((double.Parse((tempString.GetValue(6)).ToString())) * 25.4 != _data.TC_PPx[_data.TC_PPx.Count - 1] || _data.TC_PPx.Count <= 0))
                            {
                                _data.TC_PPx.Add((double.Parse((tempString.GetValue(6)).ToString())) * 25.4);
                                _data.TC_PPy.Add((double.Parse((tempString.GetValue(7)).ToString())) * 25.4);
                            }

                            if (((double.Parse((tempString.GetValue(8)).ToString())) * 25.4 != _data.TC_PPx[_data.TC_PPx.Count - 1] || _data.TC_PPx.Count <= 0))
                            {
                                _data.TC_PPx.Add((double.Parse((tempString.GetValue(8)).ToString())) * 25.4);
                                _data.TC_PPy.Add((double.Parse((tempString.GetValue(9)).ToString())) * 25.4);
                            }
                            // Field 14 is the arc radius, and the last top-chord row sets it.
                            tcArcRadius = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;

                        }
                        else
                        {
                            if (((double.Parse((tempString.GetValue(6)).ToString())) * 25.4 != _data.BC_PPx[_data.BC_PPx.Count - 1] || _data.BC_PPx.Count <= 0))
                            {
                                _data.BC_PPx.Add((double.Parse((tempString.GetValue(6)).ToString())) * 25.4);
                                _data.BC_PPy.Add((double.Parse((tempString.GetValue(7)).ToString())) * 25.4);
                            }

                            if (((double.Parse((tempString.GetValue(8)).ToString())) * 25.4 != _data.BC_PPx[_data.BC_PPx.Count - 1] || _data.BC_PPx.Count <= 0))
                            {
                                _data.BC_PPx.Add((double.Parse((tempString.GetValue(8)).ToString())) * 25.4);
                                _data.BC_PPy.Add((double.Parse((tempString.GetValue(9)).ToString())) * 25.4);
                            }
                            bcArcRadius = double.Parse((tempString.GetValue(14)).ToString()) * 25.4;
                        }
                    }

                    sr.Close();
                    }
                    sr = null;
                }
                else
                {
                    // Without a chords file the top chord runs the full extended length: -JXL is
                    // inserted at the front and span + JXR is appended.
                    _data.TC_PPx.Insert(0, -(_data.JXL));
                    _data.TC_PPy.Insert(0, 0);
                    _data.TC_PPx.Add(span + _data.JXR);
                    _data.TC_PPy.Add(0);

                    // Type 1 ends the bottom chord JBCXL in from the extended left end. Otherwise
                    // it ends 152.4 before the end bottom-chord panel point. Example: 1219.2 -
                    // 152.4 = 1066.8.
                    if (_data.JBCXL_TYPE == 1)
                    {
                        _data.BC_PPx.Insert(0, (-1 * _data.JXL) + (_data.JBCXL));
                    }
                    else
                    {
                        _data.BC_PPx.Insert(0, (_data.JBC_PANEL - 6 * 25.4));
                    }

                    _data.BC_PPy.Insert(0, -_data.JJOIST_DEPTH);


                    // The right end mirrors the left. Example: 12000 - 1219.2 + 152.4 = 10933.2.
                    if (_data.JBCXR_TYPE == 1)
                    {
                        _data.BC_PPx.Add(span + _data.JXR - _data.JBCXR);
                    }
                    else
                    {
                        _data.BC_PPx.Add(span - (_data.JBC_PANEL) + (6 * 25.4));
                    }

                    _data.BC_PPy.Add(-_data.JJOIST_DEPTH);

                }

                // Replaced below by the main top chord's assembly, to which every other part is
                // added.
                Assembly joistassembly = new Assembly();

                // More than two chord points make a polybeam through all of them. Two points make
                // an arc when a radius is given and a straight beam otherwise. Without a chords
                // file the lists hold at least seven top and four bottom points, so polybeams are
                // used.
                if ((_data.TC_PPx.Count - startTC) > 2)
                {
                    PolyBeam pb = new PolyBeam();
                    PolyBeam pb1 = new PolyBeam();

                    // Both top-chord pieces follow the same points, with the second offset to z =
                    // -gap/2.
                    for (int i = startTC; i < _data.TC_PPx.Count; i++)
                    {

                        ContourPoint cp = new ContourPoint(new Point(_data.TC_PPx[i], _data.TC_PPy[i], 0), null);
                        pb.Contour.AddContourPoint(cp);

                        ContourPoint cp1 = new ContourPoint(new Point(_data.TC_PPx[i], _data.TC_PPy[i], _data.JCHORD_GAP * -0.5), null);

                        pb1.Contour.AddContourPoint(cp1);
                    }


                    if (_data.JTC_PROFILE == "")
                    {
                        // An empty profile falls back to an equal-leg angle of chord width and
                        // thickness. Example for a deeper K joist: "L50.8X50.8X4.7625".
                        pb.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pb.Profile.ProfileString = _data.JTC_PROFILE;
                    }

                    pb.PartNumber.Prefix = "J";
                    pb.AssemblyNumber.Prefix = "J";

                    pb.Name = "TOP_CHORD1";
                    pb.Material.MaterialString = "50";
                    pb.Finish = _data.JFINISH;
                    pb.Class = _data.JCLASS;

                    pb.Position.Plane = Position.PlaneEnum.RIGHT;
                    pb.Position.Rotation = Position.RotationEnum.TOP;
                    pb.Position.Depth = Position.DepthEnum.FRONT;
                    // A depth offset of half the gap moves this piece off the z = 0 line to its
                    // side of the gap.
                    pb.Position.DepthOffset = _data.JCHORD_GAP * 0.5;
                    pb.Insert();

                    // The design name is stored as a user attribute on the first top-chord piece.
                    pb.SetUserProperty("DESIGN_NAME", _data.JJOIST_DESCRIPTION);
                    pb.Modify();

                    if (_data.JTC_PROFILE == "")
                    {
                        pb1.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pb1.Profile.ProfileString = _data.JTC_PROFILE;
                    }


                    pb1.PartNumber.Prefix = "J";
                    pb1.AssemblyNumber.Prefix = "J";

                    pb1.Name = "TOP_CHORD2";
                    pb1.Material.MaterialString = "50";
                    pb1.Finish = _data.JFINISH;
                    pb1.Class = _data.JCLASS;

                    pb1.Position.Plane = Position.PlaneEnum.RIGHT;
                    pb1.Position.Rotation = Position.RotationEnum.BACK;
                    pb1.Position.Depth = Position.DepthEnum.BEHIND;
                    pb1.Insert();
                    // Only the second piece joins members, because the first becomes the
                    // assembly's main part.
                    members.Add(pb1);
                    joistassembly = pb.GetAssembly();
                }
                else if (tcArcRadius > 0)
                {
                    // Arc chord between the last two stored points, built as a three-point
                    // polybeam with an arc-point chamfer at the middle point.
                    PolyBeam pb = new PolyBeam();
                    PolyBeam pb1 = new PolyBeam();
                    Point tPoint1 = new Point();
                    Point arcMidPoint = new Point();
                    Point tPoint2 = new Point();

                    double halfArcSpan = 0;
                    double arcMidX = 0;
                    double arcMidY = 0;

                    tPoint1 = new Point(_data.TC_PPx[_data.TC_PPx.Count - 2], _data.TC_PPy[_data.TC_PPy.Count - 2], 0.0);
                    tPoint2 = new Point(_data.TC_PPx[_data.TC_PPx.Count - 1], _data.TC_PPy[_data.TC_PPy.Count - 1], 0.0);

                    // halfArcSpan is half the straight distance between the end points. The radius
                    // must be at least this large, or Math.Sqrt returns NaN.
                    halfArcSpan = 0.5 * Distance.PointToPoint(tPoint2, tPoint1);
                    // The middle x is the start x plus the half distance, which is the true
                    // midpoint x when both ends share the same y.
                    arcMidX = _data.TC_PPx[_data.TC_PPx.Count - 2] + halfArcSpan;

                    // The middle y is the sagitta R - sqrt(R² - h²) reduced by the start point's
                    // |y|. Example: R 10000 with ends 6000 apart at y = 0 gives h = 3000 and 10000
                    // - 9539.4 = 460.6.
                    arcMidY = tcArcRadius - Math.Abs(tPoint1.Y) - Math.Sqrt(Math.Pow(tcArcRadius, 2) - Math.Pow(halfArcSpan, 2));

                    arcMidPoint = new Point(arcMidX, arcMidY, 0);

                    ContourPoint cp = new ContourPoint(tPoint1, null);
                    pb.Contour.AddContourPoint(cp);

                    ContourPoint cp1 = new ContourPoint(arcMidPoint, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
                    pb.Contour.AddContourPoint(cp1);

                    ContourPoint cp2 = new ContourPoint(tPoint2, null);
                    pb.Contour.AddContourPoint(cp2);



                    // The same arc is computed for the second piece at z = -gap/2.
                    tPoint1 = new Point(_data.TC_PPx[_data.TC_PPx.Count - 2], _data.TC_PPy[_data.TC_PPy.Count - 2], (_data.JCHORD_GAP * -0.5));
                    tPoint2 = new Point(_data.TC_PPx[_data.TC_PPx.Count - 1], _data.TC_PPy[_data.TC_PPy.Count - 1], (_data.JCHORD_GAP * -0.5));
                    halfArcSpan = 0.5 * Distance.PointToPoint(tPoint2, tPoint1);
                    arcMidX = _data.TC_PPx[_data.TC_PPx.Count - 2] + halfArcSpan;
                    arcMidY = tcArcRadius - Math.Abs(tPoint1.Y) - Math.Sqrt(Math.Pow(tcArcRadius, 2) - Math.Pow(halfArcSpan, 2));

                    arcMidPoint = new Point(arcMidX, arcMidY, (_data.JCHORD_GAP * -0.5));

                    ContourPoint cp3 = new ContourPoint(tPoint1, null);
                    pb1.Contour.AddContourPoint(cp3);

                    ContourPoint cp4 = new ContourPoint(arcMidPoint, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
                    pb1.Contour.AddContourPoint(cp4);

                    ContourPoint cp5 = new ContourPoint(tPoint2, null);
                    pb1.Contour.AddContourPoint(cp5);

                    if (_data.JTC_PROFILE == "")
                    {
                        pb.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pb.Profile.ProfileString = _data.JTC_PROFILE;
                    }

                    pb.PartNumber.Prefix = "J";
                    pb.AssemblyNumber.Prefix = "J";

                    pb.Name = "TOP_CHORD1";
                    pb.Material.MaterialString = "50";
                    pb.Finish = _data.JFINISH;
                    pb.Class = _data.JCLASS;

                    pb.Position.Plane = Position.PlaneEnum.RIGHT;
                    pb.Position.Rotation = Position.RotationEnum.TOP;
                    pb.Position.Depth = Position.DepthEnum.FRONT;
                    pb.Position.DepthOffset = _data.JCHORD_GAP * 0.5;
                    pb.Insert();

                    pb.SetUserProperty("DESIGN_NAME", _data.JJOIST_DESCRIPTION);
                    pb.Modify();
                    if (_data.JTC_PROFILE == "")
                    {
                        pb1.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pb1.Profile.ProfileString = _data.JTC_PROFILE;
                    }

                    pb1.PartNumber.Prefix = "J";
                    pb1.AssemblyNumber.Prefix = "J";

                    pb1.Name = "TOP_CHORD2";
                    pb1.Material.MaterialString = "50";
                    pb1.Finish = _data.JFINISH;
                    pb1.Class = _data.JCLASS;

                    pb1.Position.Plane = Position.PlaneEnum.RIGHT;
                    pb1.Position.Rotation = Position.RotationEnum.BACK;
                    pb1.Position.Depth = Position.DepthEnum.BEHIND;
                    pb1.Insert();
                    members.Add(pb1);
                    joistassembly = pb.GetAssembly();

                }
                else
                {

                    // Straight two-point top chord from the second-to-last point to the last
                    // point.
                    Beam tcb1 = new Beam();
                    Beam tcb2 = new Beam();

                    tcb1.StartPoint = new Point(_data.TC_PPx[_data.TC_PPx.Count - 2], _data.TC_PPy[_data.TC_PPy.Count - 2], 0);
                    tcb1.EndPoint = new Point(_data.TC_PPx[_data.TC_PPx.Count - 1], _data.TC_PPy[_data.TC_PPy.Count - 1], 0);

                    tcb2.StartPoint = new Point(_data.TC_PPx[_data.TC_PPx.Count - 2], _data.TC_PPy[_data.TC_PPy.Count - 2], _data.JCHORD_GAP * -0.5);
                    tcb2.EndPoint = new Point(_data.TC_PPx[_data.TC_PPx.Count - 1], _data.TC_PPy[_data.TC_PPy.Count - 1], _data.JCHORD_GAP * -0.5);

                    if (_data.JTC_PROFILE == "")
                    {
                        tcb1.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        tcb1.Profile.ProfileString = _data.JTC_PROFILE;
                    }


                    tcb1.PartNumber.Prefix = "J";
                    tcb1.AssemblyNumber.Prefix = "J";


                    tcb1.Name = "TOP_CHORD1";
                    tcb1.Material.MaterialString = "50";
                    tcb1.Finish = _data.JFINISH;
                    tcb1.Class = _data.JCLASS;


                    tcb1.Position.Plane = Position.PlaneEnum.RIGHT;
                    tcb1.Position.Rotation = Position.RotationEnum.TOP;
                    tcb1.Position.Depth = Position.DepthEnum.FRONT;
                    tcb1.Position.DepthOffset = _data.JCHORD_GAP * 0.5;
                    tcb1.Insert();

                    tcb1.SetUserProperty("DESIGN_NAME", _data.JJOIST_DESCRIPTION);
                    tcb1.Modify();
                    if (_data.JTC_PROFILE == "")
                    {
                        tcb2.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        tcb2.Profile.ProfileString = _data.JTC_PROFILE;
                    }


                    tcb2.PartNumber.Prefix = "J";
                    tcb2.AssemblyNumber.Prefix = "J";

                    tcb2.Name = "TOP_CHORD2";
                    tcb2.Material.MaterialString = "50";
                    tcb2.Finish = _data.JFINISH;
                    tcb2.Class = _data.JCLASS;

                    tcb2.Position.Plane = Position.PlaneEnum.RIGHT;
                    tcb2.Position.Rotation = Position.RotationEnum.BACK;
                    tcb2.Position.Depth = Position.DepthEnum.BEHIND;
                    tcb2.Insert();
                    members.Add(tcb2);
                    joistassembly = tcb1.GetAssembly();
                }

                // Bottom chords use the same three-way choice, with their own radius and start
                // index.
                if ((_data.BC_PPx.Count - startBC) > 2)
                {
                    PolyBeam pbbcr = new PolyBeam();
                    PolyBeam pbbcl = new PolyBeam();


                    // The first bottom-chord piece takes the points in reverse order at z =
                    // +gap/2, and the second takes them in forward order at -gap/2. Both are added
                    // to members.
                    for (int i = _data.BC_PPx.Count - 1; i >= startBC; i--)
                    {
                        ContourPoint cp = new ContourPoint(new Point(_data.BC_PPx[i], _data.BC_PPy[i], _data.JCHORD_GAP * 0.5), null);
                        pbbcr.Contour.AddContourPoint(cp);
                    }

                    for (int i = startBC; i < _data.BC_PPx.Count; i++)
                    {
                        ContourPoint cp1 = new ContourPoint(new Point(_data.BC_PPx[i], _data.BC_PPy[i], (_data.JCHORD_GAP * -0.5)), null);
                        pbbcl.Contour.AddContourPoint(cp1);
                    }

                    if (_data.JBC_PROFILE == "")
                    {
                        pbbcr.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pbbcr.Profile.ProfileString = _data.JBC_PROFILE;
                    }


                    pbbcr.PartNumber.Prefix = "J";
                    pbbcr.AssemblyNumber.Prefix = "J";


                    pbbcr.Name = "BOTTOM_CHORD1";
                    pbbcr.Material.MaterialString = "50";
                    pbbcr.Finish = _data.JFINISH;
                    pbbcr.Class = _data.JCLASS;

                    pbbcr.Position.Plane = Position.PlaneEnum.RIGHT;
                    pbbcr.Position.Rotation = Position.RotationEnum.TOP;
                    pbbcr.Position.Depth = Position.DepthEnum.FRONT;
                    pbbcr.Insert();
                    members.Add(pbbcr);

                    if (_data.JBC_PROFILE == "")
                    {
                        pbbcl.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pbbcl.Profile.ProfileString = _data.JBC_PROFILE;
                    }


                    pbbcl.PartNumber.Prefix = "J";
                    pbbcl.AssemblyNumber.Prefix = "J";

                    pbbcl.Name = "BOTTOM_CHORD2";
                    pbbcl.Material.MaterialString = "50";
                    pbbcl.Finish = _data.JFINISH;
                    pbbcl.Class = _data.JCLASS;

                    // LEFT plane, BELOW rotation and BEHIND depth are the opposites of the first
                    // piece's settings.
                    pbbcl.Position.Plane = Position.PlaneEnum.LEFT;
                    pbbcl.Position.Rotation = Position.RotationEnum.BELOW;
                    pbbcl.Position.Depth = Position.DepthEnum.BEHIND;
                    pbbcl.Insert();
                    members.Add(pbbcl);
                }
                else if (bcArcRadius > 0)
                {
                    PolyBeam pbbcr = new PolyBeam();
                    PolyBeam pbbcl = new PolyBeam();

                    Point tPoint1 = new Point();
                    Point arcMidPoint = new Point();
                    Point tPoint2 = new Point();

                    double halfArcSpan = 0;
                    double arcMidX = 0;
                    double arcMidY = 0;

                    // The arc for the first bottom-chord piece runs from the last point back to
                    // the second-to-last, matching the reversed order of the polybeam case.
                    tPoint1 = new Point(_data.BC_PPx[_data.BC_PPx.Count - 1], _data.BC_PPy[_data.BC_PPy.Count - 1], _data.JCHORD_GAP * 0.5);
                    tPoint2 = new Point(_data.BC_PPx[_data.BC_PPx.Count - 2], _data.BC_PPy[_data.BC_PPy.Count - 2], _data.JCHORD_GAP * 0.5);

                    halfArcSpan = 0.5 * Distance.PointToPoint(tPoint2, tPoint1);

                    // The middle x is measured back from the last point because this piece starts
                    // there.
                    arcMidX = _data.BC_PPx[_data.BC_PPx.Count - 1] - halfArcSpan;

                    // Uses the same sagitta rule as the top chord, with the bottom-chord radius.
                    arcMidY = bcArcRadius - Math.Abs(tPoint1.Y) - Math.Sqrt(Math.Pow(bcArcRadius, 2) - Math.Pow(halfArcSpan, 2));

                    arcMidPoint = new Point(arcMidX, arcMidY, (_data.JCHORD_GAP * 0.5));

                    ContourPoint cp = new ContourPoint(tPoint1, null);
                    pbbcr.Contour.AddContourPoint(cp);

                    ContourPoint cp1 = new ContourPoint(arcMidPoint, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
                    pbbcr.Contour.AddContourPoint(cp1);

                    ContourPoint cp2 = new ContourPoint(tPoint2, null);
                    pbbcr.Contour.AddContourPoint(cp2);


                    tPoint1 = new Point(_data.BC_PPx[_data.BC_PPx.Count - 2], _data.BC_PPy[_data.BC_PPy.Count - 2], _data.JCHORD_GAP * -0.5);
                    tPoint2 = new Point(_data.BC_PPx[_data.BC_PPx.Count - 1], _data.BC_PPy[_data.BC_PPy.Count - 1], _data.JCHORD_GAP * -0.5);

                    halfArcSpan = 0.5 * Distance.PointToPoint(tPoint2, tPoint1);

                    arcMidX = _data.BC_PPx[_data.BC_PPx.Count - 2] + halfArcSpan;


                    arcMidY = bcArcRadius - Math.Abs(tPoint1.Y) - Math.Sqrt(Math.Pow(bcArcRadius, 2) - Math.Pow(halfArcSpan, 2));

                    arcMidPoint = new Point(arcMidX, arcMidY, _data.JCHORD_GAP * -0.5);

                    ContourPoint cp3 = new ContourPoint(tPoint1, null);
                    pbbcl.Contour.AddContourPoint(cp3);

                    ContourPoint cp4 = new ContourPoint(arcMidPoint, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
                    pbbcl.Contour.AddContourPoint(cp4);

                    ContourPoint cp5 = new ContourPoint(tPoint2, null);
                    pbbcl.Contour.AddContourPoint(cp5);


                    if (_data.JBC_PROFILE == "")
                    {
                        pbbcr.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pbbcr.Profile.ProfileString = _data.JBC_PROFILE;
                    }

                    pbbcr.PartNumber.Prefix = "J";
                    pbbcr.AssemblyNumber.Prefix = "J";


                    pbbcr.Name = "BOTTOM_CHORD1";
                    pbbcr.Material.MaterialString = "50";
                    pbbcr.Finish = _data.JFINISH;
                    pbbcr.Class = _data.JCLASS;


                    pbbcr.Position.Plane = Position.PlaneEnum.RIGHT;
                    pbbcr.Position.Rotation = Position.RotationEnum.TOP;
                    pbbcr.Position.Depth = Position.DepthEnum.FRONT;
                    pbbcr.Insert();
                    members.Add(pbbcr);

                    if (_data.JBC_PROFILE == "")
                    {
                        pbbcl.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        pbbcl.Profile.ProfileString = _data.JBC_PROFILE;
                    }

                    pbbcl.PartNumber.Prefix = "J";
                    pbbcl.AssemblyNumber.Prefix = "J";


                    pbbcl.Name = "BOTTOM_CHORD2";
                    pbbcl.Material.MaterialString = "50";
                    pbbcl.Finish = _data.JFINISH;
                    pbbcl.Class = _data.JCLASS;


                    pbbcl.Position.Plane = Position.PlaneEnum.LEFT;
                    pbbcl.Position.Rotation = Position.RotationEnum.BELOW;
                    pbbcl.Position.Depth = Position.DepthEnum.BEHIND;
                    pbbcl.Insert();
                    members.Add(pbbcl);
                }
                else
                {

                    Beam bcbr = new Beam();
                    Beam bcbl = new Beam();

                    // Straight bottom-chord pieces, with the first piece again reversed.
                    bcbr.StartPoint = new Point(_data.BC_PPx[_data.BC_PPx.Count - 1], _data.BC_PPy[_data.BC_PPy.Count - 1], _data.JCHORD_GAP * 0.5);
                    bcbr.EndPoint = new Point(_data.BC_PPx[_data.BC_PPx.Count - 2], _data.BC_PPy[_data.BC_PPy.Count - 2], _data.JCHORD_GAP * 0.5);

                    bcbl.StartPoint = new Point(_data.BC_PPx[_data.BC_PPx.Count - 2], _data.BC_PPy[_data.BC_PPy.Count - 2], _data.JCHORD_GAP * -0.5);
                    bcbl.EndPoint = new Point(_data.BC_PPx[_data.BC_PPx.Count - 1], _data.BC_PPy[_data.BC_PPy.Count - 1], _data.JCHORD_GAP * -0.5);

                    if (_data.JBC_PROFILE == "")
                    {
                        bcbr.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        bcbr.Profile.ProfileString = _data.JBC_PROFILE;
                    }


                    bcbr.PartNumber.Prefix = "J";
                    bcbr.AssemblyNumber.Prefix = "J";


                    bcbr.Name = "BOTTOM_CHORD1";
                    bcbr.Material.MaterialString = "50";
                    bcbr.Finish = _data.JFINISH;
                    bcbr.Class = _data.JCLASS;

                    bcbr.Position.Plane = Position.PlaneEnum.RIGHT;
                    bcbr.Position.Rotation = Position.RotationEnum.TOP;
                    bcbr.Position.Depth = Position.DepthEnum.FRONT;
                    bcbr.Insert();
                    members.Add(bcbr);

                    if (_data.JBC_PROFILE == "")
                    {
                        bcbl.Profile.ProfileString = "L" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDW.ToString(CultureInfo.InvariantCulture) + "X" + _data.JCHORDT.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        bcbl.Profile.ProfileString = _data.JBC_PROFILE;
                    }


                    bcbl.PartNumber.Prefix = "J";
                    bcbl.AssemblyNumber.Prefix = "J";

                    bcbl.Name = "BOTTOM_CHORD2";
                    bcbl.Material.MaterialString = "50";
                    bcbl.Finish = _data.JFINISH;
                    bcbl.Class = _data.JCLASS;

                    bcbl.Position.Plane = Position.PlaneEnum.LEFT;
                    bcbl.Position.Rotation = Position.RotationEnum.BELOW;
                    bcbl.Position.Depth = Position.DepthEnum.BEHIND;
                    bcbl.Insert();
                    members.Add(bcbl);

                }


                // Reinforcing uses the first two R1 parts from the seats file. A seat flagged
                // broken only because of its depth, without those rows, gets no reinforcing.
                if (isLeftSeatBroken && _data.JR1_Left.Count > 1)
                {



                    // First left reinforcing part, taken from the first LEFT_R1 row stored.
                    Beam rbReinforcing1 = new Beam();
                    rbReinforcing1.StartPoint = new Point(_data.JR1_Left[0].seatX1, _data.JR1_Left[0].seatY1, _data.JR1_Left[0].seatZ1);
                    rbReinforcing1.EndPoint = new Point(_data.JR1_Left[0].seatX2, _data.JR1_Left[0].seatY2, _data.JR1_Left[0].seatZ2);
                    rbReinforcing1.Profile.ProfileString = _data.JR1_Left[0].seatProfile;

                    rbReinforcing1.PartNumber.Prefix = "J";
                    rbReinforcing1.AssemblyNumber.Prefix = "J";

                    rbReinforcing1.Name = _data.JR1_Left[0].seatDescription;
                    rbReinforcing1.Material.MaterialString = "50";
                    rbReinforcing1.Finish = _data.JFINISH;
                    rbReinforcing1.Class = _data.JCLASS;

                    // The two reinforcing parts use opposite plane, rotation and depth settings.
                    rbReinforcing1.Position.Plane = Position.PlaneEnum.RIGHT;
                    rbReinforcing1.Position.Rotation = Position.RotationEnum.TOP;
                    rbReinforcing1.Position.Depth = Position.DepthEnum.FRONT;
                    rbReinforcing1.Insert();
                    members.Add(rbReinforcing1);



                    Beam rbReinforcing2 = new Beam();
                    rbReinforcing2.StartPoint = new Point(_data.JR1_Left[1].seatX1, _data.JR1_Left[1].seatY1, _data.JR1_Left[1].seatZ1);
                    rbReinforcing2.EndPoint = new Point(_data.JR1_Left[1].seatX2, _data.JR1_Left[1].seatY2, _data.JR1_Left[1].seatZ2);
                    rbReinforcing2.Profile.ProfileString = _data.JR1_Left[1].seatProfile;

                    rbReinforcing2.PartNumber.Prefix = "J";
                    rbReinforcing2.AssemblyNumber.Prefix = "J";

                    rbReinforcing2.Name = _data.JR1_Left[1].seatDescription;
                    rbReinforcing2.Material.MaterialString = "50";
                    rbReinforcing2.Finish = _data.JFINISH;
                    rbReinforcing2.Class = _data.JCLASS;

                    rbReinforcing2.Position.Plane = Position.PlaneEnum.LEFT;
                    rbReinforcing2.Position.Rotation = Position.RotationEnum.BELOW;
                    rbReinforcing2.Position.Depth = Position.DepthEnum.BEHIND;
                    rbReinforcing2.Insert();
                    members.Add(rbReinforcing2);



                }


                if (isRightSeatBroken && _data.JR1_Right.Count > 1)
                {
                    // Right reinforcing repeats the left construction with the RIGHT_R1 rows.
                    Beam rbReinforcing1 = new Beam();
                    rbReinforcing1.StartPoint = new Point(_data.JR1_Right[0].seatX1, _data.JR1_Right[0].seatY1, _data.JR1_Right[0].seatZ1);
                    rbReinforcing1.EndPoint = new Point(_data.JR1_Right[0].seatX2, _data.JR1_Right[0].seatY2, _data.JR1_Right[0].seatZ2);
                    rbReinforcing1.Profile.ProfileString = _data.JR1_Right[0].seatProfile;

                    rbReinforcing1.PartNumber.Prefix = "J";
                    rbReinforcing1.AssemblyNumber.Prefix = "J";

                    rbReinforcing1.Name = _data.JR1_Right[0].seatDescription;
                    rbReinforcing1.Material.MaterialString = "50";
                    rbReinforcing1.Finish = _data.JFINISH;
                    rbReinforcing1.Class = _data.JCLASS;

                    rbReinforcing1.Position.Plane = Position.PlaneEnum.RIGHT;
                    rbReinforcing1.Position.Rotation = Position.RotationEnum.TOP;
                    rbReinforcing1.Position.Depth = Position.DepthEnum.FRONT;
                    rbReinforcing1.Insert();
                    members.Add(rbReinforcing1);




                    Beam rbReinforcing2 = new Beam();
                    rbReinforcing2.StartPoint = new Point(_data.JR1_Right[1].seatX1, _data.JR1_Right[1].seatY1, _data.JR1_Right[1].seatZ1);
                    rbReinforcing2.EndPoint = new Point(_data.JR1_Right[1].seatX2, _data.JR1_Right[1].seatY2, _data.JR1_Right[1].seatZ2);
                    rbReinforcing2.Profile.ProfileString = _data.JR1_Right[1].seatProfile;

                    rbReinforcing2.PartNumber.Prefix = "J";
                    rbReinforcing2.AssemblyNumber.Prefix = "J";

                    rbReinforcing2.Name = _data.JR1_Right[1].seatDescription;
                    rbReinforcing2.Material.MaterialString = "50";
                    rbReinforcing2.Finish = _data.JFINISH;
                    rbReinforcing2.Class = _data.JCLASS;

                    rbReinforcing2.Position.Plane = Position.PlaneEnum.LEFT;
                    rbReinforcing2.Position.Rotation = Position.RotationEnum.BELOW;
                    rbReinforcing2.Position.Depth = Position.DepthEnum.BEHIND;
                    rbReinforcing2.Insert();
                    members.Add(rbReinforcing2);


                }


                // When JJDS is 1 and designedWebs is not set, a single plate over the whole web
                // area replaces the individual webs.
                if (_data.JJDS == 1 && !_data.designedWebs)
                {
                    ContourPlate nDesignedOneSidedPlate = new ContourPlate();
                    // Its corners are the first web's two ends followed by the last web's bottom
                    // and top ends, which gives a closed four-sided outline.
                    nDesignedOneSidedPlate.AddContourPoint(new ContourPoint(new Point(_data.JWebs[0].webX1, _data.JWebs[0].webY1, 0), null));
                    nDesignedOneSidedPlate.AddContourPoint(new ContourPoint(new Point(_data.JWebs[0].webX2, _data.JWebs[0].webY2, 0), null));
                    nDesignedOneSidedPlate.AddContourPoint(new ContourPoint(new Point(_data.JWebs[_data.JWebs.Count - 1].webX2, _data.JWebs[_data.JWebs.Count - 1].webY2, 0), null));
                    nDesignedOneSidedPlate.AddContourPoint(new ContourPoint(new Point(_data.JWebs[_data.JWebs.Count - 1].webX1, _data.JWebs[_data.JWebs.Count - 1].webY1, 0), null));
                    // The plate is as thick as the chord gap.
                    nDesignedOneSidedPlate.Profile.ProfileString = "PL" + _data.JCHORD_GAP.ToString(CultureInfo.InvariantCulture);
                    nDesignedOneSidedPlate.PartNumber.Prefix = "J";
                    nDesignedOneSidedPlate.AssemblyNumber.Prefix = "J";
                    nDesignedOneSidedPlate.Name = "NO_DESIGN";
                    nDesignedOneSidedPlate.Material.MaterialString = "50";
                    nDesignedOneSidedPlate.Finish = _data.JFINISH;
                    nDesignedOneSidedPlate.Class = _data.JCLASS;
                    nDesignedOneSidedPlate.Position.Depth = Position.DepthEnum.MIDDLE;
                    nDesignedOneSidedPlate.Insert();
                    members.Add(nDesignedOneSidedPlate);
                }
                else
                {

                    // Each stored web becomes one beam. Paired webs also get a mirrored angle and
                    // a clip further down.
                    for (int i = 0; i < _data.JWebs.Count; i++)
                    {
                        Beam WB = new Beam();
                        WB.StartPoint = new Point(_data.JWebs[i].webX1, _data.JWebs[i].webY1, _data.JWebs[i].webZ1);
                        WB.EndPoint = new Point(_data.JWebs[i].webX2, _data.JWebs[i].webY2, _data.JWebs[i].webZ2);
                        WB.Profile.ProfileString = _data.JWebs[i].webProfile;
                        WB.PartNumber.Prefix = "J";
                        WB.AssemblyNumber.Prefix = "J";
                        WB.Name = "WEB_PART";
                        WB.Material.MaterialString = "50";
                        WB.Finish = _data.JFINISH;
                        WB.Class = _data.JCLASS;

                        if (_data.JWebs[i].webQty != 2)
                        {
                            WB.Position.Plane = Position.PlaneEnum.MIDDLE;
                            // The rotation depends on whether the chord gap exceeds the web width:
                            // TOP if it does, FRONT otherwise.
                            if (_data.JCHORD_GAP > _data.JWebs[i].webWidth)
                            {
                                WB.Position.Rotation = Position.RotationEnum.TOP;
                            }
                            else
                            {
                                WB.Position.Rotation = Position.RotationEnum.FRONT;
                            }

                            WB.Position.Depth = Position.DepthEnum.MIDDLE;
                            WB.Insert();
                            members.Add(WB);
                        }
                        else
                        {
                            // The first angle of a pair is offset behind the centre, by the amount
                            // set below.
                            WB.Position.Plane = Position.PlaneEnum.MIDDLE;

                            // Girders pick the rotation from the web's direction. An inner
                            // diagonal whose bottom end lies at larger x than its top end uses
                            // BELOW, the first and last webs use the reverse, and a vertical
                            // depends on which half of the span it stands in.
                            if (isBG)
                            {
                                if (_data.JWebs[i].webType != "V")
                                {
                                    if (i != 0 && i != _data.JWebs.Count - 1)
                                    {
                                        if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                        {
                                            WB.Position.Rotation = Position.RotationEnum.BELOW;
                                        }
                                        else
                                        {
                                            WB.Position.Rotation = Position.RotationEnum.BACK;
                                        }
                                    }
                                    else
                                    {
                                        if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                        {
                                            WB.Position.Rotation = Position.RotationEnum.BACK;
                                        }
                                        else
                                        {
                                            WB.Position.Rotation = Position.RotationEnum.BELOW;
                                        }
                                    }
                                }
                                else
                                {
                                    WB.Position.Rotation = Position.RotationEnum.BACK;
                                    if (_data.JWebs[i].webX1 < span / 2)
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BELOW;
                                    }
                                    else
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BACK;
                                    }
                                }
                            }
                            else
                            {
                                // Non-girder paired webs treat the end verticals at indices 1 and
                                // second-to-last like diagonals.
                                if (_data.JWebs[i].webType != "V" || i == 1 || i == _data.JWebs.Count - 2)
                                {
                                    if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BACK;
                                    }
                                    else
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BELOW;
                                    }
                                }
                                else
                                {
                                    WB.Position.Rotation = Position.RotationEnum.BACK;
                                    if (_data.JWebs[i].webX1 < span / 2)
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BACK;
                                    }
                                    else
                                    {
                                        WB.Position.Rotation = Position.RotationEnum.BELOW;
                                    }
                                }
                            }

                            // The BEHIND depth offset is half the gap plus the chord thickness.
                            WB.Position.Depth = Position.DepthEnum.BEHIND;
                            WB.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JCHORDT;

                            WB.Insert();
                            members.Add(WB);
                        }

                        // A paired web adds a second angle at mirrored z and a short clip angle.
                        if (_data.JWebs[i].webQty == 2)
                        {
                            Beam WB2 = new Beam();
                            Beam WBC2 = new Beam();
                            // The negated z mirrors the web across the joist centre.
                            WB2.StartPoint = new Point(_data.JWebs[i].webX1, _data.JWebs[i].webY1, -_data.JWebs[i].webZ1);
                            WB2.EndPoint = new Point(_data.JWebs[i].webX2, _data.JWebs[i].webY2, -_data.JWebs[i].webZ2);
                            WB2.Profile.ProfileString = _data.JWebs[i].webProfile;
                            WB2.PartNumber.Prefix = "J";
                            WB2.AssemblyNumber.Prefix = "J";
                            WB2.Name = "WEB_PART";
                            WB2.Material.MaterialString = "50";
                            WB2.Finish = _data.JFINISH;
                            WB2.Class = _data.JCLASS;

                            // The clip starts at the web's midpoint, moves across the web by half
                            // its width and back by half the chord-gap pack (halfPackInches, in
                            // inches), along the web's normal.
                            double clipStartX = _data.JWebs[i].webX1 + (_data.JWebs[i].webX1 - _data.JWebs[i].webX2) / 2 * -1;
                            // Together with the previous line, this sets the start at the web's
                            // midpoint, since x1 - (x1 - x2)/2 is (x1 + x2)/2.
                            double clipStartY = _data.JWebs[i].webY1 + (_data.JWebs[i].webY1 - _data.JWebs[i].webY2) / 2 * -1;

                            // The cosine of the web's slope. Example: a 600 rise over a
                            // 600 run gives 0.7071. A vertical web divides by zero, which
                            // Math.Atan handles as π/2, giving webSlopeCos ≈ 0.
                            double webSlopeCos = (Math.Cos(Math.Atan((Math.Abs(_data.JWebs[i].webY1 - _data.JWebs[i].webY2)) / (Math.Abs(_data.JWebs[i].webX2 - _data.JWebs[i].webX1)))));

                            // Half of the chord gap plus two chord thicknesses, in inches.
                            // Example: a 1.125 gap and 0.25 chords give (1.125 + 0.5) / 2 =
                            // 0.8125.
                            double halfPackInches = ((_data.JCHORD_GAP / 25.4) + (_data.JCHORDT / 25.4 * 2)) / 2;

                            // Both branches move the start by half the web width in one direction
                            // and back by halfPackInches. The x sign follows which way the web
                            // leans, and the y steps use sqrt(a² - (a·cos)²), which equals a·sin.
                            if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                            {
                                // Example: a web from (0, 0) to (600, -600) with width 50.8 has
                                // its midpoint at (300, -300). The half width of 1 inch adds 17.96
                                // to x and y, and halfPackInches 0.8125 subtracts 14.59, ending at
                                // (303.37, -296.63).
                                clipStartX = clipStartX + ((_data.JWebs[i].webWidth / 25.4) / 2) * webSlopeCos * 25.4;
                                clipStartY = clipStartY + Math.Sqrt((_data.JWebs[i].webWidth / 25.4) / 2 * ((_data.JWebs[i].webWidth / 25.4) / 2) - ((_data.JWebs[i].webWidth / 25.4) / 2) * webSlopeCos * ((_data.JWebs[i].webWidth / 25.4) / 2 * webSlopeCos)) * 25.4;

                                clipStartX = clipStartX - halfPackInches * webSlopeCos * 25.4;
                                clipStartY = clipStartY - Math.Sqrt(halfPackInches * halfPackInches - (halfPackInches * webSlopeCos * (halfPackInches * webSlopeCos))) * 25.4;
                            }
                            else if (_data.JWebs[i].webX1 > _data.JWebs[i].webX2)
                            {
                                clipStartX = clipStartX - ((_data.JWebs[i].webWidth / 25.4) / 2) * webSlopeCos * 25.4;
                                clipStartY = clipStartY + Math.Sqrt((_data.JWebs[i].webWidth / 25.4) / 2 * ((_data.JWebs[i].webWidth / 25.4) / 2) - ((_data.JWebs[i].webWidth / 25.4) / 2) * webSlopeCos * ((_data.JWebs[i].webWidth / 25.4) / 2 * webSlopeCos)) * 25.4;

                                clipStartX = clipStartX + halfPackInches * webSlopeCos * 25.4;
                                clipStartY = clipStartY - Math.Sqrt(halfPackInches * halfPackInches - (halfPackInches * webSlopeCos * (halfPackInches * webSlopeCos))) * 25.4;
                            }

                            // The clip is 63.5 long and runs along the web's slope toward the
                            // lower end. A vertical web keeps the same x.
                            double clipEndX = 0;

                            if (_data.JWebs[i].webX1 > _data.JWebs[i].webX2)
                            {
                                clipEndX = clipStartX - 63.5 * webSlopeCos;
                            }
                            else if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                            {
                                clipEndX = clipStartX + 63.5 * webSlopeCos;
                            }
                            else
                            {
                                clipEndX = clipStartX;
                            }

                            // The y drop completes the 63.5 length. Example: with cos 0.7071, the
                            // clip moves 44.90 across and 44.90 down.
                            double clipEndY = clipStartY - Math.Sqrt(63.5 * 63.5 - Math.Abs(clipEndX - clipStartX) * Math.Abs(clipEndX - clipStartX));

                            WBC2.StartPoint = new Point(clipStartX, clipStartY, 0);
                            WBC2.EndPoint = new Point(clipEndX, clipEndY, 0);
                            // Fixed clip angle of 1.5 by 1.5 by 0.09 inches.
                            WBC2.Profile.ProfileString = "L" + (1.5 * 25.4).ToString(CultureInfo.InvariantCulture) + "X" + (1.5 * 25.4).ToString(CultureInfo.InvariantCulture) + "X" + (0.09 * 25.4).ToString(CultureInfo.InvariantCulture);
                            WBC2.PartNumber.Prefix = "J";
                            WBC2.AssemblyNumber.Prefix = "J";
                            WBC2.Name = "WEB_PART";
                            WBC2.Material.MaterialString = "50";
                            WBC2.Finish = _data.JFINISH;
                            WBC2.Class = _data.JCLASS;

                            WB2.Position.Plane = Position.PlaneEnum.MIDDLE;
                            WBC2.Position.Plane = Position.PlaneEnum.MIDDLE;

                            // The clip is shifted 0.75 inch off its line in the plane direction.
                            WBC2.Position.PlaneOffset = -0.75 * 25.4;
                            // The second angle's rotation is chosen with the same cases as the
                            // first. The clip gets TOP with a 45 or 225 degree offset to match.
                            if (isBG)
                            {
                                if (_data.JWebs[i].webType != "V")
                                {
                                    if (i != 0 && i != _data.JWebs.Count - 1)
                                    {
                                        if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                        {
                                            WB2.Position.Rotation = Position.RotationEnum.FRONT;
                                            WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.RotationOffset = 45;
                                        }
                                        else
                                        {
                                            WB2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.RotationOffset = 225;
                                        }
                                    }
                                    else
                                    {
                                        if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                        {
                                            WB2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.RotationOffset = 225;
                                        }
                                        else
                                        {
                                            WB2.Position.Rotation = Position.RotationEnum.FRONT;
                                            WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                            WBC2.Position.RotationOffset = 45;
                                        }
                                    }
                                }
                                else
                                {
                                    WB2.Position.Rotation = Position.RotationEnum.BACK;
                                    if (_data.JWebs[i].webX1 < span / 2)
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.FRONT;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 45;
                                    }
                                    else
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 225;
                                    }
                                }
                            }
                            else
                            {
                                if (_data.JWebs[i].webType != "V" || i == 1 || i == _data.JWebs.Count - 2)
                                {
                                    if (_data.JWebs[i].webX1 < _data.JWebs[i].webX2)
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 225;
                                    }
                                    else
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.FRONT;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 45;
                                    }
                                }
                                else
                                {
                                    WB2.Position.Rotation = Position.RotationEnum.BACK;
                                    if (_data.JWebs[i].webX1 < span / 2)
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 225;
                                    }
                                    else
                                    {
                                        WB2.Position.Rotation = Position.RotationEnum.FRONT;
                                        WBC2.Position.Rotation = Position.RotationEnum.TOP;
                                        WBC2.Position.RotationOffset = 45;
                                    }
                                }
                            }
                            // The second angle sits in front by the same offset that the first
                            // angle sits behind.
                            WB2.Position.Depth = Position.DepthEnum.FRONT;
                            WB2.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JCHORDT;
                            WBC2.Position.Depth = Position.DepthEnum.FRONT;
                            WB2.Insert();
                            members.Add(WB2);
                            // The clip is inserted last and added to members like the angles.
                            WBC2.Insert();
                            members.Add(WBC2);
                        }
                    }



                }

                // Bridging clips are kept only when their x lies between the extended ends of the
                // joist.
                double tempXL = 0;
                double tempXR = 0;

                // Bridging clips are inserted only for non-girders.
                if (!isBG)
                {
                    tempXL = -_data.JXL;
                    tempXR = (span + _data.JXR);


                    for (int i = 0; i < _data.JBridging_Clips.Count; i++)
                    {
                        // Clips marked "TC" or "BOTH" get a top-chord part.
                        if (_data.JBridging_Clips[i].clipChord == "TC" || _data.JBridging_Clips[i].clipChord == "BOTH")
                        {
                            if (_data.JBridging_Clips[i].clipX1 >= tempXL && _data.JBridging_Clips[i].clipX1 <= tempXR)
                            {

                                Beam BBCTC = new Beam();
                                if (_data.JBridging_Clips[i].clipType == "BC1" ||
                                    _data.JBridging_Clips[i].clipType == "BC2" ||
                                    _data.JBridging_Clips[i].clipType == "BC3")
                                {
                                    // Crosswise clips move down by the top-chord leg. Location
                                    // markers start there and run down by their length. These
                                    // writes change the stored clip, which the later steps for the
                                    // same clip then read.
                                    _data.JBridging_Clips[i].clipY1 = -_data.JTC_LEG1;
                                    _data.JBridging_Clips[i].clipY2 = -_data.JTC_LEG1;

                                }
                                else if (_data.JBridging_Clips[i].clipType == "LOC")
                                {
                                    _data.JBridging_Clips[i].clipY1 = -_data.JTC_LEG1;
                                    _data.JBridging_Clips[i].clipY2 = _data.JBridging_Clips[i].clipY1 - _data.JBridging_Clips[i].clipLength;

                                }

                                BBCTC.StartPoint = new Point(_data.JBridging_Clips[i].clipX1, _data.JBridging_Clips[i].clipY1, _data.JBridging_Clips[i].clipZ1);
                                BBCTC.EndPoint = new Point(_data.JBridging_Clips[i].clipX2, _data.JBridging_Clips[i].clipY2, _data.JBridging_Clips[i].clipZ2);
                                BBCTC.Profile.ProfileString = _data.JBridging_Clips[i].clipProfile;
                                BBCTC.PartNumber.Prefix = "J";
                                BBCTC.AssemblyNumber.Prefix = "J";
                                BBCTC.Name = _data.JBridging_Clips[i].clipType;
                                BBCTC.Material.MaterialString = "50";
                                BBCTC.Finish = _data.JFINISH;
                                BBCTC.Class = _data.JCLASS;


                                // A single clip is either a location marker or one angle. A pair
                                // places its first angle with an offset of half the gap plus the
                                // top-chord thickness.
                                if (_data.JBridging_Clips[i].clipQty == 1)
                                {
                                    if (_data.JBridging_Clips[i].clipType == "LOC")
                                    {
                                        BBCTC.Name = "BRIDGING LOCATION";
                                        BBCTC.Class = _data.JCLASS;
                                        BBCTC.Position.Plane = Position.PlaneEnum.MIDDLE;
                                        BBCTC.Position.Rotation = Position.RotationEnum.BELOW;
                                        BBCTC.Position.Depth = Position.DepthEnum.MIDDLE;
                                    }
                                    else
                                    {
                                        BBCTC.Position.Plane = Position.PlaneEnum.RIGHT;
                                        BBCTC.Position.Rotation = Position.RotationEnum.TOP;
                                        BBCTC.Position.Depth = Position.DepthEnum.FRONT;
                                    }

                                }
                                else
                                {
                                    BBCTC.Position.Plane = Position.PlaneEnum.LEFT;
                                    BBCTC.Position.Rotation = Position.RotationEnum.FRONT;
                                    BBCTC.Position.Depth = Position.DepthEnum.FRONT;
                                    BBCTC.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JTC_THICKNESS;
                                }


                                BBCTC.Insert();
                                members.Add(BBCTC);
                            }
                        }

                        // Clips marked "BC" or "BOTH" get a bottom-chord part.
                        if (_data.JBridging_Clips[i].clipChord == "BC" || _data.JBridging_Clips[i].clipChord == "BOTH")
                        {
                            if (_data.JBridging_Clips[i].clipX1 >= tempXL && _data.JBridging_Clips[i].clipX1 <= tempXR)
                            {
                                Beam BBCbc = new Beam();



                                if (_data.JBridging_Clips[i].clipType == "BC1" ||
                                    _data.JBridging_Clips[i].clipType == "BC2" ||
                                    _data.JBridging_Clips[i].clipType == "BC3")
                                {
                                    _data.JBridging_Clips[i].clipY1 = -_data.JBC_LEG1;
                                    _data.JBridging_Clips[i].clipY2 = -_data.JBC_LEG1;

                                }
                                else if (_data.JBridging_Clips[i].clipType == "LOC")
                                {
                                    _data.JBridging_Clips[i].clipY1 = -_data.JBC_LEG1;
                                    _data.JBridging_Clips[i].clipY2 = _data.JBridging_Clips[i].clipY1 - _data.JBridging_Clips[i].clipLength;

                                }

                                // Bottom-chord y values are reflected about the bottom chord as
                                // -depth - y. Example: depth 609.6 and y = -50.8 give -558.8.
                                BBCbc.StartPoint = new Point(_data.JBridging_Clips[i].clipX1, -_data.JJOIST_DEPTH - _data.JBridging_Clips[i].clipY1, _data.JBridging_Clips[i].clipZ1);
                                BBCbc.EndPoint = new Point(_data.JBridging_Clips[i].clipX2, -_data.JJOIST_DEPTH - _data.JBridging_Clips[i].clipY2, _data.JBridging_Clips[i].clipZ2);
                                BBCbc.Profile.ProfileString = _data.JBridging_Clips[i].clipProfile;
                                BBCbc.PartNumber.Prefix = "J";
                                BBCbc.AssemblyNumber.Prefix = "J";
                                BBCbc.Name = _data.JBridging_Clips[i].clipType;
                                BBCbc.Material.MaterialString = "50";
                                BBCbc.Finish = _data.JFINISH;
                                BBCbc.Class = _data.JCLASS;

                                if (_data.JBridging_Clips[i].clipQty == 1)
                                {
                                    if (_data.JBridging_Clips[i].clipType == "LOC")
                                    {
                                        BBCbc.Name = "BRIDGING LOCATION";
                                        BBCbc.Class = _data.JCLASS;
                                        BBCbc.Position.Plane = Position.PlaneEnum.MIDDLE;
                                        BBCbc.Position.Rotation = Position.RotationEnum.BELOW;
                                        BBCbc.Position.Depth = Position.DepthEnum.MIDDLE;
                                    }
                                    else
                                    {
                                        BBCbc.Position.Plane = Position.PlaneEnum.LEFT;
                                        BBCbc.Position.Rotation = Position.RotationEnum.FRONT;
                                        BBCbc.Position.Depth = Position.DepthEnum.FRONT;
                                    }
                                }
                                else
                                {
                                    // The bottom-chord pair uses the settings given to a single
                                    // top-chord clip, and the bottom-chord thickness for its
                                    // offset.
                                    BBCbc.Position.Plane = Position.PlaneEnum.RIGHT;
                                    BBCbc.Position.Rotation = Position.RotationEnum.TOP;
                                    BBCbc.Position.Depth = Position.DepthEnum.FRONT;
                                    BBCbc.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JBC_THICKNESS;
                                }
                                


                                BBCbc.Insert();
                                members.Add(BBCbc);
                            }
                        }

                        // A quantity of 2 adds a second clip, reversed end to end and set on the
                        // opposite side.
                        if (_data.JBridging_Clips[i].clipQty == 2)
                        {
                            if (_data.JBridging_Clips[i].clipChord == "TC" || _data.JBridging_Clips[i].clipChord == "BOTH")
                            {
                                if (_data.JBridging_Clips[i].clipX1 >= tempXL && _data.JBridging_Clips[i].clipX1 <= tempXR)
                                {
                                    Beam BBCtcr = new Beam();
                                    // Start and end are swapped relative to the first clip.
                                    BBCtcr.StartPoint = new Point(_data.JBridging_Clips[i].clipX2, _data.JBridging_Clips[i].clipY2, _data.JBridging_Clips[i].clipZ2);
                                    BBCtcr.EndPoint = new Point(_data.JBridging_Clips[i].clipX1, _data.JBridging_Clips[i].clipY1, _data.JBridging_Clips[i].clipZ1);
                                    BBCtcr.Profile.ProfileString = _data.JBridging_Clips[i].clipProfile;
                                    BBCtcr.PartNumber.Prefix = "J";
                                    BBCtcr.AssemblyNumber.Prefix = "J";
                                    BBCtcr.Name = _data.JBridging_Clips[i].clipType;
                                    BBCtcr.Material.MaterialString = "50";
                                    BBCtcr.Finish = _data.JFINISH;
                                    BBCtcr.Class = _data.JCLASS;
                                    BBCtcr.Position.Plane = Position.PlaneEnum.RIGHT;
                                    BBCtcr.Position.Rotation = Position.RotationEnum.BACK;
                                    BBCtcr.Position.Depth = Position.DepthEnum.BEHIND;
                                    BBCtcr.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JTC_THICKNESS;
                                    BBCtcr.Insert();
                                    members.Add(BBCtcr);
                                }
                            }


                            if (_data.JBridging_Clips[i].clipChord == "BC" || _data.JBridging_Clips[i].clipChord == "BOTH")
                            {
                                if (_data.JBridging_Clips[i].clipX1 >= tempXL && _data.JBridging_Clips[i].clipX1 <= tempXR)
                                {

                                    Beam BBCbcr = new Beam();

                                    BBCbcr.StartPoint = new Point(_data.JBridging_Clips[i].clipX2, -_data.JJOIST_DEPTH - _data.JBridging_Clips[i].clipY2, _data.JBridging_Clips[i].clipZ2);
                                    BBCbcr.EndPoint = new Point(_data.JBridging_Clips[i].clipX1, -_data.JJOIST_DEPTH - _data.JBridging_Clips[i].clipY1, _data.JBridging_Clips[i].clipZ1);
                                    BBCbcr.Profile.ProfileString = _data.JBridging_Clips[i].clipProfile;
                                    BBCbcr.PartNumber.Prefix = "J";
                                    BBCbcr.AssemblyNumber.Prefix = "J";
                                    BBCbcr.Name = _data.JBridging_Clips[i].clipType;
                                    BBCbcr.Material.MaterialString = "50";
                                    BBCbcr.Finish = _data.JFINISH;
                                    BBCbcr.Class = _data.JCLASS;

                                    BBCbcr.Position.Plane = Position.PlaneEnum.LEFT;
                                    BBCbcr.Position.Rotation = Position.RotationEnum.BELOW;
                                    BBCbcr.Position.Depth = Position.DepthEnum.BEHIND;
                                    BBCbcr.Position.DepthOffset = _data.JCHORD_GAP * 0.5 + _data.JBC_THICKNESS;
                                    BBCbcr.Insert();
                                    members.Add(BBCbcr);
                                }
                            }
                        }
                    }





                }



                // Each stored gusset plate is inserted as a four-corner plate at z = 0 in the
                // chord frame.
                for (int i = 0; i < _data.JGussetPlate.Count; i++)
                {


                    ContourPlate gPlate = new ContourPlate();
                    ContourPoint gp1 = new ContourPoint(new Point(_data.JGussetPlate[i].gpX1, _data.JGussetPlate[i].gpY1, 0), null);
                    gPlate.Contour.AddContourPoint(gp1);

                    ContourPoint gp2 = new ContourPoint(new Point(_data.JGussetPlate[i].gpX2, _data.JGussetPlate[i].gpY2, 0), null);
                    gPlate.Contour.AddContourPoint(gp2);

                    ContourPoint gp3 = new ContourPoint(new Point(_data.JGussetPlate[i].gpX3, _data.JGussetPlate[i].gpY3, 0), null);
                    gPlate.Contour.AddContourPoint(gp3);

                    ContourPoint gp4 = new ContourPoint(new Point(_data.JGussetPlate[i].gpX4, _data.JGussetPlate[i].gpY4, 0), null);
                    gPlate.Contour.AddContourPoint(gp4);

                    // The profile string from the file sets the plate thickness.
                    gPlate.Profile.ProfileString = _data.JGussetPlate[i].gpProfile;
                    gPlate.PartNumber.Prefix = "J";
                    gPlate.AssemblyNumber.Prefix = "J";
                    gPlate.Name = "GUSSET_PLATE";
                    gPlate.Material.MaterialString = "50";
                    gPlate.Finish = _data.JFINISH;
                    gPlate.Class = _data.JCLASS;

                    gPlate.Position.Plane = Position.PlaneEnum.MIDDLE;
                    gPlate.Position.Rotation = Position.RotationEnum.TOP;
                    gPlate.Position.Depth = Position.DepthEnum.MIDDLE;
                    gPlate.Insert();
                    members.Add(gPlate);

                }

                // All collected parts join the main top chord's assembly in one call.
                joistassembly.Add(members);
                joistassembly.Name = "JOIST";
                joistassembly.Modify();

                // The reference beam is removed from the model once its coordinate system has been
                // used.
                refbeam.Delete();

                members = null;

                // Sets these per-run lists to null, so code that reuses this data object
                // afterwards finds them null.
                _data.TC_PPx = null;
                _data.TC_PPy = null;
                _data.BC_PPx = null;
                _data.BC_PPy = null;
                _data.JWebs = null;
                _data.JSeat_Left = null;
                _data.JSeat_Right = null;
                _data.JBridging_Clips = null;
                _data.JGussetPlate = null;


                // Leaves the global work plane current after a successful run.
                _model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            }
            catch (Exception ex)
            {

                // The message box is the only report of a failure. Execution then continues to the
                // return.
                MessageBox.Show(ex.Message);

            }
            // Returns true on success and after a caught failure alike.
            return true;

        }
    }
}
