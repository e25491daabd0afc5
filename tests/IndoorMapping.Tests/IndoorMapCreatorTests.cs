/*
 * Drags a reference marker of IndoorMapCreator with simulated mouse events and checks where its
 * position is kept.
 */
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
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, so reflection
            // raises them with a left-button event at client point x, y.
            typeof(Control).GetMethod(name, Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void AMarkerTakesTheFirstPressAndStaysWhereTheButtonIsReleasedOnIt()
        {
            var creator = new IndoorMapCreator();
            var marker = IndoorMapViewerTests.Field<Control>(creator, "pbxTarget1");
            var map = IndoorMapViewerTests.Field<Control>(creator, "panelMapImage");
            Assert.True(marker.Enabled);

            // Under Mono the release goes to the marker that got the press.
            Raise(marker, "OnMouseDown", 11, 11);
            Raise(map, "OnMouseMove", 100, 60);
            Raise(marker, "OnMouseUp", 11, 11);
            // A move after the release must not carry the marker on, so the position stays at the
            // last move made while the button was down.
            Raise(map, "OnMouseMove", 300, 200);

            Assert.Equal(new PointF(100, 60), IndoorMapViewerTests.Field<PointF>(creator, "_target1"));
        }
    }
}
