using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MapConvert;
using Xunit;

namespace IndoorMapping.Tests
{
    public class IndoorMapViewerTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static void Call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethod(name, Private).Invoke(owner, arguments);
        }

        private static IndoorMapViewer ShownViewer()
        {
            var viewer = new IndoorMapViewer();
            var window = new Form { ClientSize = new Size(800, 590) };
            window.Controls.Add(viewer);
            window.Show();
            return viewer;
        }

        /// <summary>
        /// Presses Color Settings, and in the dialog it opens picks a color for Good and presses
        /// OK or Cancel; returns the Good level that the dialog showed.
        /// </summary>
        private static decimal EditGoodColor(IndoorMapViewer viewer, ColorType.Enum color, string button)
        {
            decimal shown = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<SettingsView>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                timer.Stop();
                shown = Field<NumericUpDown>(dialog, "numGoodValue").Value;
                Field<ComboBox>(dialog, "cmbGoodColor").SelectedItem = color;
                Field<Button>(dialog, button).PerformClick();
            };
            timer.Start();
            Field<Button>(viewer, "btnSettings").PerformClick();
            return shown;
        }

        [Fact]
        public void LegendShowsTheScaleAndColorSettingsOkRecoloursItWhereCancelDoesNot()
        {
            var viewer = ShownViewer();
            var legend = Field<Legend>(viewer, "legend1");
            Assert.Equal(new[] { Color.Red, Color.Yellow, Color.Green }.Select(c => c.ToArgb()), new[] { legend.Color1, legend.Color6, legend.Color11 }.Select(c => c.ToArgb()));
            Assert.Equal(new[] { "-90", "-75", "-60" }, new[] { legend.LevelBad, legend.LevelAverage, legend.LevelGood });

            Assert.Equal(-60m, EditGoodColor(viewer, ColorType.Enum.Blue, "btnOK"));
            Assert.Equal(Color.Blue.ToArgb(), legend.Color11.ToArgb());

            // Export Image draws the legend into its designed 330 x 74, good end included.
            var picture = new Bitmap(330, 74);
            legend.DrawToBitmap(picture, new Rectangle(0, 0, 330, 74));
            Assert.Contains(Enumerable.Range(0, 330), x => picture.GetPixel(x, 25).ToArgb() == Color.Blue.ToArgb());

            EditGoodColor(viewer, ColorType.Enum.Magenta, "btnCancel");
            Assert.Equal(Color.Blue.ToArgb(), legend.Color11.ToArgb());
        }

        [Fact]
        public void GpxTableListsThePointsOfTheMapAndAClickSelectsTheirRow()
        {
            string map = IndoorMapResultTests.CreatedMap(false, 1200, 800);
            var viewer = ShownViewer();
            var result = Field<IndoorMapResult>(viewer, "MapResult");
            var grid = Field<DataGridView>(viewer, "dataGridGPXInfo");

            result.ParseGPX(TestFiles.Write(map, "survey.gpx", TestFiles.GPX));
            Call(viewer, "UpdateGPX");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new object[] { "1", "52° 00.0060' N", "004° 00.0120' E", "-71.5 dBm" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

            Assert.True(result.LoadMapFile(Path.Combine(map, "map.idm")));
            Call(viewer, "LoadMapFile");
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(new object[] { "2", "300", "320", "-80 dBm" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

            grid.Rows[0].Selected = false;
            float zoom = Field<float>(viewer, "_zoom");
            Call(viewer, "panelMapImage_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, (int)(300 * zoom) + 2, (int)(320 * zoom) - 2, 0));
            Assert.True(grid.Rows[0].Selected);
        }
    }
}
