/*
 * Shows a floor-plan image inside a border panel, lets the user zoom it with the mouse wheel,
 * scroll it, and drag three numbered markers onto it, then passes the image, an output folder and
 * optionally three marker-to-coordinate pairs to an IndoorMapConverter that runs the conversion in
 * the background. All geometry hangs on _zoom, the displayed pixels per image pixel: marker
 * positions are stored in image pixels and multiplied by _zoom whenever RedrawImage lays them out.
 * An image must load successfully before the GPS checkbox and the create button are enabled, and
 * InitMapImage must set a fit zoom before the first RedrawImage. The converter's progress and
 * completion events update the progress bar, report the result and re-enable the create button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MngImg;
using MapConvert;

namespace IndoorMapping
{
    /// <summary>
    /// Focus is steered to panelMapBorder from several handlers because the wheel zoom in
    /// RedrawImage is driven by that panel's MouseWheel event.
    /// </summary>
    public class IndoorMapCreator : UserControl
    {
        // Constants, used for positioning the targets.

        private const int TARGETPBXOFFSETX = -12;
        /// <summary>
        /// The marker pictures are 23x23, so shifting them by -12 on both axes puts their centre on
        /// the target point; the label offsets place the number just right of the marker.
        /// </summary>
        private const int TARGETPBXOFFSETY = -12;
        private const int TARGETLBLOFFSETX = 13;
        private const int TARGETLBLOFFSETY = -10;

        //---Enumerations-----
        private enum Dir { Latitude, Longitude };
        private enum Fault { NoInput, InvalidChars, NotInRange };

        //---Local variables-----
        private string _imageFileName = "";
        /// <summary>
        /// Displayed pixels per image pixel; 1 until an image is loaded, capped at 10 by
        /// RedrawImage.
        /// </summary>
        private float _zoom = 1;
        /// <summary>
        /// -1 means no marker is being dragged; 1 to 3 name the marker grabbed in its MouseDown
        /// handler until MouseUp clears it.
        /// </summary>
        private int _selectedTarget = -1;
        /// <summary>
        /// Target points are kept in unscaled image pixels so they stay on the same spot of the
        /// plan at any zoom; InitMapImage replaces these starting values.
        /// </summary>
        private PointF _target1 = new PointF(20, 20);
        private PointF _target2 = new PointF(20, 50);
        private PointF _target3 = new PointF(20, 80);

        /// <summary>
        /// A single dialog instance is kept so its SelectedPath carries over to the next
        /// conversion.
        /// </summary>
        private FolderBrowserDialog fbdOutputFolder = new FolderBrowserDialog();

        /// <summary>
        /// Created once and subscribed once in the constructor, so each conversion reuses the same
        /// event handlers.
        /// </summary>
        private IndoorMapConverter MapGenerator = new IndoorMapConverter();

        public IndoorMapCreator()
        {
            InitializeComponent();
            MapGenerator.ConversionProgressChanged += MapGenerator_ConversionProgressChanged;
            MapGenerator.ConversionCompleted += MapGenerator_ConversionCompleted;
            // Set the dialog properties.
            fbdOutputFolder.Description = "Select Path for map tiles (KML & images)";
            fbdOutputFolder.ShowNewFolderButton = true;

            //GDAL uses environment variables to work correctly.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                // Runs only at run time; when the control is hosted in the designer,
                // LicenseManager reports Designtime and the call is skipped.
                EnvironmentalGdal.MakeEnvironment(
                    System.Windows.Forms.Application.StartupPath);
            }

            // The wheel event is only raised while panelMapBorder has focus, which is why entering
            // either panel moves focus there.
            panelMapBorder.MouseEnter += new EventHandler(panelMapBorder_MouseEnter);
            panelMapBorder.MouseWheel += new MouseEventHandler(panelMapBorder_MouseWheel);
            panelMapImage.MouseEnter += new EventHandler(panelMapImage_MouseEnter);
            panelMapImage.MouseMove += new MouseEventHandler(panelMapImage_MouseMove);

            //Add tooltips for textboxes
            string tooltiptext ="Allowed formats:\r\n[-]dd.dddddd\r\nddº mm.mmmm' NSEW\r\nddº mm' ss.sss NSEW\"\r\n Symbols can be left out.";

            string tooltiptext2 = "Example formats:\r\n[-]ddd.dddddd\r\ndddº mm.mmmm' E/W\r\ndddº mm' ss.sss E/W\"\r\n Symbols can be left out.";

            //Add Tooltips for latitude/longitude input
            toolTip1.SetToolTip(this.txtPos1Latitude, tooltiptext);
            toolTip1.SetToolTip(this.txtPos2Latitude,tooltiptext);
            toolTip1.SetToolTip(this.txtPos3Latitude, tooltiptext);

            toolTip1.SetToolTip(this.txtPos1Longitude,tooltiptext2);
            toolTip1.SetToolTip(this.txtPos2Longitude,tooltiptext2);
            toolTip1.SetToolTip(this.txtPos3Longitude, tooltiptext2);

            // A zero delay makes the format hints appear as soon as the pointer rests on a
            // coordinate box.
            toolTip1.AutomaticDelay = 0;
        }

        private void cbxUseGPS_CheckedChanged(object sender, EventArgs e)
        {
            // The box cannot stay checked without an image; setting Checked to false raises this
            // handler again, and that second pass hides everything.
            if (panelMapImage.BackgroundImage == null)
            {
                cbxUseGPS.Checked = false;
            }

            gbxCoordinates.Enabled = cbxUseGPS.Checked;

            pbxTarget1.Visible = cbxUseGPS.Checked;
            pbxTarget2.Visible = cbxUseGPS.Checked;
            pbxTarget3.Visible = cbxUseGPS.Checked;

            lblTarget1.Visible = cbxUseGPS.Checked;
            lblTarget2.Visible = cbxUseGPS.Checked;
            lblTarget3.Visible = cbxUseGPS.Checked;

            // Returns focus to the map so wheel zooming keeps working after the click.
            panelMapBorder.Focus();
        }

        private void btnLoadMapFile_Click(object sender, EventArgs e)
        {
            // Open the file.
            if (!SelectFile())
            {
                return;
            }
            try
            {
                // The previous bitmap is disposed before replacement; Image.FromFile keeps its
                // file open until then.
                if (panelMapImage.BackgroundImage != null) panelMapImage.BackgroundImage.Dispose();
                panelMapImage.BackgroundImage = System.Drawing.Image.FromFile(_imageFileName);
                panelMapImage.BackgroundImageLayout = ImageLayout.Stretch;
                panelMapImage.Left = 0;
                panelMapImage.Top = 0;
                panelMapImage.Width = panelMapBorder.Width;
                // Provisional size only; InitMapImage resizes the panel to the image's fitted size
                // right after.
                panelMapImage.Height = panelMapBorder.Height-100;

                InitMapImage();

                // A zero delta changes no zoom but sets scrollbar ranges, centres the image and
                // places the markers.
                RedrawImage(0);

                cbxUseGPS.Enabled = true;

                btnCreateMap.Enabled = true;
            }
            catch
            {
                // On a failed load the image is dropped and _imageFileName, already set by
                // SelectFile, is cleared, so RedrawImage returns early and conversion cannot
                // start.
                cbxUseGPS.Enabled = false;
                btnCreateMap.Enabled = false;
                _imageFileName = string.Empty;
                panelMapImage.BackgroundImage = null;
                RedrawImage(0);
                MessageBox.Show("The file could not be loaded. The file format might be invalid.", "Error");
            }
        }

        /// <summary>
        /// Stores the chosen path in _imageFileName only when the user confirms; on cancel the
        /// previous name is left untouched and false is returned.
        /// </summary>
        private bool SelectFile()
        {
            DialogResult result;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image files|*.png;*.gif;*.bmp;*.jpg;*.tiff;*.tif";
            ofd.Multiselect = false;

            result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
                _imageFileName = ofd.FileName;
                ofd.Dispose();
                return true;
            }
            ofd.Dispose();
            return false;
        }

        private void InitMapImage()
        {
            // Fit zoom is the smaller of the width and height ratios, e.g. border 417x521 and
            // image 834x500 give min(0.5, 1.042) = 0.5, so the panel becomes 417x250.
            _zoom = (float)panelMapBorder.Width / panelMapImage.BackgroundImage.Width;
            _zoom = Math.Min(_zoom, (float)panelMapBorder.Height / panelMapImage.BackgroundImage.Height);

            panelMapImage.Width = Convert.ToInt32(panelMapImage.BackgroundImage.Width * _zoom);
            panelMapImage.Height = Convert.ToInt32(panelMapImage.BackgroundImage.Height * _zoom);
            panelMapImage.Left = 0;
            panelMapImage.Top = 0;
            panelMapBorder.Focus();

            pbxTarget1.BringToFront();

            hScrollbar.Enabled = false;
            vScrollbar.Enabled = false;

            // Markers start 20, 50 and 80 screen pixels down at 20 across whatever the zoom;
            // dividing by _zoom stores them in image pixels, e.g. zoom 0.5 puts target 1 at (40,
            // 40).
            _target1 = new PointF(20 / _zoom, 20 / _zoom);
            _target2 = new PointF(20 / _zoom, 50 / _zoom);
            _target3 = new PointF(20 / _zoom, 80 / _zoom);
        }

        /// <summary>
        /// Focus is not taken from a coordinate box being edited, since losing focus would fire its
        /// Leave reformatting mid-entry.
        /// </summary>
        private void panelMapImage_MouseEnter(object sender, EventArgs e)
        {
            if (txtPos1Latitude.Focused) { return; }
            if (txtPos2Latitude.Focused) { return; }
            if (txtPos3Latitude.Focused) { return; }
            if (txtPos1Longitude.Focused) { return; }
            if (txtPos2Longitude.Focused) { return; }
            if (txtPos3Longitude.Focused) { return; }

            panelMapBorder.Focus();
        }

        private void panelMapBorder_MouseEnter(object sender, EventArgs e)
        {
            if (txtPos1Latitude.Focused) { return; }
            if (txtPos2Latitude.Focused) { return; }
            if (txtPos3Latitude.Focused) { return; }
            if (txtPos1Longitude.Focused) { return; }
            if (txtPos2Longitude.Focused) { return; }
            if (txtPos3Longitude.Focused) { return; }
            panelMapBorder.Focus();
        }

        /// <summary>
        /// Applies a wheel delta to _zoom (0 just relays out), clamps the zoom, resizes the image
        /// panel, updates both scrollbars, positions the panel and re-places the markers.
        /// </summary>
        private void RedrawImage(int delta)
        {
            if (panelMapImage.BackgroundImage == null)
            {
                return;
            }


            SuspendLayout();


            // Centre of the visible area in image pixels, taken before the zoom changes so the
            // same spot can be kept centred afterwards.
            float mouseCenterX = (hScrollbar.Value + hScrollbar.LargeChange / 2f) / _zoom;
            float mouseCenterY = (vScrollbar.Value + vScrollbar.LargeChange / 2f) / _zoom;


            // One standard wheel notch of 120 multiplies the zoom by 1.06; -120 multiplies it by
            // 0.94.
            _zoom *= (1 + delta / 2000f);

            if (_zoom > 10)
            {
                _zoom = 10;
            }
            else
            {
                // Lower bound: once the image would be smaller than the border in both directions,
                // the zoom snaps back to the fit value from InitMapImage.
                if (panelMapImage.BackgroundImage.Width * _zoom < panelMapBorder.Width && panelMapImage.BackgroundImage.Height * _zoom < panelMapBorder.Height)
                {
                    _zoom = (float)panelMapBorder.Width / panelMapImage.BackgroundImage.Width;
                    _zoom = Math.Min(_zoom, (float)panelMapBorder.Height / panelMapImage.BackgroundImage.Height);
                }
            }
            panelMapImage.Width = Convert.ToInt32(panelMapImage.BackgroundImage.Width * _zoom);
            panelMapImage.Height = Convert.ToInt32(panelMapImage.BackgroundImage.Height * _zoom);

            // Maximum covers the whole zoomed image and LargeChange the visible width, so the
            // largest reachable Value is Maximum + 1 - LargeChange, the clamp used below.
            hScrollbar.Maximum = panelMapImage.Width;
            hScrollbar.LargeChange = panelMapBorder.Width;
            vScrollbar.Maximum = panelMapImage.Height;
            vScrollbar.LargeChange = panelMapBorder.Height;

            if (delta != 0)
            {
                // Re-centres on the remembered image point, e.g. centre x 400 at new zoom 2 with a
                // 417-wide border gives 800 - 208 = 592, then clamped to the valid range.
                hScrollbar.Value = Math.Max(0, Math.Min((int)(mouseCenterX * _zoom - panelMapBorder.Width / 2), hScrollbar.Maximum + 1 - hScrollbar.LargeChange));
                vScrollbar.Value = Math.Max(0, Math.Min((int)(mouseCenterY * _zoom - panelMapBorder.Height / 2), vScrollbar.Maximum + 1 - vScrollbar.LargeChange));
            }
            else
            {
                hScrollbar.Value = Math.Max(0, Math.Min(hScrollbar.Value, hScrollbar.Maximum + 1 - hScrollbar.LargeChange));
                vScrollbar.Value = Math.Max(0, Math.Min(vScrollbar.Value, vScrollbar.Maximum + 1 - vScrollbar.LargeChange));
            }

            // Scrolling is only needed along an axis where the zoomed image is larger than the
            // border; otherwise the image is centred on that axis.
            hScrollbar.Enabled = panelMapImage.Width > panelMapBorder.Width;
            vScrollbar.Enabled = panelMapImage.Height > panelMapBorder.Height;

            if (hScrollbar.Enabled)
            {
                panelMapImage.Left = -hScrollbar.Value;
            }
            else
            {
                panelMapImage.Left = (panelMapBorder.Width - panelMapImage.Width) / 2;
            }

            if (vScrollbar.Enabled)
            {
                panelMapImage.Top = -vScrollbar.Value;
            }
            else
            {
                panelMapImage.Top = (panelMapBorder.Height - panelMapImage.Height) / 2;
            }
            // The markers are children of panelMapImage, so their positions are image pixels times
            // _zoom plus the fixed offsets and they move with the panel when it scrolls.
            pbxTarget1.Left = (int)(_target1.X * _zoom) + TARGETPBXOFFSETX;
            pbxTarget1.Top = (int)(_target1.Y * _zoom) + TARGETPBXOFFSETY;
            lblTarget1.Left = (int)(_target1.X * _zoom) + TARGETLBLOFFSETX;
            lblTarget1.Top = (int)(_target1.Y * _zoom) + TARGETLBLOFFSETY;

            pbxTarget2.Left = (int)(_target2.X * _zoom) + TARGETPBXOFFSETX;
            pbxTarget2.Top = (int)(_target2.Y * _zoom) + TARGETPBXOFFSETY;
            lblTarget2.Left = (int)(_target2.X * _zoom) + TARGETLBLOFFSETX;
            lblTarget2.Top = (int)(_target2.Y * _zoom) + TARGETLBLOFFSETY;

            pbxTarget3.Left = (int)(_target3.X * _zoom) + TARGETPBXOFFSETX;
            pbxTarget3.Top = (int)(_target3.Y * _zoom) + TARGETPBXOFFSETY;
            lblTarget3.Left = (int)(_target3.X * _zoom) + TARGETLBLOFFSETX;
            lblTarget3.Top = (int)(_target3.Y * _zoom) + TARGETLBLOFFSETY;

            ResumeLayout();
        }

        private void panelMapBorder_MouseWheel(object sender, MouseEventArgs e)
        {
            RedrawImage(e.Delta);
        }

        private void IndoorMapCreator_SizeChanged(object sender, EventArgs e)
        {
            RedrawImage(0);
        }

        /// <summary>
        /// Mouse coordinates here are relative to panelMapImage, so dividing by _zoom turns them
        /// into image pixels; the dragged marker and its label are moved directly without a full
        /// redraw.
        /// </summary>
        private void panelMapImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (_selectedTarget != -1)
            {
                switch (_selectedTarget)
                {
                    case 1:
                        _target1.X = e.X / _zoom;
                        _target1.Y = e.Y / _zoom;
                        pbxTarget1.Left = e.X + TARGETPBXOFFSETX;
                        pbxTarget1.Top = e.Y + TARGETPBXOFFSETY;
                        lblTarget1.Left = e.X + TARGETLBLOFFSETX;
                        lblTarget1.Top = e.Y + TARGETLBLOFFSETY;

                        break;
                    case 2:
                        _target2.X = e.X / _zoom;
                        _target2.Y = e.Y / _zoom;
                        pbxTarget2.Left = e.X + TARGETPBXOFFSETX;
                        pbxTarget2.Top = e.Y + TARGETPBXOFFSETY;
                        lblTarget2.Left = e.X + TARGETLBLOFFSETX;
                        lblTarget2.Top = e.Y + TARGETLBLOFFSETY;
                        break;
                    case 3:
                        _target3.X = e.X / _zoom;
                        _target3.Y = e.Y / _zoom;
                        pbxTarget3.Left = e.X + TARGETPBXOFFSETX;
                        pbxTarget3.Top = e.Y + TARGETPBXOFFSETY;
                        lblTarget3.Left = e.X + TARGETLBLOFFSETX;
                        lblTarget3.Top = e.Y + TARGETLBLOFFSETY;
                        break;
                }


            }
        }

        /// <summary>
        /// Also wired to MouseUp of all three markers, so releasing anywhere ends the drag and
        /// re-enables the markers disabled at MouseDown.
        /// </summary>
        private void panelMapImage_MouseUp(object sender, MouseEventArgs e)
        {
            pbxTarget1.Enabled = true;
            pbxTarget2.Enabled = true;
            pbxTarget3.Enabled = true;
            _selectedTarget = -1;
            panelMapBorder.Focus();
        }

        /// <summary>
        /// Starts dragging marker 1; it stays disabled until a MouseUp.
        /// </summary>
        private void pbxTarget1_MouseDown(object sender, MouseEventArgs e)
        {
            _selectedTarget = 1;
            pbxTarget1.Enabled = false;
        }

        private void pbxTarget2_MouseDown(object sender, MouseEventArgs e)
        {
            _selectedTarget = 2;
            pbxTarget2.Enabled = false;
        }

        private void pbxTarget3_MouseDown(object sender, MouseEventArgs e)
        {
            _selectedTarget = 3;
            pbxTarget3.Enabled = false;
        }

        /// <summary>
        /// Only the panel moves; the markers follow because they are its children.
        /// </summary>
        private void hScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            panelMapImage.Left = -e.NewValue;
        }

        private void vScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            panelMapImage.Top = -e.NewValue;
        }

        /// <summary>
        /// Reports the first empty coordinate box by position number and axis.
        /// </summary>
        private void ShowUserInputError(int Target, Dir Direction)
        {
            string direction;

            if (Direction == Dir.Latitude)
                direction = "Latitude";
            else
                direction = "Longitude";

            string message = string.Format("Please specify a value for Position {0} {1}.", Target, direction);
            MessageBox.Show(message, "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// With GPS on, the six boxes are checked in order and the first empty one aborts with a
        /// message; only emptiness is tested here, while the text itself is read by
        /// Formatting.ParseCoordinateToDecDeg.
        /// </summary>
        private void btnCreateMap_Click(object sender, EventArgs e)
        {
            //All the GPS coordinates have to be set
            if (cbxUseGPS.Checked)
            {
                if (txtPos1Latitude.Text == "")
                {
                    ShowUserInputError(1, Dir.Latitude);
                    return;
                }
                if (txtPos1Longitude.Text == "")
                {
                    ShowUserInputError(1, Dir.Longitude);
                    return;
                }
                if (txtPos2Latitude.Text == "")
                {
                    ShowUserInputError(2, Dir.Latitude);
                    return;
                }
                if (txtPos2Longitude.Text == "")
                {
                    ShowUserInputError(2, Dir.Longitude);
                    return;
                }
                if (txtPos3Latitude.Text == "")
                {
                    ShowUserInputError(3, Dir.Latitude);
                    return;
                }
                if (txtPos3Longitude.Text == "")
                {
                    ShowUserInputError(3, Dir.Longitude);
                    return;
                }
            }


            // Show the folder dialog.
            if (fbdOutputFolder.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The converter is configured before BeginConvert, and the button stays disabled until
            // ConversionCompleted re-enables it.
            MapGenerator.UseGPS = cbxUseGPS.Checked;
            MapGenerator.SetInputImage(_imageFileName);
            MapGenerator.SetOutputPath(fbdOutputFolder.SelectedPath);
            // The loaded bitmap's own size is passed, not the zoomed panel size, matching the
            // image-pixel units of the target points.
            MapGenerator.SetOriginalImageSize(panelMapImage.BackgroundImage.Width, panelMapImage.BackgroundImage.Height);

            if (!cbxUseGPS.Checked)
            {
                btnCreateMap.Enabled = false;
                MapGenerator.BeginConvert();
                return;
            }

            double Latitude1,Latitude2,Latitude3;
            double Longitude1,Longitude2,Longitude3;

            //Convert user input to decimal degrees and use as reference
            //True=Latitude
            Latitude1 = Formatting.ParseCoordinateToDecDeg(txtPos1Latitude.Text,true);
            Latitude2 = Formatting.ParseCoordinateToDecDeg(txtPos2Latitude.Text, true);
            Latitude3 = Formatting.ParseCoordinateToDecDeg(txtPos3Latitude.Text, true);

            //False=Longitude
            Longitude1 = Formatting.ParseCoordinateToDecDeg(this.txtPos1Longitude.Text,false);
            Longitude2 = Formatting.ParseCoordinateToDecDeg(txtPos2Longitude.Text,false);
            Longitude3 = Formatting.ParseCoordinateToDecDeg(txtPos3Longitude.Text, false);

                    
            // Each reference point pairs a marker's image-pixel position with its decimal-degree
            // latitude and longitude.
            MapGenerator.SetReferencePoint(1, _target1.X, _target1.Y, Latitude1, Longitude1);
            MapGenerator.SetReferencePoint(2, _target2.X, _target2.Y, Latitude2, Longitude2);
            MapGenerator.SetReferencePoint(3, _target3.X, _target3.Y, Latitude3, Longitude3);


            btnCreateMap.Enabled = false;
            MapGenerator.BeginConvert();
        }

        /// <summary>
        /// When called off the UI thread, the call is re-issued through Invoke, which blocks until
        /// the progress bar is updated on the UI thread.
        /// </summary>
        private void SetProgress(int value)
        {
            if (MainProgressBar.InvokeRequired)
            {
                SetIntCallback d = new SetIntCallback(SetProgress);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                MainProgressBar.Value = value;
            }
        }

        private void MapGenerator_ConversionProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            SetProgress(e.ProgressPercentage);
        }

        private void MapGenerator_ConversionCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The converter returns a ConvertErrors value as its result; a value not listed shows
            // no message but the button is still re-enabled.
            ConvertErrors err = (ConvertErrors)e.Result;
            switch (err)
            {
                case ConvertErrors.GenerateKMLSetNoValueS:
                    MessageBox.Show("Unable to generate KML file.", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.AddOutputUnknownError:
                    MessageBox.Show("An unknown error occured in map conversion step 3 of 5", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.TileNoSize:
                    MessageBox.Show("A NoSize error occured in map conversion step 2 of 5", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.TileExecutionFault:
                    MessageBox.Show("An unknown error occured in map conversion step 2 of 5", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.PointsInvalidDirection:
                    MessageBox.Show("Unable to generate a valid output based on the points and GPS coordinates.", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.AssociateUnknownError:
                    MessageBox.Show("An unknown error occured in map conversion step 1 of 5", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.NoInputFile:
                    MessageBox.Show("Please select an input file.", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;

                case ConvertErrors.PointsTooClose:
                    MessageBox.Show("The Points are too close to each other. Unable to generate a valid output.", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case ConvertErrors.NoError:
                    MessageBox.Show("Indoor Map Conversion succesfully completed", "Indoor Map Converter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;

            }
            btnCreateMap.Enabled = true;
        }
        /// <summary>
        /// Leaving a latitude box rewrites its text through Formatting.ForceCoordinateFormat with
        /// true for latitude, the same flag convention the parse calls use.
        /// </summary>
        private void txtPosLatitude_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).Text = Formatting.ForceCoordinateFormat((sender as TextBox).Text, true);
        }

        private void txtPosLongitude_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).Text = Formatting.ForceCoordinateFormat((sender as TextBox).Text, false);
        }

        #region   --Events Handlers--

        /// <summary>
        /// components holds the tooltip, so disposing it releases that too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Clicks on the control or either panel return focus to panelMapBorder so the wheel keeps
        /// zooming.
        /// </summary>
        private void IndoorMapCreator_Click(object sender, System.EventArgs e)
        {
            this.panelMapBorder.Focus();
        }

        private void panelMapImage_Click(object sender, System.EventArgs e)
        {
            this.panelMapBorder.Focus();
        }

        private void panelMapBorder_Click(object sender, System.EventArgs e)
        {
            this.panelMapBorder.Focus();
        }

        #endregion --Event Handlers--

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMapBorder = new System.Windows.Forms.Panel();
            this.panelMapImage = new IndoorMapping.DrawingPanel();
            this.lblTarget3 = new System.Windows.Forms.Label();
            this.lblTarget2 = new System.Windows.Forms.Label();
            this.pbxTarget3 = new System.Windows.Forms.PictureBox();
            this.pbxTarget1 = new System.Windows.Forms.PictureBox();
            this.pbxTarget2 = new System.Windows.Forms.PictureBox();
            this.lblTarget1 = new System.Windows.Forms.Label();
            this.txtPos3Latitude = new System.Windows.Forms.TextBox();
            this.txtPos2Latitude = new System.Windows.Forms.TextBox();
            this.txtPos3Longitude = new System.Windows.Forms.TextBox();
            this.txtPos2Longitude = new System.Windows.Forms.TextBox();
            this.vScrollbar = new System.Windows.Forms.VScrollBar();
            this.hScrollbar = new System.Windows.Forms.HScrollBar();
            this.txtPos1Latitude = new System.Windows.Forms.TextBox();
            this.txtPos1Longitude = new System.Windows.Forms.TextBox();
            this.lblPos3 = new System.Windows.Forms.Label();
            this.lblPos2 = new System.Windows.Forms.Label();
            this.gbxCoordinates = new System.Windows.Forms.GroupBox();
            this.lblPos1 = new System.Windows.Forms.Label();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.btnCreateMap = new System.Windows.Forms.Button();
            this.btnLoadMapFile = new System.Windows.Forms.Button();
            this.cbxUseGPS = new System.Windows.Forms.CheckBox();
            this.MainProgressBar = new System.Windows.Forms.ProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.panelMapBorder.SuspendLayout();
            this.panelMapImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget2)).BeginInit();
            this.gbxCoordinates.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMapBorder
            // 
            this.panelMapBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMapBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMapBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelMapBorder.Controls.Add(this.panelMapImage);
            this.panelMapBorder.Location = new System.Drawing.Point(12, 12);
            this.panelMapBorder.Name = "panelMapBorder";
            this.panelMapBorder.Size = new System.Drawing.Size(417, 521);
            this.panelMapBorder.TabIndex = 18;
            this.panelMapBorder.Click += new System.EventHandler(this.panelMapBorder_Click);
            this.panelMapBorder.MouseEnter += new System.EventHandler(this.panelMapBorder_MouseEnter);
            // 
            // panelMapImage
            // 
            this.panelMapImage.Controls.Add(this.lblTarget3);
            this.panelMapImage.Controls.Add(this.lblTarget2);
            this.panelMapImage.Controls.Add(this.pbxTarget3);
            this.panelMapImage.Controls.Add(this.pbxTarget1);
            this.panelMapImage.Controls.Add(this.pbxTarget2);
            this.panelMapImage.Controls.Add(this.lblTarget1);
            this.panelMapImage.Location = new System.Drawing.Point(0, 0);
            this.panelMapImage.Name = "panelMapImage";
            this.panelMapImage.Size = new System.Drawing.Size(334, 194);
            this.panelMapImage.TabIndex = 13;
            this.panelMapImage.Click += new System.EventHandler(this.panelMapImage_Click);
            this.panelMapImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMapImage_MouseUp);
            // 
            // lblTarget3
            // 
            this.lblTarget3.AutoSize = true;
            this.lblTarget3.BackColor = System.Drawing.Color.Transparent;
            this.lblTarget3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarget3.Location = new System.Drawing.Point(26, 105);
            this.lblTarget3.Margin = new System.Windows.Forms.Padding(0);
            this.lblTarget3.Name = "lblTarget3";
            this.lblTarget3.Size = new System.Drawing.Size(17, 18);
            this.lblTarget3.TabIndex = 2;
            this.lblTarget3.Text = "3";
            this.lblTarget3.Visible = false;
            // 
            // lblTarget2
            // 
            this.lblTarget2.AutoSize = true;
            this.lblTarget2.BackColor = System.Drawing.Color.Transparent;
            this.lblTarget2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarget2.Location = new System.Drawing.Point(26, 55);
            this.lblTarget2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTarget2.Name = "lblTarget2";
            this.lblTarget2.Size = new System.Drawing.Size(17, 18);
            this.lblTarget2.TabIndex = 2;
            this.lblTarget2.Text = "2";
            this.lblTarget2.Visible = false;
            // 
            // pbxTarget3
            // 
            this.pbxTarget3.BackColor = System.Drawing.Color.Transparent;
            this.pbxTarget3.Image = global::IndoorMapping.Properties.Resources.target;
            this.pbxTarget3.Location = new System.Drawing.Point(3, 103);
            this.pbxTarget3.Name = "pbxTarget3";
            this.pbxTarget3.Size = new System.Drawing.Size(23, 23);
            this.pbxTarget3.TabIndex = 1;
            this.pbxTarget3.TabStop = false;
            this.pbxTarget3.Visible = false;
            this.pbxTarget3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxTarget3_MouseDown);
            this.pbxTarget3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMapImage_MouseUp);
            // 
            // pbxTarget1
            // 
            this.pbxTarget1.BackColor = System.Drawing.Color.Transparent;
            this.pbxTarget1.Image = global::IndoorMapping.Properties.Resources.target;
            this.pbxTarget1.Location = new System.Drawing.Point(3, 3);
            this.pbxTarget1.Name = "pbxTarget1";
            this.pbxTarget1.Size = new System.Drawing.Size(23, 23);
            this.pbxTarget1.TabIndex = 1;
            this.pbxTarget1.TabStop = false;
            this.pbxTarget1.Visible = false;
            this.pbxTarget1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxTarget1_MouseDown);
            this.pbxTarget1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMapImage_MouseUp);
            // 
            // pbxTarget2
            // 
            this.pbxTarget2.BackColor = System.Drawing.Color.Transparent;
            this.pbxTarget2.Image = global::IndoorMapping.Properties.Resources.target;
            this.pbxTarget2.Location = new System.Drawing.Point(3, 53);
            this.pbxTarget2.Name = "pbxTarget2";
            this.pbxTarget2.Size = new System.Drawing.Size(23, 23);
            this.pbxTarget2.TabIndex = 1;
            this.pbxTarget2.TabStop = false;
            this.pbxTarget2.Visible = false;
            this.pbxTarget2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxTarget2_MouseDown);
            this.pbxTarget2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMapImage_MouseUp);
            // 
            // lblTarget1
            // 
            this.lblTarget1.AutoSize = true;
            this.lblTarget1.BackColor = System.Drawing.Color.Transparent;
            this.lblTarget1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarget1.Location = new System.Drawing.Point(26, 5);
            this.lblTarget1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTarget1.Name = "lblTarget1";
            this.lblTarget1.Size = new System.Drawing.Size(17, 18);
            this.lblTarget1.TabIndex = 2;
            this.lblTarget1.Text = "1";
            this.lblTarget1.Visible = false;
            // 
            // txtPos3Latitude
            // 
            this.txtPos3Latitude.Location = new System.Drawing.Point(91, 89);
            this.txtPos3Latitude.Name = "txtPos3Latitude";
            this.txtPos3Latitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos3Latitude.TabIndex = 7;
            this.txtPos3Latitude.Leave += new System.EventHandler(this.txtPosLatitude_Leave);
            // 
            // txtPos2Latitude
            // 
            this.txtPos2Latitude.Location = new System.Drawing.Point(91, 63);
            this.txtPos2Latitude.Name = "txtPos2Latitude";
            this.txtPos2Latitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos2Latitude.TabIndex = 5;
            this.txtPos2Latitude.Leave += new System.EventHandler(this.txtPosLatitude_Leave);
            // 
            // txtPos3Longitude
            // 
            this.txtPos3Longitude.Location = new System.Drawing.Point(197, 89);
            this.txtPos3Longitude.Name = "txtPos3Longitude";
            this.txtPos3Longitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos3Longitude.TabIndex = 8;
            this.txtPos3Longitude.Leave += new System.EventHandler(this.txtPosLongitude_Leave);
            // 
            // txtPos2Longitude
            // 
            this.txtPos2Longitude.Location = new System.Drawing.Point(197, 63);
            this.txtPos2Longitude.Name = "txtPos2Longitude";
            this.txtPos2Longitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos2Longitude.TabIndex = 6;
            this.txtPos2Longitude.Leave += new System.EventHandler(this.txtPosLongitude_Leave);
            // 
            // vScrollbar
            // 
            this.vScrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollbar.Enabled = false;
            this.vScrollbar.Location = new System.Drawing.Point(428, 12);
            this.vScrollbar.Name = "vScrollbar";
            this.vScrollbar.Size = new System.Drawing.Size(17, 521);
            this.vScrollbar.TabIndex = 20;
            this.vScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollbar_Scroll);
            // 
            // hScrollbar
            // 
            this.hScrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollbar.Enabled = false;
            this.hScrollbar.Location = new System.Drawing.Point(12, 533);
            this.hScrollbar.Name = "hScrollbar";
            this.hScrollbar.Size = new System.Drawing.Size(417, 17);
            this.hScrollbar.TabIndex = 19;
            this.hScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollbar_Scroll);
            // 
            // txtPos1Latitude
            // 
            this.txtPos1Latitude.Location = new System.Drawing.Point(91, 37);
            this.txtPos1Latitude.Name = "txtPos1Latitude";
            this.txtPos1Latitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos1Latitude.TabIndex = 3;
            this.txtPos1Latitude.Leave += new System.EventHandler(this.txtPosLatitude_Leave);
            // 
            // txtPos1Longitude
            // 
            this.txtPos1Longitude.Location = new System.Drawing.Point(197, 37);
            this.txtPos1Longitude.Name = "txtPos1Longitude";
            this.txtPos1Longitude.Size = new System.Drawing.Size(100, 20);
            this.txtPos1Longitude.TabIndex = 4;
            this.txtPos1Longitude.Leave += new System.EventHandler(this.txtPosLongitude_Leave);
            // 
            // lblPos3
            // 
            this.lblPos3.AutoSize = true;
            this.lblPos3.Location = new System.Drawing.Point(22, 92);
            this.lblPos3.Name = "lblPos3";
            this.lblPos3.Size = new System.Drawing.Size(53, 13);
            this.lblPos3.TabIndex = 4;
            this.lblPos3.Text = "Position 3";
            // 
            // lblPos2
            // 
            this.lblPos2.AutoSize = true;
            this.lblPos2.Location = new System.Drawing.Point(22, 66);
            this.lblPos2.Name = "lblPos2";
            this.lblPos2.Size = new System.Drawing.Size(53, 13);
            this.lblPos2.TabIndex = 3;
            this.lblPos2.Text = "Position 2";
            // 
            // gbxCoordinates
            // 
            this.gbxCoordinates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCoordinates.Controls.Add(this.textBox1);
            this.gbxCoordinates.Controls.Add(this.textBox6);
            this.gbxCoordinates.Controls.Add(this.textBox2);
            this.gbxCoordinates.Controls.Add(this.textBox5);
            this.gbxCoordinates.Controls.Add(this.textBox3);
            this.gbxCoordinates.Controls.Add(this.textBox4);
            this.gbxCoordinates.Controls.Add(this.txtPos3Latitude);
            this.gbxCoordinates.Controls.Add(this.txtPos2Latitude);
            this.gbxCoordinates.Controls.Add(this.txtPos3Longitude);
            this.gbxCoordinates.Controls.Add(this.txtPos2Longitude);
            this.gbxCoordinates.Controls.Add(this.txtPos1Latitude);
            this.gbxCoordinates.Controls.Add(this.txtPos1Longitude);
            this.gbxCoordinates.Controls.Add(this.lblPos3);
            this.gbxCoordinates.Controls.Add(this.lblPos2);
            this.gbxCoordinates.Controls.Add(this.lblPos1);
            this.gbxCoordinates.Controls.Add(this.lblLatitude);
            this.gbxCoordinates.Controls.Add(this.lblLongitude);
            this.gbxCoordinates.Enabled = false;
            this.gbxCoordinates.Location = new System.Drawing.Point(452, 100);
            this.gbxCoordinates.Name = "gbxCoordinates";
            this.gbxCoordinates.Size = new System.Drawing.Size(320, 245);
            this.gbxCoordinates.TabIndex = 16;
            this.gbxCoordinates.TabStop = false;
            // 
            // lblPos1
            // 
            this.lblPos1.AutoSize = true;
            this.lblPos1.Location = new System.Drawing.Point(22, 40);
            this.lblPos1.Name = "lblPos1";
            this.lblPos1.Size = new System.Drawing.Size(53, 13);
            this.lblPos1.TabIndex = 2;
            this.lblPos1.Text = "Position 1";
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.Location = new System.Drawing.Point(93, 21);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(45, 13);
            this.lblLatitude.TabIndex = 1;
            this.lblLatitude.Text = "Latitude";
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.Location = new System.Drawing.Point(199, 21);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(54, 13);
            this.lblLongitude.TabIndex = 0;
            this.lblLongitude.Text = "Longitude";
            // 
            // btnCreateMap
            // 
            this.btnCreateMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateMap.Enabled = false;
            this.btnCreateMap.Location = new System.Drawing.Point(452, 476);
            this.btnCreateMap.Name = "btnCreateMap";
            this.btnCreateMap.Size = new System.Drawing.Size(320, 45);
            this.btnCreateMap.TabIndex = 17;
            this.btnCreateMap.Text = "Create Indoor Map";
            this.btnCreateMap.UseVisualStyleBackColor = true;
            this.btnCreateMap.Click += new System.EventHandler(this.btnCreateMap_Click);
            // 
            // btnLoadMapFile
            // 
            this.btnLoadMapFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadMapFile.Location = new System.Drawing.Point(452, 12);
            this.btnLoadMapFile.Name = "btnLoadMapFile";
            this.btnLoadMapFile.Size = new System.Drawing.Size(320, 45);
            this.btnLoadMapFile.TabIndex = 14;
            this.btnLoadMapFile.Text = "Load New Image";
            this.btnLoadMapFile.UseVisualStyleBackColor = true;
            this.btnLoadMapFile.Click += new System.EventHandler(this.btnLoadMapFile_Click);
            // 
            // cbxUseGPS
            // 
            this.cbxUseGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxUseGPS.AutoSize = true;
            this.cbxUseGPS.Enabled = false;
            this.cbxUseGPS.Location = new System.Drawing.Point(477, 82);
            this.cbxUseGPS.Name = "cbxUseGPS";
            this.cbxUseGPS.Size = new System.Drawing.Size(182, 17);
            this.cbxUseGPS.TabIndex = 15;
            this.cbxUseGPS.Text = "Use GPS Reference Coordinates";
            this.cbxUseGPS.UseVisualStyleBackColor = true;
            this.cbxUseGPS.CheckedChanged += new System.EventHandler(this.cbxUseGPS_CheckedChanged);
            // 
            // MainProgressBar
            // 
            this.MainProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MainProgressBar.Location = new System.Drawing.Point(452, 527);
            this.MainProgressBar.Name = "MainProgressBar";
            this.MainProgressBar.Size = new System.Drawing.Size(320, 23);
            this.MainProgressBar.TabIndex = 21;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(25, 132);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(124, 13);
            this.textBox1.TabIndex = 15;
            this.textBox1.Text = "Example formats:";
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.Color.White;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Location = new System.Drawing.Point(25, 212);
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(272, 13);
            this.textBox6.TabIndex = 20;
            this.textBox6.Text = "Use the targets on the map to pinpoint the location.";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(197, 132);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(100, 13);
            this.textBox2.TabIndex = 16;
            this.textBox2.Text = "-12.123456";
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Location = new System.Drawing.Point(25, 193);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(124, 13);
            this.textBox5.TabIndex = 19;
            this.textBox5.Text = "Symbols can be left out.";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.White;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(197, 170);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(100, 13);
            this.textBox3.TabIndex = 17;
            this.textBox3.Text = "12° 12\' 12.123\" N";
            // 
            // textBox4
            // 
            this.textBox4.BackColor = System.Drawing.Color.White;
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(197, 151);
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(100, 13);
            this.textBox4.TabIndex = 18;
            this.textBox4.Text = "12° 12.1234\' N";
            // 
            // IndoorMapCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMapBorder);
            this.Controls.Add(this.vScrollbar);
            this.Controls.Add(this.hScrollbar);
            this.Controls.Add(this.gbxCoordinates);
            this.Controls.Add(this.btnCreateMap);
            this.Controls.Add(this.btnLoadMapFile);
            this.Controls.Add(this.cbxUseGPS);
            this.Controls.Add(this.MainProgressBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(624, 312);
            this.Name = "IndoorMapCreator";
            this.Size = new System.Drawing.Size(784, 562);
            this.Click += new System.EventHandler(this.IndoorMapCreator_Click);
            this.SizeChanged += new System.EventHandler(this.IndoorMapCreator_SizeChanged);
            this.panelMapBorder.ResumeLayout(false);
            this.panelMapImage.ResumeLayout(false);
            this.panelMapImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTarget2)).EndInit();
            this.gbxCoordinates.ResumeLayout(false);
            this.gbxCoordinates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMapBorder;
        /// <summary>
        /// Holds the plan as its BackgroundImage and the markers as child controls; it is resized
        /// to zoom and moved inside panelMapBorder to scroll.
        /// </summary>
        private DrawingPanel panelMapImage;
        private System.Windows.Forms.Label lblTarget3;
        private System.Windows.Forms.Label lblTarget2;
        private System.Windows.Forms.PictureBox pbxTarget3;
        private System.Windows.Forms.PictureBox pbxTarget1;
        private System.Windows.Forms.PictureBox pbxTarget2;
        private System.Windows.Forms.Label lblTarget1;
        private System.Windows.Forms.TextBox txtPos3Latitude;
        private System.Windows.Forms.TextBox txtPos2Latitude;
        private System.Windows.Forms.TextBox txtPos3Longitude;
        private System.Windows.Forms.TextBox txtPos2Longitude;
        private System.Windows.Forms.VScrollBar vScrollbar;
        private System.Windows.Forms.HScrollBar hScrollbar;
        private System.Windows.Forms.TextBox txtPos1Latitude;
        private System.Windows.Forms.TextBox txtPos1Longitude;
        private System.Windows.Forms.Label lblPos3;
        private System.Windows.Forms.Label lblPos2;
        private System.Windows.Forms.GroupBox gbxCoordinates;
        private System.Windows.Forms.Label lblPos1;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.Button btnCreateMap;
        private System.Windows.Forms.Button btnLoadMapFile;
        private System.Windows.Forms.CheckBox cbxUseGPS;
        private System.Windows.Forms.ProgressBar MainProgressBar;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Read-only borderless text boxes inside the coordinate group that show the example
        /// formats and usage hint.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;

        /// <summary>
        /// Lets SetProgress pass itself to Invoke when marshalling to the UI thread.
        /// </summary>
        private delegate void SetIntCallback(int value);
    }
}
