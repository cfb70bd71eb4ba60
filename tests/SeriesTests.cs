/*
 * Checks how a joist description's series sets chord, web and seat profiles, depth, panel count
 * and end verticals, and how a PRIBEVEX_Joist.txt design file in the model folder overrides them.
 * Each test runs Host.Run at a chosen span and reads the resulting parts by name. Verticals tells
 * vertical webs from diagonals by matching their start X to a top-chord point. DesignFile is
 * written only by the two tests that pass it.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;
using Xunit;

namespace Dynamic_Joist.Tests
{
    /// <summary>
    /// The series rules of a joist built from its description, and the design file that can
    /// replace them.
    /// </summary>
    public class SeriesTests
    {
        /// <summary>
        /// Inch values, read as sizes times 25.4: CHORD 2.5 gives L63.5, WEB 1.25 a 31.75 width,
        /// GAP 1 a 25.4 thickness, SEAT 5 a 127 base. Two rows have depth 24; the tests below
        /// expect the first.
        /// </summary>
        private const string DesignFile =
            "TYPE|DEPTH|BC_PANEL|TC_PANEL|X|CHORD|WEB|GAP|VERTICALS|SEAT|ID\n" +
            "CW|30|40|20|0|3|1.25|1|0|5|S30\n" +
            "CW|24|40|20|0|2.5|1.25|1|0|5|S24\n" +
            "CW|24|48|24|0|3|1.5|1.5|1|6|LATER\n" +
            "K|10|20|10|0|1.5|0.75|0.75|0|3|S10\n" +
            "LH|28|56|28|0|3.5|2|1.125|1|6|S28\n";

        [Fact]
        public void A10KHasRodWebsWithVerticalsOnlyAtTheEnds()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=10K", "J_SDL=63.5", "J_SDR=63.5" });

            Assert.All(Host.Parts("WEB_PART"), web => Assert.Equal("ROD19.05", web.Profile.ProfileString));
            // Verticals only 412 in from each end of the 12000 span, none in between.
            Assert.Equal(new double[] { 412, 11588 }, Verticals());
        }

        /// <summary>
        /// Diagonals start half a web width off a top-chord point, verticals right on it.
        /// </summary>
        private static double[] Verticals()
        {
            double[] topChord = ((PolyBeam)Host.Part("TOP_CHORD1")).Contour.ContourPoints.Select(point => point.X).ToArray();
            // The exact double match works only because a vertical starts on the very chord point;
            // a diagonal is offset.
            return Host.Parts("WEB_PART").Cast<Beam>().Select(web => web.StartPoint.X).Where(x => topChord.Contains(x)).ToArray();
        }

        [Theory]
        [InlineData("28LH")]
        [InlineData("28DLH")]
        public void LongSpansTakeTheLHSizes(string description)
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=" + description, "J_SDL=127", "J_SDR=127" });

            Assert.Equal("L76.2X76.2X6.35", Host.Part("TOP_CHORD1").Profile.ProfileString);
            // The bottom chord's first point lies 711.2 below, 28 × 25.4, the depth in the
            // description.
            Assert.Equal(-711.2, ((PolyBeam)Host.Part("BOTTOM_CHORD1")).Contour.ContourPoints[0].Y, 6);
            Assert.All(Host.Parts("WEB_PART"), web => Assert.Equal("PL28.575X50.8", web.Profile.ProfileString));
            // At seat depth 127 an LH seat stays an angle, where a 24K at the same depth turns to
            // plates.
            Assert.Equal("L76.2X76.2X6.35", Host.Parts("LEFT_SEAT")[0].Profile.ProfileString);
        }

        /// <summary>
        /// The top chord runs through its two ends, the two seat points, the two points beside the
        /// end verticals and one point per panel.
        /// </summary>
        [Theory]
        [InlineData("24K", 12192, 14)]
        [InlineData("24K", 12000, 14)]
        [InlineData("24K", 12496.8, 16)]
        [InlineData("48G8N", 12000, 12)]
        [InlineData("48G", 12000, 10)]
        public void TheTopChordHasAnEvenNumberOfPanels(string description, double span, int panels)
        {
            Host.Run(span, new string[] { "J_JOIST_DESCRIPTION=" + description, "J_SDL=190.5", "J_SDR=190.5" });

            // The top chord has the panels plus seven points, 21 for 14 panels; 12192 and 12000
            // both give 14 for a 24K, 12496.8 gives 16, and 48G8N gives 12 where plain 48G gives
            // 10.
            Assert.Equal(panels + 7, ((PolyBeam)Host.Part("TOP_CHORD1")).Contour.ContourPoints.Count);
        }

        [Fact]
        public void AGirderHasDoubledAngleWebs()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=48G8N", "J_SDL=190.5", "J_SDR=190.5" });

            // 32 angle webs and 8 plate webs.
            Assert.Equal(32, Host.Parts("WEB_PART").Count(web => web.Profile.ProfileString == "L50.8X50.8X6.35"));
            Assert.Equal(8, Host.Parts("WEB_PART").Count(web => web.Profile.ProfileString == "PL28.575X50.8"));
        }

        /// <summary>
        /// Angles below chord width + seat leg (101.6 for a 24K), plates above it, and one thick
        /// stem in place of two where the webs are doubled. Each part as name:thickness.
        /// </summary>
        [Theory]
        [InlineData("24K", 63.5, "LEFT_SEAT:6.35 LEFT_SEAT:6.35 RIGHT_SEAT:6.35 RIGHT_SEAT:6.35")]
        [InlineData("24K", 127, "SEAT_BASE:6.35 SEAT_STEM:6.35 SEAT_STEM:6.35 SEAT_BASE:6.35 SEAT_STEM:6.35 SEAT_STEM:6.35")]
        [InlineData("48G", 304.8, "SEAT_BASE:6.35 SEAT_STEM:25.4 SEAT_BASE:6.35 SEAT_STEM:25.4")]
        public void TheSeatDepthChoosesTheSeatType(string description, double seatDepth, string seats)
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=" + description, "J_SDL=" + seatDepth, "J_SDR=" + seatDepth });

            string[] seatNames = new string[] { "LEFT_SEAT", "RIGHT_SEAT", "SEAT_BASE", "SEAT_STEM" };
            // The last X-separated token of a profile is its thickness: L63.5X63.5X6.35 gives
            // 6.35, PL127X6.35 gives 6.35. Parts are read in model order.
            string[] parts = Model.Objects.OfType<Part>().Where(part => seatNames.Contains(part.Name)).Select(part => part.Name + ":" + part.Profile.ProfileString.Split('X').Last()).ToArray();
            // A 24K at 63.5 keeps angles; at 127 each end gets a base and two stems; a 48G at
            // 304.8 gets one 25.4 stem per end.
            Assert.Equal(seats, string.Join(" ", parts));
        }

        /// <summary>
        /// Seats below the series seat depth are broken and change class; with no R1 rows they
        /// get no reinforcing, and the rest of the joist is built.
        /// </summary>
        [Fact]
        public void SeatsBrokenByTheirDepthAloneAreBuiltWithoutReinforcing()
        {
            // A 50.8 seat is below the 24K seat depth; J_CLASS is 3 but the broken seats are
            // expected in class 2.
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_SDL=50.8", "J_SDR=50.8", "J_CLASS=3" });

            Assert.Equal(new string[] { "2", "2", "2", "2" }, Host.Parts("LEFT_SEAT").Concat(Host.Parts("RIGHT_SEAT")).Select(seat => seat.Class));
            Assert.NotEmpty(Host.Parts("WEB_PART"));
            // The joist is still one assembly holding every part but its main one.
            Assert.Equal(Model.Objects.OfType<Part>().Count() - 1, Model.Objects.OfType<Assembly>().Single().Members.Count);
        }

        [Fact]
        public void AnEmptyDescriptionIsA24K()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=", "J_SDL=63.5", "J_SDR=63.5" });

            Assert.Equal("24K", Host.Part("TOP_CHORD1").UserProperties["DESIGN_NAME"]);
            // 609.6 is 24 × 25.4, a 24K's depth.
            Assert.Equal(-609.6, ((PolyBeam)Host.Part("BOTTOM_CHORD1")).Contour.ContourPoints[0].Y, 6);
        }

        [Theory]
        [InlineData("24K", "L63.5X63.5X4.7625")]
        [InlineData("10K", "L38.1X38.1X3.175")]
        [InlineData("28LH", "L88.9X88.9X6.35")]
        [InlineData("28DLH", "L88.9X88.9X6.35")]
        [InlineData("26K", "L50.8X50.8X4.7625")]
        public void TheFirstDesignLineOfTheJoistsKeySetsItsChords(string description, string profile)
        {
            // The design file goes at the model-folder root, not in the PRIBEVEX subfolder.
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=" + description, "J_SDL=127", "J_SDR=127" }, "PRIBEVEX_Joist.txt", DesignFile);

            // Expected chords follow the CHORD column: K 10 row 1.5 gives L38.1, LH 28 row 3.5
            // gives L88.9 for both LH and DLH, the first 24 row gives L63.5 not its later 3; 26K
            // has no row.
            Assert.Equal(profile, Host.Part("TOP_CHORD1").Profile.ProfileString);
        }

        [Fact]
        public void TheDesignLineSetsPanelsWebsGapVerticalsAndSeatWidth()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_SDL=127", "J_SDR=127" }, "PRIBEVEX_Joist.txt", DesignFile);

            List<ContourPoint> topChord = ((PolyBeam)Host.Part("TOP_CHORD1")).Contour.ContourPoints;
            // 508 is TC_PANEL 20 × 25.4 from the first 24 row; the later row would give 609.6.
            Assert.Equal(508, topChord[4].X - topChord[3].X, 6);
            // 1016 is BC_PANEL 40 × 25.4.
            Assert.Equal(1016, ((PolyBeam)Host.Part("BOTTOM_CHORD2")).Contour.ContourPoints[1].X, 6);
            Assert.All(Host.Parts("WEB_PART"), web => Assert.Equal("PL25.4X31.75", web.Profile.ProfileString));
            // VERTICALS 0 leaves only the two end verticals.
            Assert.Equal(2, Verticals().Length);
            Assert.All(Host.Parts("SEAT_BASE"), seat => Assert.Equal("PL127X6.35", seat.Profile.ProfileString));
        }
    }
}
