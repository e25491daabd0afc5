/*
 * Drives IndoorMapViewer as a user would, reaching its private fields and handlers through
 * reflection. The viewer sits in a shown form. Its handlers open modal dialogs, which are answered
 * by a WinForms Timer started beforehand; each Tick runs inside the dialog's own message loop
 * while the call that opened it still waits. The tests cover the legend and Color Settings dialog,
 * the GPX table with click selection on the map, and image export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
            // GetField on the owner's runtime type finds only fields declared on that type.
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
            // PerformClick below opens the dialog modally and returns only once it closes, so this
            // timer must be started first to act on the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<SettingsView>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                // Stopped first so the dialog is answered only once.
                timer.Stop();
                shown = Field<NumericUpDown>(dialog, "numGoodValue").Value;
                Field<ComboBox>(dialog, "cmbGoodColor").SelectedItem = color;
                Field<Button>(dialog, button).PerformClick();
            };
            timer.Start();
            Field<Button>(viewer, "btnSettings").PerformClick();
            return shown;
        }

        /// <summary>
        /// Runs the action while answering its dialogs as a user does: each file dialog gets the
        /// next of the file names and is confirmed, each message box is read and closed. Returns
        /// the messages read.
        /// </summary>
        private static List<string> Answering(Action action, params string[] fileNames)
        {
            var messages = new List<string>();
            var names = new Queue<string>(fileNames);
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // answered.Add lets each form through only once, and ToList copies the list
                // because the clicks close forms while it is walked.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && answered.Add(f)).ToList())
                {
                    // The file dialog with its box and button, and the message box form with its
                    // fields, are recognised by private member names of the WinForms
                    // implementation the tests run on.
                    if (form.GetType().GetField("owner", Private)?.GetValue(form) is FileDialog dialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = names.Dequeue();
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Field<string>(form, "msgbox_text"));
                        Field<Button[]>(form, "buttons")[0].PerformClick();
                    }
                }
            };
            timer.Start();
            action();
            // Disposing stops the timer once the action has returned.
            timer.Dispose();
            return messages;
        }

        [Fact]
        public void LegendShowsTheScaleAndColorSettingsOkRecoloursItWhereCancelDoesNot()
        {
            var viewer = ShownViewer();
            var legend = Field<Legend>(viewer, "legend1");
            // Color1, Color6 and Color11 are the bad, average and good ends in the default
            // Settings colors, and the levels are the default thresholds.
            Assert.Equal(new[] { Color.Red, Color.Yellow, Color.Green }.Select(c => c.ToArgb()), new[] { legend.Color1, legend.Color6, legend.Color11 }.Select(c => c.ToArgb()));
            Assert.Equal(new[] { "-90", "-75", "-60" }, new[] { legend.LevelBad, legend.LevelAverage, legend.LevelGood });

            // The dialog opens on the viewer's current good level, and OK recolors the good end.
            Assert.Equal(-60m, EditGoodColor(viewer, ColorType.Enum.Blue, "btnOK"));
            Assert.Equal(Color.Blue.ToArgb(), legend.Color11.ToArgb());

            // Export Image draws the legend into its designed 330 x 74, good end included.
            var picture = new Bitmap(330, 74);
            legend.DrawToBitmap(picture, new Rectangle(0, 0, 330, 74));
            // Some pixel on row 25 is blue, so the good end is drawn within the 330 pixels.
            Assert.Contains(Enumerable.Range(0, 330), x => picture.GetPixel(x, 25).ToArgb() == Color.Blue.ToArgb());

            // Cancel writes nothing, so the good end stays blue.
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
            // With no map loaded both points are listed; 0.0001 degrees are 0.0060 minutes and
            // 0.0002 are 0.0120.
            Call(viewer, "UpdateGPX");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new object[] { "1", "52° 00.0060' N", "004° 00.0120' E", "-71.5 dBm" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

            Assert.True(result.LoadMapFile(Path.Combine(map, "map.idm")));
            Call(viewer, "LoadMapFile");
            // With the indoor map loaded, only its virtual point is listed, by its pixel position.
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(new object[] { "2", "300", "320", "-80 dBm" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

            grid.Rows[0].Selected = false;
            float zoom = Field<float>(viewer, "_zoom");
            // The click lands 2 pixels right of and above the point as drawn at the current zoom,
            // and that is enough to select its row.
            Call(viewer, "panelMapImage_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, (int)(300 * zoom) + 2, (int)(320 * zoom) - 2, 0));
            Assert.True(grid.Rows[0].Selected);

            // A map whose image no longer loads is unloaded, and no disposed image is left to
            // paint while the warning is up.
            File.WriteAllText(Path.Combine(map, "office.png"), "not an image");
            // Loading again with an unreadable image shows one warning and unloads the map.
            var messages = Answering(() => Call(viewer, "LoadMapFile"));
            Assert.Equal(new[] { "Unable to load the image. Please make sure the map is complete." }, messages);
            Assert.False(result.MapIsLoaded);
        }

        [Fact]
        public void ExportImageSavesWhateverTheCaseOfTheExtensionAndSaysSoOnlyWhenItSaved()
        {
            string map = IndoorMapResultTests.CreatedMap(false, 1200, 800);
            var viewer = ShownViewer();
            var result = Field<IndoorMapResult>(viewer, "MapResult");
            Assert.True(result.LoadMapFile(Path.Combine(map, "map.idm")));
            Call(viewer, "LoadMapFile");
            result.ParseGPX(TestFiles.Write(map, "survey.gpx", TestFiles.GPX));

            string upper = Path.Combine(map, "EXPORT.PNG"), unknown = Path.Combine(map, "export.tif");
            Action export = () => Call(viewer, "btnExportImage_Click", null, EventArgs.Empty);
            // The two exports take the two names in order, and each ends in a message box.
            var messages = Answering(() => { export(); export(); }, upper, unknown);
            Assert.Equal(new[] { "Image succesfully exported.", "Unable to export Image." }, messages);
            // The upper-case .PNG still gives a PNG file, while the .tif export fails and writes
            // nothing.
            using (var image = Image.FromFile(upper)) Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
            Assert.False(File.Exists(unknown));
        }
    }
}
