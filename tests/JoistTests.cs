/*
 * Checks the joist plug-in end to end through Host.Run, which rebuilds the model folder with the
 * given files, clears Model.Objects, feeds two picked points on standard input and runs the
 * example program. Each test then reads the assemblies, parts and bolt arrays left in
 * Model.Objects, so it sees only its own run. Two tests bypass Host: one builds BridgingClip
 * objects directly, and one calls DefineInput with its own standard input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Xunit;

namespace Dynamic_Joist.Tests
{
    public class JoistTests
    {
        [Fact]
        public void A24KFromItsDescriptionAloneIsOneJoistAssembly()
        {
            // Only the description, mark and seat depths are given; span 12000 puts the second
            // pick at (12000 0 0).
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=63.5", "J_SDR=63.5" });

            // Single fails the test on zero or several assemblies, so the whole joist must be
            // gathered into one.
            Assembly joist = Model.Objects.OfType<Assembly>().Single();
            Assert.Equal("JOIST", joist.Name);
            Assert.Equal("TOP_CHORD1", joist.MainPart.Name);
            Assert.Equal("24K", joist.MainPart.UserProperties["DESIGN_NAME"]);
            // Distinct keeps first-appearance order, so the expected array also checks the order
            // in which member names first appear.
            string[] members = joist.Members.Cast<Part>().Select(part => part.Name).Distinct().ToArray();
            Assert.Equal(new string[] { "LEFT_SEAT", "RIGHT_SEAT", "TOP_CHORD2", "BOTTOM_CHORD1", "BOTTOM_CHORD2", "WEB_PART" }, members);
            Assert.Equal(2, joist.Members.Cast<Part>().Count(part => part.Name == "LEFT_SEAT" && part.Profile.ProfileString.StartsWith("L")));
            Assert.Equal(2, joist.Members.Cast<Part>().Count(part => part.Name == "RIGHT_SEAT" && part.Profile.ProfileString.StartsWith("L")));
            // Every part less one, the main part, which Members does not hold, so no other part
            // may be left outside the assembly.
            Assert.Equal(Model.Objects.OfType<Part>().Count() - 1, joist.Members.Count);
            Assert.Empty(Host.Parts("24K"));
            Assert.Empty(Model.Objects.OfType<BoltArray>());
        }

        [Theory]
        [InlineData(false, "NO_DESIGN", 1)]
        [InlineData(true, "WEB_PART", 2)]
        public void DesignSheetModeGivesOnePlateUnlessWebsAreGiven(bool websFile, string webName, int webCount)
        {
            // Pipe-separated rows under a header: W1 is a diagonal and W2, of type V, a vertical
            // at X 1500, one each.
            string webs = "DESC|TYPE|X1|Y1|Z1|X2|Y2|Z2|WIDTH|T|QTY|PROFILE\nW1|W|100|-10|0|900|-600|0|38.1|6.35|1|PL25X38\nW2|V|1500|-10|0|1500|-600|0|38.1|6.35|1|PL25X38\n";
            string[] attributes = new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=63.5", "J_SDR=63.5", "J_JDS=1" };
            // With websFile false the params array is empty, so no file is written and J_JDS=1
            // runs without a webs file.
            Host.Run(12000, attributes, websFile ? new string[] { "PRIBEVEX/J1_Webs.txt", webs } : new string[0]);

            // Without the file one NO_DESIGN part stands in for the webs; with it the two rows
            // become two WEB_PART parts, and the next line checks the other name is absent.
            Assert.Equal(webCount, Host.Parts(webName).Count);
            Assert.Equal(webCount, Host.Parts("NO_DESIGN").Count + Host.Parts("WEB_PART").Count);
            if (!websFile)
            {
                ContourPlate plate = (ContourPlate)Host.Part("NO_DESIGN");
                Assert.Equal("PL28.575", plate.Profile.ProfileString);
                // Rounding to three places absorbs floating error; the points sit 63.5 (the seat
                // depth) in from each end and mirror about midspan 6000, as 1206.5 + 10793.5 =
                // 12000.
                Assert.Equal(new double[] { 63.5, 1206.5, 10793.5, 11936.5 }, plate.Contour.ContourPoints.Select(point => Math.Round(point.X, 3)));
            }
        }

        /// <summary>
        /// Slots 63.5 long and 14.3 wide, 50.8 in from the seat end, in two rows 101.6 apart,
        /// through both angles of each seat.
        /// </summary>
        [Fact]
        public void EachSeatGetsItsSlottedHoles()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_SDL=63.5", "J_SDR=63.5", "J_HL=50.8", "J_HR=50.8", "J_HL_SLOT_LENGTH=63.5", "J_HR_SLOT_LENGTH=63.5", "J_HL_SLOT_WIDTH=14.3", "J_HR_SLOT_WIDTH=14.3", "J_HL_GAUGE=101.6", "J_HR_GAUGE=101.6" });

            // Slot arrays come out in order, left seat first.
            List<BoltArray> slots = Model.Objects.OfType<BoltArray>().ToList();
            Assert.Equal(2, slots.Count);
            // The left array is made on the first left angle and also bolts the second, so one
            // array cuts both angles.
            Assert.Same(Host.Parts("LEFT_SEAT")[0], slots[0].PartToBeBolted);
            Assert.Same(Host.Parts("LEFT_SEAT")[1], slots[0].OtherPartsToBolt.Single());
            Assert.Same(Host.Parts("RIGHT_SEAT")[0], slots[1].PartToBeBolted);
            Assert.Equal(50.8, slots[0].FirstPosition.X, 6);
            // The sign flips at the right seat, so J_HR is measured the other way along X.
            Assert.Equal(-50.8, slots[1].FirstPosition.X, 6);
            Assert.All(slots, slot =>
            {
                Assert.Equal(BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED, slot.HoleType);
                Assert.False(slot.Bolt);
                Assert.Equal(14.3, slot.BoltSize);
                // With hole width 14.3, SlottedHoleX must be 49.2, the slot length less the width.
                Assert.Equal(63.5, slot.BoltSize + slot.SlottedHoleX, 6);
                // One gauge value gives two rows 101.6 apart.
                Assert.Equal(new double[] { 101.6 }, slot.BoltDistY);
            });
        }

        /// <summary>
        /// A 48G's plate seats turn from type 3 to 5 for its doubled webs; each end keeps its
        /// slots, cut through the base plate.
        /// </summary>
        [Fact]
        public void PlateSeatsOfType5GetTheirSlotsAtBothEnds()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=48G", "J_SDL=304.8", "J_SDR=304.8", "J_HL=50.8", "J_HR=50.8", "J_HL_SLOT_LENGTH=63.5", "J_HR_SLOT_LENGTH=63.5", "J_HL_SLOT_WIDTH=14.3", "J_HR_SLOT_WIDTH=14.3", "J_HL_GAUGE=101.6", "J_HR_GAUGE=101.6" });

            List<BoltArray> slots = Model.Objects.OfType<BoltArray>().ToList();
            // One stem per end instead of two.
            Assert.Equal(2, Host.Parts("SEAT_STEM").Count);
            // Sequence equality: one array per base, in the same order as the SEAT_BASE parts.
            Assert.Equal(Host.Parts("SEAT_BASE"), slots.Select(slot => slot.PartToBeBolted));
            Assert.Equal(-50.8, slots[1].FirstPosition.X, 6);
            Assert.Equal(63.5, slots[1].BoltSize + slots[1].SlottedHoleX, 6);
            Assert.Equal(new double[] { 101.6 }, slots[1].BoltDistY);
        }

        [Theory]
        [InlineData("BC1", 63.5, 101.6, "L63.5X63.5X4.7625", 1)]
        [InlineData("BC2", 76.2, 127, "L76.2X76.2X4.7625", 1)]
        [InlineData("BC3", 88.9, 127, "L88.9X88.9X4.7625", 1)]
        [InlineData("BC4", 63.5, 63.5, "L63.5X63.5X4.7625", 2)]
        [InlineData("BC5", 63.5, 63.5, "L63.5X63.5X4.7625", 2)]
        [InlineData("BC6", 63.5, 63.5, "L63.5X63.5X4.7625", 2)]
        [InlineData("LOC", 76.2, 6.35, "PL76.2X3.175", 1)]
        [InlineData("bc1", 0, 0, null, 0)]
        public void ABridgingClipIsSizedFromItsType(string type, double width, double length, string profile, int quantity)
        {
            // The constructor alone sizes the clip; no model run is needed.
            BridgingClip clip = new BridgingClip(type);

            Assert.Equal(width, clip.clipWidth, 6);
            Assert.Equal(length, clip.clipLength, 6);
            Assert.Equal(profile, clip.clipProfile);
            Assert.Equal(quantity, clip.clipQty);
        }

        [Fact]
        public void DefineInputHandsOnTheTwoPickedPointsLeftFirst()
        {
            // Each line is one picked point as X Y Z.
            Console.SetIn(new StringReader("1 2 3\n4 5 6\n"));
            Console.SetOut(TextWriter.Null);

            List<InputDefinition> input = new Dynamic_Joist(new StructuresData()).DefineInput();

            // The single definition holds an ArrayList of Points; flattening them checks that the
            // first line read comes first.
            ArrayList points = (ArrayList)input.Single().GetInput();
            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, points.Cast<Point>().SelectMany(point => new double[] { point.X, point.Y, point.Z }));
        }
    }
}
