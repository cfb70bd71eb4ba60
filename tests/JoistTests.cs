using System.Linq;
using Tekla.Structures.Model;
using Xunit;

namespace Dynamic_Joist.Tests
{
    public class JoistTests
    {
        [Fact]
        public void A24KFromItsDescriptionAloneIsOneJoistAssembly()
        {
            Host.Run(12000, new string[] { "J_JOIST_DESCRIPTION=24K", "J_MARK=J1", "J_SDL=63.5", "J_SDR=63.5" });

            Assembly joist = Model.Objects.OfType<Assembly>().Single();
            Assert.Equal("JOIST", joist.Name);
            Assert.Equal("TOP_CHORD1", joist.MainPart.Name);
            Assert.Equal("24K", joist.MainPart.UserProperties["DESIGN_NAME"]);
            string[] members = joist.Members.Cast<Part>().Select(part => part.Name).Distinct().ToArray();
            Assert.Equal(new string[] { "LEFT_SEAT", "RIGHT_SEAT", "TOP_CHORD2", "BOTTOM_CHORD1", "BOTTOM_CHORD2", "WEB_PART" }, members);
            Assert.Equal(2, joist.Members.Cast<Part>().Count(part => part.Name == "LEFT_SEAT" && part.Profile.ProfileString.StartsWith("L")));
            Assert.Equal(2, joist.Members.Cast<Part>().Count(part => part.Name == "RIGHT_SEAT" && part.Profile.ProfileString.StartsWith("L")));
            Assert.Equal(Model.Objects.OfType<Part>().Count() - 1, joist.Members.Count);
            Assert.Empty(Host.Parts("24K"));
        }
    }
}
