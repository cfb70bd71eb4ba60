using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Model;
using Xunit;

namespace Dynamic_Joist.Tests
{
    /// <summary>
    /// The per-mark files in the PRIBEVEX folder of the model, lengths in inches but for the
    /// webs.
    /// </summary>
    public class FileTests
    {
        private static readonly string[] A24K = new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=63.5", "J_SDR=63.5" };

        /// <summary>
        /// A beam's start and end as x y z, a contour's points as x y, to 0.001 mm.
        /// </summary>
        private static string Points(Part part)
        {
            if (part is Beam)
            {
                Beam beam = (Beam)part;
                return Format(beam.StartPoint.X, beam.StartPoint.Y, beam.StartPoint.Z) + " / " + Format(beam.EndPoint.X, beam.EndPoint.Y, beam.EndPoint.Z);
            }
            List<ContourPoint> contour = part is PolyBeam ? ((PolyBeam)part).Contour.ContourPoints : ((ContourPlate)part).Contour.ContourPoints;
            return string.Join(" / ", contour.Select(point => Format(point.X, point.Y) + (point.Chamfer != null ? " arc" : "")));
        }

        private static string Format(params double[] values)
        {
            return string.Join(" ", values.Select(value => value.ToString("0.###", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// The top chord runs through the points of its two rows, the bottom chord from its one
        /// row's second point to its first, through an arc point when a radius is given. Its TC
        /// leg of 2.5 in keeps a 107.95 seat below chord width + seat leg, so the seats are
        /// angles.
        /// </summary>
        [Theory]
        [InlineData("2000", "PolyBeam", "11480.8 -609.6 / 5994.4 -312.465 arc / 508 -609.6")]
        [InlineData("0", "Beam", "11480.8 -609.6 14.288 / 508 -609.6 14.288")]
        public void TheChordFileShapesTheChords(string radius, string bottomChordType, string bottomChord)
        {
            string chords =
                "CHORD|LEG1|LEG2|T|X|PROFILE|X1|Y1|X2|Y2|A|B|C|D|RADIUS\n" +
                "TC|2.5|2.5|0.25|0|L2.5X2.5X1/4|-2|0|236|0|0|0|0|0|0\n" +
                "TC|2.5|2.5|0.25|0|L2.5X2.5X1/4|236|0|474|0|0|0|0|0|0\n" +
                "BC|2|2|0.1875|0|L2X2X3/16|20|-24|452|-24|0|0|0|0|" + radius + "\n";
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=107.95", "J_SDR=107.95" }, "PRIBEVEX/J1_Chords.txt", chords);

            Assert.Equal("L2.5X2.5X1/4", Host.Part("TOP_CHORD1").Profile.ProfileString);
            Assert.Equal("-50.8 0 / 5994.4 0 / 12039.6 0", Points(Host.Part("TOP_CHORD1")));
            Part bottomChord1 = Host.Part("BOTTOM_CHORD1");
            Assert.Equal("L2X2X3/16", bottomChord1.Profile.ProfileString);
            Assert.Equal(bottomChordType, bottomChord1.GetType().Name);
            Assert.Equal(bottomChord, Points(bottomChord1));
            Assert.Equal(2, Host.Parts("LEFT_SEAT").Count);
        }

        [Fact]
        public void TheWebsFileReplacesTheGeneratedWebs()
        {
            string webs =
                "DESC|TYPE|X1|Y1|Z1|X2|Y2|Z2|WIDTH|T|QTY|PROFILE\n" +
                "W1|W|100|-10|0|900|-600|0|38.1|6.35|1|PL25X38\n" +
                "W2|V|1500|-10|0|1500|-600|0|38.1|6.35|1|PL25X38\n";
            Host.Run(12000, A24K, "PRIBEVEX/J1_Webs.txt", webs);

            string[] parts = Host.Parts("WEB_PART").Select(web => web.Profile.ProfileString + " " + Points(web)).ToArray();
            Assert.Equal(new string[] { "PL25X38 100 -10 0 / 900 -600 0", "PL25X38 1500 -10 0 / 1500 -600 0" }, parts);
        }

        /// <summary>
        /// Two angles at the left, three plates of type 3 at the right, though the depth alone
        /// gives angles, and the R1 rows that make both seats broken.
        /// </summary>
        [Theory]
        [InlineData("2", "6")]
        [InlineData("3", "2")]
        public void TheSeatsFileGivesTheSeatsAndTheirReinforcing(string partClass, string brokenSeatClass)
        {
            string seats =
                "SIDE|N|DESC|PROFILE|W|HL|VL|T|TYPE|X1|Y1|Z1|X2|Y2|Z2\n" +
                "L|1|LS1|L2X2X1/4|2|2|2|0.25|1|4|-2.5|0.75|0|-2.5|0.75\n" +
                "L|2|LS2|L2X2X1/4|2|2|2|0.25|1|0|-2.5|-0.75|4|-2.5|-0.75\n" +
                "L|3|LEFT_R1|L1X1X1/8|1|1|1|0.125|1|4|-1|0.5|0|-1|0.5\n" +
                "L|4|LEFT_R1|L1X1X1/8|1|1|1|0.125|1|0|-1|-0.5|4|-1|-0.5\n" +
                "R|1|RS1|PL6X1/4|6|0|0|0.25|3|0|-2.5|0|-4|-2.5|0\n" +
                "R|2|RS2|PL2X1/4|2|0|0|0.25|3|0|-2.25|0.75|-4|-2.25|0.75\n" +
                "R|3|RS3|PL2X1/4|2|0|0|0.25|3|0|-2.25|-0.75|-4|-2.25|-0.75\n" +
                "R|4|RIGHT_R1|L1X1X1/8|1|1|1|0.125|1|0|-1|0.5|-4|-1|0.5\n" +
                "R|5|RIGHT_R1|L1X1X1/8|1|1|1|0.125|1|-4|-1|-0.5|0|-1|-0.5\n";
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=63.5", "J_SDR=63.5", "J_CLASS=" + partClass }, "PRIBEVEX/J1_Seats.txt", seats);

            string[] names = new string[] { "LS1", "LS2", "RS1", "RS2", "RS3", "LEFT_R1", "RIGHT_R1" };
            string[] parts = Model.Objects.OfType<Part>().Where(part => names.Contains(part.Name)).Select(part => part.Name + " " + part.Class).ToArray();
            string seat = " " + brokenSeatClass;
            string reinforcing = " " + partClass;
            Assert.Equal(new string[] { "LS1" + seat, "LS2" + seat, "RS1" + seat, "RS2" + seat, "RS3" + seat, "LEFT_R1" + reinforcing, "LEFT_R1" + reinforcing, "RIGHT_R1" + reinforcing, "RIGHT_R1" + reinforcing }, parts);
            Assert.Equal("101.6 -63.5 19.05 / 0 -63.5 19.05", Points(Host.Part("LS1")));
            Assert.Equal("-101.6 -25.4 -12.7 / 0 -25.4 -12.7", Points(Host.Parts("RIGHT_R1")[1]));
        }

        /// <summary>
        /// BC1 at 100 in on the top chord, BC4 at 200 in on both, LOC at 300 in on the bottom
        /// chord, and BC2 at 1000 in, beyond the joist.
        /// </summary>
        [Fact]
        public void TheBridgingFilePlacesClipsOnTheChords()
        {
            string bridging = "TYPE|X|CHORD\nBC1|100|TC\nBC4|200|BOTH\nLOC|300|BC\nBC2|1000|TC\n";
            Host.Run(12000, A24K, "PRIBEVEX/J1_Bridging.txt", bridging);

            Assert.Equal("2540 -50.8 -50.8 / 2540 -50.8 50.8", Points(Host.Part("BC1")));
            string[] pairs = Host.Parts("BC4").Select(clip => Points(clip)).ToArray();
            Assert.Equal(new string[] { "5080 -19.05 0 / 5080 -82.55 0", "5080 -590.55 0 / 5080 -527.05 0", "5080 -82.55 0 / 5080 -19.05 0", "5080 -527.05 0 / 5080 -590.55 0" }, pairs);
            Assert.Equal("7620 -558.8 0 / 7620 -552.45 0", Points(Host.Part("BRIDGING LOCATION")));
            Assert.Empty(Host.Parts("BC2"));
        }

        /// <summary>
        /// On a machine that writes a decimal comma, the clip and every other profile keep the
        /// decimal point.
        /// </summary>
        [Fact]
        public void ProfilesKeepTheDecimalPointUnderADecimalCommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Host.Run(12000, A24K, "PRIBEVEX/J1_Bridging.txt", "TYPE|X|CHORD\nBC1|100|TC\n");
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal("L63.5X63.5X4.7625", Host.Part("BC1").Profile.ProfileString);
            Assert.All(Model.Objects.OfType<Part>(), part => Assert.DoesNotContain(",", part.Profile.ProfileString));
        }

        /// <summary>
        /// With a 1/4 in top chord and a 3/16 in bottom chord, both bottom pieces of a BC4 pair
        /// stand off the gap by the bottom chord's thickness.
        /// </summary>
        [Fact]
        public void PairedBottomChordClipsStandOffByTheBottomChordThickness()
        {
            string chords =
                "CHORD|LEG1|LEG2|T|X|PROFILE|X1|Y1|X2|Y2|A|B|C|D|RADIUS\n" +
                "TC|2|2|0.25|0|L2X2X1/4|-2|0|474|0|0|0|0|0|0\n" +
                "BC|2|2|0.1875|0|L2X2X3/16|20|-24|452|-24|0|0|0|0|0\n";
            Host.Run(12000, A24K, "PRIBEVEX/J1_Chords.txt", chords, "PRIBEVEX/J1_Bridging.txt", "TYPE|X|CHORD\nBC4|200|BC\n");

            Assert.Equal(new double[] { 19.05, 19.05 }, Host.Parts("BC4").Select(clip => Math.Round(clip.Position.DepthOffset, 4)));
        }

        [Fact]
        public void AGirderGetsNoBridgingClips()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=48G", "J_MARK=J1", "J_SDL=190.5", "J_SDR=190.5" }, "PRIBEVEX/J1_Bridging.txt", "TYPE|X|CHORD\nBC1|100|TC\nBC4|200|BOTH\n");

            Assert.Empty(Host.Parts("BC1"));
            Assert.Empty(Host.Parts("BC4"));
        }

        [Fact]
        public void TheGussetsFileGivesPlatesWithTheCornersInFileOrder()
        {
            string gussets = "CHORD|PROFILE|T|X1|Y1|X2|Y2|X3|Y3|X4|Y4\nTC|PL1/4|0.25|10|-1|20|-1|20|-8|10|-8\n";
            Host.Run(12000, A24K, "PRIBEVEX/J1_Gussets.txt", gussets);

            Part gusset = Host.Part("GUSSET_PLATE");
            Assert.Equal("PL1/4", gusset.Profile.ProfileString);
            Assert.Equal("254 -25.4 / 508 -25.4 / 508 -203.2 / 254 -203.2", Points(gusset));
            Assert.Contains(gusset, Model.Objects.OfType<Assembly>().Single().Members);
        }
    }
}
