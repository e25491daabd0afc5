using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IndoorMapping.Tests
{
    public class IndoorMapCreatorTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Raise(Control control, string name, int x, int y)
        {
            typeof(Control).GetMethod(name, Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void AMarkerTakesTheFirstPressAndStaysWhereTheButtonIsReleasedOnIt()
        {
            var creator = new IndoorMapCreator();
            var marker = (Control)typeof(IndoorMapCreator).GetField("pbxTarget1", Private).GetValue(creator);
            var map = (Control)typeof(IndoorMapCreator).GetField("panelMapImage", Private).GetValue(creator);
            Assert.True(marker.Enabled);

            // Under Mono the release goes to the marker that got the press.
            Raise(marker, "OnMouseDown", 11, 11);
            Raise(map, "OnMouseMove", 100, 60);
            Raise(marker, "OnMouseUp", 11, 11);
            Raise(map, "OnMouseMove", 300, 200);

            Assert.Equal(new PointF(100, 60), typeof(IndoorMapCreator).GetField("_target1", Private).GetValue(creator));
        }
    }
}
