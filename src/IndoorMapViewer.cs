/*
 * Shows a map image inside a scrollable border panel and draws the GPX waypoints on top of it as
 * colored dots, with a grid listing the same waypoints beside it. Loading, clearing and checking
 * of map and GPX data go through the shared MapResult object, and SetUIState turns controls on or
 * off from its flags after each change. All zooming, resizing and scrolling ends in RedrawImage,
 * which sizes and places the image panel, and the panel's Paint handler then draws the dots at the
 * current _zoom. Colors come from MeasurementToColor using the thresholds in _settings, and
 * UpdateScale copies that same color scale into the on-screen legend. Grid rows and drawn dots are
 * matched by position, so UpdateGPX and the paint, click and export loops must all pick waypoints
 * with the same IsVirtual test.
 */
using MapConvert;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IndoorMapping
{
    /// <summary>
    /// Control that displays a map with the measurement points of a GPX file.
    /// </summary>
    public partial class IndoorMapViewer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Color thresholds and colors used by MeasurementToColor and the legend; the settings
        /// dialog receives this same instance.
        /// </summary>
        private Settings _settings = new Settings();
        /// <summary>
        /// Holds the loaded map, the parsed GPX and the flags that most methods here check before
        /// doing anything.
        /// </summary>
        private MapConvert.IndoorMapResult MapResult = new IndoorMapResult();
        /// <summary>
        /// Screen pixels per image pixel; waypoint X/Y are in image pixels and are multiplied by
        /// this when drawn or hit-tested on screen.
        /// </summary>
        private float _zoom = 1.0f;
        /// <summary>
        /// Tile detail level passed to GetImageLayer for maps that are not indoor maps; the track
        /// bar sets it and LoadMapFile reads it.
        /// </summary>
        private int _tileZoomLevel = -1; //-1 = maximum zoom-level

        /// <summary>
        /// Backing list for the grid; its row order must match the order in which the paint and
        /// click loops count waypoints.
        /// </summary>
        private BindingList<GPXInfoType> _GPXInfo = new BindingList<GPXInfoType>();

        /// <summary>
        /// Upper limit for either side of the zoomed image panel; RedrawImage lowers _zoom so that
        /// neither side goes past it.
        /// </summary>
        private static float MAXIMAGEPIXEL = 14000.0f;

        public IndoorMapViewer()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // These handlers are wired here instead of in InitializeComponent; the MouseEnter
            // handlers move focus to the border panel so that it gets the MouseWheel events used
            // for zooming.
            this.panelMapBorder.MouseEnter += new System.EventHandler(panelMapBorder_MouseEnter);
            this.panelMapBorder.MouseWheel += new MouseEventHandler(panelMapBorder_MouseWheel);
            this.panelMapImage.MouseEnter += new System.EventHandler(panelMapImage_MouseEnter);
            this.panelMapImage.Paint += new PaintEventHandler(panelMapImage_Paint);

            // Only the columns that UpdateGPX builds are shown, each bound by DataPropertyName to
            // a GPXInfoType property.
            this.dataGridGPXInfo.AutoGenerateColumns = false;
            this.dataGridGPXInfo.DataSource = _GPXInfo;
            this.dataGridGPXInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridGPXInfo.RowHeadersWidth = 30;

            // Index 0 is "No Legend", so image export adds no legend until the user picks a
            // corner.
            this.comboBoxLegendPosition.SelectedIndex = 0; //No legend

            // Fills the legend from the default settings, then disables the controls that need a
            // loaded map or GPX file.
            UpdateScale();
            SetUIState();
        }

        /// <summary>
        /// Recomputes which controls are enabled or visible from MapResult's flags; call it after
        /// any load or clear so the buttons match the data.
        /// </summary>
        public void SetUIState()
        {
            btnExportImage.Enabled = MapResult.MapIsLoaded;

            // Index and level labels and the legend choice only apply when a map and a GPX file
            // are both loaded and both are GPS-based or both non-GPS.
            bool _showchecks = MapResult.MapIsLoaded && MapResult.GPXIsLoaded && !MapResult.CoordinateSystemMix();
            cbxShowIndices.Enabled = _showchecks;
            cbxShowLevels.Enabled = _showchecks;
            lblLegend.Enabled = _showchecks;
            comboBoxLegendPosition.Enabled = _showchecks;

            //zoom level (tiles)
            bool _showtilezoom = MapResult.MapIsLoaded && !MapResult.IsIndoorMap && MapResult.MinZoomLevel != MapResult.MaxZoomLevel;
            // The detail slider is only shown for tile maps that offer more than one zoom level;
            // indoor maps are a single image.
            trackBar1.Visible = _showtilezoom;
            labelMapDetailLevel.Visible = _showtilezoom;

            //export csv
            btnExportCSV.Enabled = MapResult.GPXIsLoaded && !MapResult.CoordinateSystemMix();
        }

        /// <summary>
        /// Draws each matching waypoint as a 16-pixel dot on top of the stretched background image;
        /// it exits early unless both map and GPX are loaded.
        /// </summary>
        private void panelMapImage_Paint(object sender, PaintEventArgs e)
        {
            if (MapResult == null) return;
            if (MapResult.Gpx == null) return;
            if (panelMapImage.BackgroundImage == null) return;
            if (!MapResult.MapIsLoaded) return;
            if (!MapResult.GPXIsLoaded) return;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Counts only the waypoints that are drawn, so that i equals the grid row index for
            // the same waypoint.
            int i = 0;
            foreach (var wp in MapResult.Gpx.Waypoints)
            {
                // GPS maps show real waypoints and indoor maps show virtual ones; the other kind
                // is skipped both here and in UpdateGPX.
                if (wp.IsVirtual != MapResult.HasRealGPS)
                {
                    var color = MeasurementToColor(wp.SignalLevel);

                    // Image-pixel position scaled to the panel's current size, which RedrawImage
                    // set to the image size times _zoom.
                    int x = (int)Math.Round(wp.X * _zoom);
                    int y = (int)Math.Round(wp.Y * _zoom);

                    using (var _brush = new SolidBrush(color)) e.Graphics.FillEllipse(_brush, x - 8, y - 8, 16, 16);

                    bool selected = false;
                    // A selected row gets a thicker 4-pixel outline on an 18-pixel circle, so it
                    // stands out from the 2-pixel outline on the other dots.
                    foreach (DataGridViewRow row in dataGridGPXInfo.SelectedRows)
                    {
                        if (i == row.Index)
                        {
                            using (var _pen = new System.Drawing.Pen(Color.Black, 4.0f)) e.Graphics.DrawEllipse(_pen, x - 9, y - 9, 18, 18);
                            selected = true;
                            break;
                        }
                    }
                    if (!selected)
                        using (var _pen = new System.Drawing.Pen(Color.Black, 2.0f)) e.Graphics.DrawEllipse(_pen, x - 8, y - 8, 16, 16);

                    // Builds the label text, for example "12", "-65 dBm" or "12: -65 dBm",
                    // depending on which check boxes are ticked.
                    StringBuilder _result = new StringBuilder();
                    if (cbxShowIndices.Checked) _result.AppendFormat("{0}", wp.Index.ToString());
                    if (cbxShowIndices.Checked && cbxShowLevels.Checked) _result.Append(": ");
                    if (cbxShowLevels.Checked) _result.AppendFormat("{0} {1}", wp.SignalLevel.ToString(), wp.SignalLevelUnit);

                    if (cbxShowIndices.Checked || cbxShowLevels.Checked)
                    {
                        var _drawBrush = new System.Drawing.SolidBrush(Color.Black);
                        var _drawFont = new System.Drawing.Font(new System.Drawing.FontFamily("Arial"), 10, FontStyle.Bold);

                        SizeF _stringSize = e.Graphics.MeasureString(_result.ToString(), _drawFont);

                        // Centers the label under the dot, then clamps it inside the panel; for x
                        // = 5 and a 40-pixel-wide label, 5 - 20 = -15 becomes 0.
                        int _adjX = (int)(x - _stringSize.Width / 2);
                        _adjX = Math.Max(0, _adjX);
                        _adjX = Math.Min(panelMapImage.Width - (int)_stringSize.Width, _adjX);

                        // Starts the label 2 pixels below the dot's bottom edge (radius 8), moves
                        // it up when it would run off the bottom, and keeps at least 2 pixels from
                        // the top.
                        int _adjY = y + 8 + 2;
                        _adjY = Math.Min(_adjY, panelMapImage.Height - (int)_stringSize.Height);
                        _adjY = Math.Max(_adjY, 2);

                        e.Graphics.DrawString(_result.ToString(), _drawFont, _drawBrush, new PointF(_adjX, _adjY));
                        _drawBrush.Dispose();
                        _drawFont.Dispose();
                    }

                    i++;
                }
            }
            e.Graphics.Flush();
        }

        /// <summary>
        /// Opens the settings dialog on the shared _settings object; after it closes the legend and
        /// map are redrawn with whatever values it now holds.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            SettingsView settings = new SettingsView();
            settings.UpdateData(_settings);
            settings.ShowDialog();
            settings.Dispose();

            UpdateScale();

            panelMapImage.Refresh();
        }

        /// <summary>
        /// Linear blend per ARGB channel: MixC2 = 0 gives C1 and 1 gives C2. For example, red 255
        /// and 0 with MixC2 = 0.25 gives round(0 * 0.25 + 255 * 0.75) = 191.
        /// </summary>
        private Color MixColors(ColorType.Enum C1, ColorType.Enum C2, double MixC2)
        {
            Color col1 = ColorType.Colors[(int)C1];
            Color col2 = ColorType.Colors[(int)C2];

            byte _A = (byte)Math.Round(col2.A * MixC2 + col1.A * (1 - MixC2));
            byte _R = (byte)Math.Round(col2.R * MixC2 + col1.R * (1 - MixC2));
            byte _G = (byte)Math.Round(col2.G * MixC2 + col1.G * (1 - MixC2));
            byte _B = (byte)Math.Round(col2.B * MixC2 + col1.B * (1 - MixC2));

            return Color.FromArgb(_A, _R, _G, _B);
        }

        /// <summary>
        /// Maps a measurement to a color on a three-point scale, blending between the bad, average
        /// and good colors. Values past either end get that end's plain color.
        /// </summary>
        private Color MeasurementToColor(double Measurement)
        {
            // This branch handles a scale where higher is better. With good -50, average -70, bad
            // -90, a value of -60 is above average, giving (-60 + 70) / (-50 + 70) = 0.5, so the
            // result is halfway between the average and good colors.
            if (_settings.GoodValue > _settings.BadValue)
            {
                if (Measurement >= _settings.GoodValue)
                    return ColorType.Colors[(int)_settings.GoodColor];
                else if (Measurement > _settings.AverageValue)
                    return MixColors(_settings.AverageColor, _settings.GoodColor, (Measurement - _settings.AverageValue) / (_settings.GoodValue - _settings.AverageValue));
                else if (Measurement > _settings.BadValue)
                    return MixColors(_settings.BadColor, _settings.AverageColor, (Measurement - _settings.BadValue) / (_settings.AverageValue - _settings.BadValue));
                else
                    return ColorType.Colors[(int)_settings.BadColor];
            }
            else
            {
                // Here a lower value is better, so the checks run from the bad end down and the
                // blend fractions are taken the other way.
                if (Measurement >= _settings.BadValue)
                    return ColorType.Colors[(int)_settings.BadColor];
                else if (Measurement > _settings.AverageValue)
                    return MixColors(_settings.AverageColor, _settings.BadColor, (Measurement - _settings.AverageValue) / (_settings.BadValue - _settings.AverageValue));
                else if (Measurement > _settings.GoodValue)
                    return MixColors(_settings.GoodColor, _settings.AverageColor, (Measurement - _settings.GoodValue) / (_settings.AverageValue - _settings.GoodValue));
                else
                    return ColorType.Colors[(int)_settings.GoodColor];
            }
        }

        /// <summary>
        /// If no map is chosen or the map fails to load, only the UI state is refreshed and the
        /// current image is left alone.
        /// </summary>
        private void btnLoadMapFile_Click(object sender, EventArgs e)
        {
            if (!SelectImage())
            {
                SetUIState();
                return;
            }

            LoadMapFile();
            SetUIState();
        }

        /// <summary>
        /// Clears the map data and puts a 1x1 bitmap in place of the old image, so the panel still
        /// has a background and RedrawImage can fit it; the grid is then rebuilt without map-based
        /// filtering.
        /// </summary>
        private void NoMapLoaded()
        {
            MapResult.ClearMap();
            if (panelMapImage.BackgroundImage != null)
            {
                panelMapImage.BackgroundImage.Dispose();
                panelMapImage.BackgroundImage = new Bitmap(1, 1);
                RedrawImage(0);
            }
            UpdateGPX();
        }

        /// <summary>
        /// Loads the image for the map already in MapResult: an indoor map comes from its image
        /// file, while a tile map is built at _tileZoomLevel. It then fits the image to the border
        /// and checks that map and GPX use the same coordinate kind.
        /// </summary>
        private void LoadMapFile()
        {
            Image _img = null;

            try
            {
                // The old background is disposed before the new one is loaded; if loading fails,
                // NoMapLoaded replaces it with a 1x1 bitmap.
                if (panelMapImage.BackgroundImage != null) panelMapImage.BackgroundImage.Dispose();
                if (MapResult.IsIndoorMap)
                    _img = Image.FromFile(MapResult.ImageLocation);
                else
                {
                    // Building a layer from tiles can take a while, so the wait cursor is shown
                    // during the call.
                    Cursor.Current = Cursors.WaitCursor;
                    _img = MapResult.GetImageLayer(_tileZoomLevel);
                    Cursor.Current = null;
                }
            }
            catch
            {
                NoMapLoaded();
                MessageBox.Show("Unable to load the image. Please make sure the map is complete.", "File loading", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            panelMapImage.BackgroundImage = _img;
            panelMapImage.BackgroundImageLayout = ImageLayout.Stretch;
            panelMapImage.Left = 0;
            panelMapImage.Top = 0;
            panelMapImage.Width = panelMapBorder.Width;
            panelMapImage.Height = panelMapBorder.Height - 100;

            // InitMapImage sets _zoom so the whole image fits, and RedrawImage(0) then centers it
            // and sets up the scroll bars.
            InitMapImage();

            RedrawImage(0);

            // A GPS map with a non-GPS track, or the other way round, cannot share coordinates, so
            // the GPX is dropped and the map is kept.
            if (MapResult.CoordinateSystemMix())
            {
                MessageBox.Show("This map is not compatible with the loaded GPX file (GPS vs non-GPS). The GPX file will be unloaded.");
                MapResult.ClearGPX();
                RedrawImage(0);
            }
            UpdateGPX();
        }

        /// <summary>
        /// Loading a GPX that does not match the map's coordinate kind unloads the map instead, so
        /// the newest file wins in both load paths.
        /// </summary>
        private void btnLoadGPXFile_Click(object sender, EventArgs e)
        {
            if (!SelectGPX()) return;

            if (MapResult.CoordinateSystemMix())
            {
                MessageBox.Show("This GPX file is not compatible with the loaded map (GPS vs non-GPS). The map will be unloaded.");
                MapResult.ClearMap();
                NoMapLoaded();
            }
            // The grid is rebuilt before the redraw, so that row indices match the waypoints that
            // the paint loop counts.
            UpdateGPX();
            RedrawImage(0);
            SetUIState();
        }

        /// <summary>
        /// Fills the legend's 11 swatches by sampling MeasurementToColor in 20% steps from bad to
        /// average and from average to good. With bad -90 and average -70, Color2 samples -90 * 0.8
        /// + -70 * 0.2 = -86.
        /// </summary>
        private void UpdateScale()
        {
            legend1.Color1 = MeasurementToColor(_settings.BadValue);
            legend1.Color2 = MeasurementToColor(_settings.BadValue * 0.8 + _settings.AverageValue * 0.2);
            legend1.Color3 = MeasurementToColor(_settings.BadValue * 0.6 + _settings.AverageValue * 0.4);
            legend1.Color4 = MeasurementToColor(_settings.BadValue * 0.4 + _settings.AverageValue * 0.6);
            legend1.Color5 = MeasurementToColor(_settings.BadValue * 0.2 + _settings.AverageValue * 0.8);
            legend1.Color6 = MeasurementToColor(_settings.AverageValue);
            legend1.Color7 = MeasurementToColor(_settings.AverageValue * 0.8 + _settings.GoodValue * 0.2);
            legend1.Color8 = MeasurementToColor(_settings.AverageValue * 0.6 + _settings.GoodValue * 0.4);
            legend1.Color9 = MeasurementToColor(_settings.AverageValue * 0.4 + _settings.GoodValue * 0.6);
            legend1.Color10 = MeasurementToColor(_settings.AverageValue * 0.2 + _settings.GoodValue * 0.8);
            legend1.Color11 = MeasurementToColor(_settings.GoodValue);

            legend1.LevelBad = _settings.BadValue.ToString();
            legend1.LevelAverage = _settings.AverageValue.ToString();
            legend1.LevelGood = _settings.GoodValue.ToString();

            legend1.UpdateLegend();
        }

        /// <summary>
        /// Applies a wheel delta to _zoom, resizes the image panel and sets up the scroll bars;
        /// delta 0 only refits and redraws at the current zoom, which is how resize, selection and
        /// check box changes use it.
        /// </summary>
        private void RedrawImage(int delta)
        {
            if (panelMapImage.BackgroundImage == null) return;

            this.SuspendLayout();

            // The view's center in image pixels, taken before the zoom changes, so a wheel zoom
            // can keep the same point in the middle.
            var _centroffset = new PointF((hScrollbar.Value + hScrollbar.LargeChange / 2.0f) / _zoom,
            (vScrollbar.Value + vScrollbar.LargeChange / 2.0f) / _zoom);

            //zoom update
            _zoom = _zoom * (1 + delta / 2000.0f);

            // Zoom is capped at 10x. On the other side, an image smaller than the border in both
            // directions is refit, so it can never be zoomed out below the fit-to-border size.
            if (_zoom > 10.0f) _zoom = 10.0f;
            else if (panelMapImage.BackgroundImage.Width * _zoom < panelMapBorder.Width && panelMapImage.BackgroundImage.Height * _zoom < panelMapBorder.Height)
            {
                _zoom = (float)panelMapBorder.Width / panelMapImage.BackgroundImage.Width;
                _zoom = Math.Min(_zoom, (float)panelMapBorder.Height / panelMapImage.BackgroundImage.Height);
            }

            panelMapImage.Width = Convert.ToInt32(panelMapImage.BackgroundImage.Width * _zoom);
            panelMapImage.Height = Convert.ToInt32(panelMapImage.BackgroundImage.Height * _zoom);

            // Keeps both panel sides at or under MAXIMAGEPIXEL; a 2000x1000 image at 10x would be
            // 20000 wide, so _zoom becomes min(7, 14) = 7 and the panel becomes 14000x7000.
            if (panelMapImage.Width > MAXIMAGEPIXEL || panelMapImage.Height > MAXIMAGEPIXEL)
            {
                _zoom = Math.Min(MAXIMAGEPIXEL / panelMapImage.BackgroundImage.Width, MAXIMAGEPIXEL / panelMapImage.BackgroundImage.Height);
                panelMapImage.Width = Convert.ToInt32(panelMapImage.BackgroundImage.Width * _zoom);
                panelMapImage.Height = Convert.ToInt32(panelMapImage.BackgroundImage.Height * _zoom);

            }

            // With Maximum at the image size and LargeChange at the visible size, the scroll thumb
            // shows the visible part of the image.
            hScrollbar.Maximum = panelMapImage.Width;
            hScrollbar.LargeChange = panelMapBorder.Width;
            vScrollbar.Maximum = panelMapImage.Height;
            vScrollbar.LargeChange = panelMapBorder.Height;

            // Maximum + 1 - LargeChange is the highest value a WinForms scroll bar reaches through
            // user scrolling, so both branches clamp to that and to 0.
            if (delta != 0)
            {
                // Puts the saved center point back in the middle of the border at the new zoom.
                hScrollbar.Value = Math.Max(0, Math.Min((int)(_centroffset.X * _zoom - panelMapBorder.Width / 2), hScrollbar.Maximum + 1 - hScrollbar.LargeChange));
                vScrollbar.Value = Math.Max(0, Math.Min((int)(_centroffset.Y * _zoom - panelMapBorder.Height / 2), vScrollbar.Maximum + 1 - vScrollbar.LargeChange));
            }
            else
            {
                hScrollbar.Value = Math.Max(0, Math.Min(hScrollbar.Value, hScrollbar.Maximum + 1 - hScrollbar.LargeChange));
                vScrollbar.Value = Math.Max(0, Math.Min(vScrollbar.Value, vScrollbar.Maximum + 1 - vScrollbar.LargeChange));
            }
            // A side that fits in the border gets no scroll bar and is centered instead; a side
            // that does not fit is offset by the scroll value.
            hScrollbar.Enabled = panelMapImage.Width > panelMapBorder.Width;
            vScrollbar.Enabled = panelMapImage.Height > panelMapBorder.Height;

            if (hScrollbar.Enabled)
                panelMapImage.Left = -hScrollbar.Value;
            else
                panelMapImage.Left = (panelMapBorder.Width - panelMapImage.Width) / 2;
            if (vScrollbar.Enabled)
                panelMapImage.Top = -vScrollbar.Value;
            else
                panelMapImage.Top = (panelMapBorder.Height - panelMapImage.Height) / 2;

            panelMapImage.Refresh();

            this.ResumeLayout();
        }

        /// <summary>
        /// Lets the user choose a .idm or .prj map file and loads it into MapResult; it returns
        /// true only when loading worked, and on failure the map is cleared.
        /// </summary>
        private bool SelectImage()
        {
            DialogResult result;
            var fd = new OpenFileDialog();
            fd.Title = "Select the map.prj or map.idm to view";
            fd.Filter = "Map files|*.idm;*.prj";
            fd.Multiselect = false;
            result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (!MapResult.LoadMapFile(fd.FileName))
                {
                    MessageBox.Show("The map could not be loaded. The map format might be invalid.", "Error");
                    NoMapLoaded();
                    return false;
                }
                else
                {
                    // The slider range is set from the tile levels before LoadMapFile reads
                    // _tileZoomLevel.
                    if (!MapResult.IsIndoorMap)
                    {
                        trackBar1.Maximum = MapResult.MaxZoomLevel;
                        trackBar1.Minimum = MapResult.MinZoomLevel;
                    }

                    CheckGPXPoints();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the chosen GPX into MapResult; if parsing throws, the grid list is emptied and
        /// false is returned.
        /// </summary>
        private bool SelectGPX()
        {
            DialogResult result;
            var fd = new OpenFileDialog();
            fd.Filter = "GPX files|*.gpx";
            fd.Multiselect = false;
            result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    MapResult.ParseGPX(fd.FileName);
                }
                catch
                {
                    MessageBox.Show("The GPX file could not be loaded. The file format might be invalid.", "Error");
                    _GPXInfo.Clear();
                    SetUIState();
                    return false;
                }
                SetUIState();
                CheckGPXPoints();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Warns only for GPS data when both files are loaded and at least one waypoint lies
        /// outside the map.
        /// </summary>
        private void CheckGPXPoints()
        {
            if (MapResult.HasRealGPS && MapResult.MapIsLoaded && MapResult.GPXIsLoaded && MapResult.NrPointsOutsideMap > 0 && MapResult.Gpx.Waypoints.Count > 0 && !MapResult.CoordinateSystemMix())
            {
                MessageBox.Show(
                    string.Format("Warning: {0} of the {1} points are oustide of the loaded map.", MapResult.NrPointsOutsideMap, MapResult.Gpx.Waypoints.Count)
                    , "warning");
            }
        }

        /// <summary>
        /// Rebuilds the grid columns and rows from the current GPX. The position columns show
        /// latitude and longitude for real waypoints, pixel X/Y when a map is loaded, and are left
        /// out otherwise.
        /// </summary>
        private void UpdateGPX()
        {
            _GPXInfo.Clear();

            if (MapResult == null) return;
            if (MapResult.Gpx == null) return;

            dataGridGPXInfo.Columns.Clear();
            var col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Index";
            col.HeaderText = "Index";
            col.Width = 40;
            dataGridGPXInfo.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            // Pos1 and Pos2 hold either latitude/longitude or X/Y, depending on the kind of
            // waypoint that was loaded.
            if (MapResult.GPXHasRealWaypoints)
            {
                col.DataPropertyName = "Pos1";
                col.HeaderText = "Latitude";
                col.Width = 70;
                dataGridGPXInfo.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "Pos2";
                col.HeaderText = "Longitude";
                col.Width = 70;
                dataGridGPXInfo.Columns.Add(col);
            }
            else if (MapResult.MapIsLoaded)
            {
                col.DataPropertyName = "Pos1";
                col.HeaderText = "X (pixels)";
                col.Width = 55;
                dataGridGPXInfo.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "Pos2";
                col.HeaderText = "Y (pixels)";
                col.Width = 55;
                dataGridGPXInfo.Columns.Add(col);
            }

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Level";
            col.HeaderText = "Level";
            col.Width = 60;
            dataGridGPXInfo.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = "Time";
            col.HeaderText = "Time";
            col.Width = 117;
            dataGridGPXInfo.Columns.Add(col);


            bool _unmatchingGPX = false;
            // When a map is loaded the same IsVirtual filter as in the paint loop is used, so row
            // n is the nth drawn dot; without a map every waypoint is listed.
            foreach (var wp in MapResult.Gpx.Waypoints)
            {
                if (MapResult.MapIsLoaded)
                {
                    // A virtual waypoint whose MapName differs from the loaded map's name marks
                    // the GPX as unrelated; the row is still added, and one warning is shown after
                    // the loop.
                    if (wp.IsVirtual == MapResult.HasRealGPS) continue;
                    else if (wp.IsVirtual && MapResult.GetMapName() != wp.MapName) _unmatchingGPX = true;
                }
                var _level = wp.SignalLevel.ToString();
                var _levelunit = wp.SignalLevelUnit;
                var _timestamp = wp.Time.ToShortTimeString();

                // Real waypoints show formatted latitude and longitude, and virtual ones show
                // their pixel X and Y.
                if (!wp.IsVirtual)
                {
                    var _lat = Formatting.FormatDegMinCoordinates(wp.Lat, true, true);
                    var _lon = Formatting.FormatDegMinCoordinates(wp.Lon, false, true);
                    _GPXInfo.Add(new GPXInfoType(wp.Index.ToString(), _lat, _lon, _level, _levelunit, _timestamp));
                }
                else _GPXInfo.Add(new GPXInfoType(wp.Index.ToString(), wp.X.ToString(), wp.Y.ToString(), _level, _levelunit, _timestamp));
            }

            if (MapResult.MapIsLoaded)
            {
                if (_unmatchingGPX)
                {
                    MessageBox.Show("The loaded GPX file is unrelated to the current map!", "Warning");
                }
            }
        }

        /// <summary>
        /// Sets _zoom so the whole image fits in the border: a 834x521 image in a 417x521 border
        /// gives min(0.5, 1.0) = 0.5, a 417x261 panel.
        /// </summary>
        private void InitMapImage()
        {
            _zoom = (float)panelMapBorder.Width / panelMapImage.BackgroundImage.Width;
            _zoom = Math.Min(_zoom, (float)panelMapBorder.Height / panelMapImage.BackgroundImage.Height);

            panelMapImage.Width = Convert.ToInt32(panelMapImage.BackgroundImage.Width * _zoom);
            panelMapImage.Height = Convert.ToInt32(panelMapImage.BackgroundImage.Height * _zoom);
            panelMapImage.Left = 0;
            panelMapImage.Top = 0;
            // Focus goes to the border so that the next wheel event reaches
            // panelMapBorder_MouseWheel.
            panelMapBorder.Focus();
            hScrollbar.Enabled = false;
            vScrollbar.Enabled = false;
        }

        private void panelMapImage_MouseEnter(object sender, EventArgs e)
        {
            panelMapBorder.Focus();
        }

        private void panelMapBorder_MouseEnter(object sender, EventArgs e)
        {
            panelMapBorder.Focus();
        }

        /// <summary>
        /// Each wheel step changes the zoom by delta/2000; one standard 120-step notch scales it by
        /// 1.06.
        /// </summary>
        private void panelMapBorder_MouseWheel(object sender, MouseEventArgs e)
        {
            RedrawImage(e.Delta);
        }

        private void IndoorMapViewer_SizeChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        /// <summary>
        /// Scrolling only moves the image panel and does not redraw, since the image size is
        /// unchanged.
        /// </summary>
        private void hScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            panelMapImage.Left = -e.NewValue;
        }

        private void vScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            panelMapImage.Top = -e.NewValue;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Panel p = sender as Panel;
            Graphics g = e.Graphics;
            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), p.DisplayRectangle);
            Point[] points = { new Point(0, 0), new Point(0, p.Height), new Point(p.Width, p.Height), new Point(p.Width, 0) };
            var b = new SolidBrush(Color.DarkGreen);
            g.FillPolygon(b, points);
        }

        /// <summary>
        /// Hit-tests the click against a 16x16 square around each drawn dot and selects the
        /// matching grid row; the first hit wins. The selection change then calls RedrawImage,
        /// which draws that dot's thicker outline.
        /// </summary>
        private void panelMapImage_MouseClick(object sender, MouseEventArgs e)
        {

            if (MapResult == null) return;
            if (MapResult.Gpx == null) return;
            if (panelMapImage.BackgroundImage == null) return;

            // Counts only the waypoints that pass the paint filter, so i is also the row index in
            // the grid.
            int i = 0;
            foreach (var wp in MapResult.Gpx.Waypoints)
            {
                if (wp.IsVirtual != MapResult.HasRealGPS)
                {
                    int x = (int)Math.Round(wp.X * _zoom);
                    int y = (int)Math.Round(wp.Y * _zoom);
                    if (e.X > x - 8 && e.X < x + 8 && e.Y > y - 8 && e.Y < y + 8) //1 of the points is selected
                    {
                        foreach (DataGridViewRow row in dataGridGPXInfo.Rows)
                        {
                            row.Selected = false;
                        }
                        dataGridGPXInfo.Rows[i].Selected = true;
                        this.dataGridGPXInfo.CurrentCell = dataGridGPXInfo.Rows[i].Cells[0];
                        return;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Writes the GPX data to a CSV file through MapResult.ExportToCSV, and shows a message
        /// when the export fails.
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            if (MapResult == null)
            {
                return;
            }
            if (MapResult.Gpx == null)
            {
                return;
            }
            if (!MapResult.GPXIsLoaded)
            {
                return;
            }
            // Non-GPS waypoints only get coordinates from a loaded map, so the user may cancel
            // before exporting them without coordinates.
            if (!MapResult.MapIsLoaded && MapResult.GPXHasVirtualWaypoints)
            {
                if (System.Windows.Forms.MessageBox.Show("The export will not contain coordinates. Coordinates for non-GPS points will only be available after the related map has been loaded.", "Warning", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    return;
            }

            DialogResult result;
            var fd = new SaveFileDialog();
            fd.Filter = "CSV files|*.csv";
            result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    MapResult.ExportToCSV(fd.FileName);
                    MessageBox.Show("CSV succesfully exported.", "Saving file", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show("Unable to export CSV.", "Saving file", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Draws the waypoints onto a full-resolution copy of the background image, optionally adds
        /// the legend in a chosen corner, and saves it in the format given by the file extension.
        /// </summary>
        private void btnExportImage_Click(object sender, EventArgs e)
        {
            if (MapResult == null)
            {
                return;
            }
            if (MapResult.Gpx == null)
            {
                return;
            }
            if (panelMapImage.BackgroundImage == null)
            {
                return;
            }

            DialogResult result;
            var fd = new SaveFileDialog();
            fd.Filter = "PNG|*.png|JPG|*.jpg|BMP|*.bmp";
            result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The copy has the image's own size, so the dots below use wp.X and wp.Y without
                // _zoom, unlike the on-screen paint.
                Bitmap _bmp = new Bitmap(panelMapImage.BackgroundImage);
                Graphics drawer = Graphics.FromImage(_bmp);
                drawer.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                if (MapResult == null) return;
                if (MapResult.Gpx == null) return;
                if (panelMapImage.BackgroundImage == null) return;

                int i = 0;
                foreach (var wp in MapResult.Gpx.Waypoints)
                {
                    if (wp.IsVirtual != MapResult.HasRealGPS)
                    {
                        var color = MeasurementToColor(wp.SignalLevel);

                        using (var _brush = new SolidBrush(color)) drawer.FillEllipse(_brush, wp.X - 8, wp.Y - 8, 16, 16);
                        // Export uses a 3-pixel outline for every dot and does not mark the grid
                        // selection.
                        using (var _pen = new System.Drawing.Pen(Color.Black, 3.0f)) drawer.DrawEllipse(_pen, wp.X - 8, wp.Y - 8, 16, 16);

                        StringBuilder _result = new StringBuilder();
                        if (cbxShowIndices.Checked) _result.AppendFormat("{0}", wp.Index.ToString());
                        if (cbxShowIndices.Checked && cbxShowLevels.Checked) _result.Append(": ");
                        if (cbxShowLevels.Checked) _result.AppendFormat("{0} {1}", wp.SignalLevel.ToString(), wp.SignalLevelUnit);

                        if (cbxShowIndices.Checked || cbxShowLevels.Checked)
                        {
                            var _drawBrush = new System.Drawing.SolidBrush(Color.Black);
                            var _drawFont = new System.Drawing.Font(new System.Drawing.FontFamily("Arial"), 10, FontStyle.Bold);

                            SizeF _stringSize = drawer.MeasureString(_result.ToString(), _drawFont);

                            int _adjX = (int)(wp.X - _stringSize.Width / 2);
                            _adjX = Math.Max(0, _adjX);
                            _adjX = Math.Min(_bmp.Width - (int)_stringSize.Width, _adjX);

                            int _adjY = wp.Y + 8 + 2;
                            _adjY = Math.Min(_adjY, _bmp.Height - (int)_stringSize.Height);
                            _adjY = Math.Max(_adjY, 2);

                            drawer.DrawString(_result.ToString(), _drawFont, _drawBrush, new PointF(_adjX, _adjY));
                            _drawBrush.Dispose();
                            _drawFont.Dispose();
                        }
                        i++;

                        // Legend positions follow the combo box items: 330x74 is the legend size
                        // and the 340 and 84 offsets leave a 10-pixel margin from the right and
                        // bottom edges.
                        if (comboBoxLegendPosition.SelectedIndex > 0)
                        {
                            int x = 10;
                            int y = 10;

                            switch (comboBoxLegendPosition.SelectedIndex)
                            {
                                case 2: x = _bmp.Width - 340; break;				// top right
                                case 3: y = _bmp.Height - 74 - 10; break;			// bottom left
                                case 4: x = _bmp.Width - 340; y = _bmp.Height - 74 - 10; break; // bottom right
                                default: break;									// top left
                            }

                            // DrawToBitmap draws the legend control at its current screen look
                            // into the given rectangle of the exported bitmap.
                            legend1.DrawToBitmap(_bmp, new Rectangle(x, y, 330, 74));
                        }
                    }
                }

                drawer.Flush();
                drawer.Dispose();

                // The format comes from the extension only; ".gif" also works if typed in, and any
                // other extension throws NotSupportedException, which the catch below turns into a
                // warning.
                var _format = System.IO.Path.GetExtension(fd.FileName).ToLowerInvariant();
                try
                {
                    switch (_format)
                    {
                        case ".png":
                            _bmp.Save(fd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case ".jpg":
                            _bmp.Save(fd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case ".bmp":
                            _bmp.Save(fd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".gif":
                            _bmp.Save(fd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        default: throw new NotSupportedException(_format);
                    }
                    MessageBox.Show("Image succesfully exported.", "Saving file", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show("Unable to export Image.", "Saving file", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _bmp.Dispose();
            }
        }

        /// <summary>
        /// Repaints so that the thicker outline follows the selected grid row.
        /// </summary>
        private void dataGridGPXInfo_SelectionChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        private void cbxShowIndices_CheckedChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        private void cbxShowLevels_CheckedChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        private void cbxShowLegend_CheckedChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        /// <summary>
        /// Reloads the map image at the chosen tile detail level; LoadMapFile then refits the zoom
        /// to the border.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            _tileZoomLevel = trackBar1.Value;
            LoadMapFile();
        }
    }
}
