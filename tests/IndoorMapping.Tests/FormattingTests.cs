/*
 * Checks how MapConvert.Formatting parses and writes coordinates, and how the creator's latitude
 * box rewrites its entry when it is left.
 */
using System.Reflection;
using System.Windows.Forms;
using MapConvert;
using Xunit;

namespace IndoorMapping.Tests
{
    public class FormattingTests
    {
        [Theory]
        [InlineData("12.203368")]
        [InlineData("12º 12.2021' N")]
        [InlineData("12° 12' 12.126\" N")]
        public void EachExampleFormatIsRewrittenInTheNormalFormOfTheSamePlace(string entry)
        {
            // Three spellings of one latitude: 12.2021 minutes are 0.203368 degrees, and 12.126
            // seconds are 0.2021 minutes.
            string normal = Formatting.ForceCoordinateFormat(entry, true);

            Assert.Equal("12° 12.2021' N", normal);
            Assert.Equal(12.203368, Formatting.ParseCoordinateToDecDeg(normal, true), 6);
            // Formatting the normal form again leaves it as it is.
            Assert.Equal(normal, Formatting.ForceCoordinateFormat(normal, true));
        }

        [Theory]
        [InlineData("52 30 S", true, -52.5)]
        [InlineData("-52.5", true, -52.5)]
        [InlineData("4° 15' W", false, -4.25)]
        [InlineData("179.5 e", false, 179.5)]
        public void SouthAndWestOrALeadingMinusAreNegative(string entry, bool latitude, double degrees)
        {
            // 52 30 S is 52 + 30 / 60 = 52.5 degrees, made negative by S.
            Assert.Equal(degrees, Formatting.ParseCoordinateToDecDeg(entry, latitude), 9);
        }

        [Theory]
        [InlineData("abc", true)]
        [InlineData("95", true)]
        [InlineData("1#2", true)]
        [InlineData("12 75", true)]
        [InlineData("1 2 3 4", true)]
        [InlineData("", true)]
        public void AnEntryThatIsNoCoordinateBecomesEmpty(string entry, bool latitude)
        {
            // Wrong characters, too many parts, 95 degrees of latitude, 75 minutes and an empty
            // entry all give the empty string.
            Assert.Equal("", Formatting.ForceCoordinateFormat(entry, latitude));
        }

        [Fact]
        public void DegreesAndMinutesCarryTheHemisphereAndRoundOverSixtyMinutes()
        {
            // A longitude (false second argument) gets three degree digits, and a false third
            // argument drops the signs; 0.0002 degrees are 0.0120 minutes.
            Assert.Equal("52° 05.1234' N", Formatting.FormatDegMinCoordinates(52 + 5.1234 / 60, true, true));
            Assert.Equal("004 00.0120 W", Formatting.FormatDegMinCoordinates(-4.0002, false, false));
            // 52.9999999 gives 59.999994 minutes, which rounds at four places to 60 and carries
            // into 53 degrees.
            Assert.Equal("53° 00.0000' N", Formatting.FormatDegMinCoordinates(52.9999999, true, true));
        }

        [Fact]
        public void LeavingACreatorCoordinateBoxRewritesOrEmptiesIt()
        {
            var creator = new IndoorMapCreator();
            // The box and its Leave handler are private, so reflection reaches them.
            var box = (TextBox)typeof(IndoorMapCreator).GetField("txtPos1Latitude", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(creator);
            MethodInfo leave = typeof(IndoorMapCreator).GetMethod("txtPosLatitude_Leave", BindingFlags.NonPublic | BindingFlags.Instance);

            // 7.404 seconds are 0.1234 minutes.
            box.Text = "52° 05' 07.404\" N";
            leave.Invoke(creator, new object[] { box, System.EventArgs.Empty });
            Assert.Equal("52° 05.1234' N", box.Text);

            box.Text = "95";
            leave.Invoke(creator, new object[] { box, System.EventArgs.Empty });
            Assert.Equal("", box.Text);
        }
    }
}
