namespace IndoorMapping
{
    partial class IndoorMapViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vScrollbar = new System.Windows.Forms.VScrollBar();
            this.btnLoadMapFile = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.panelMapBorder = new System.Windows.Forms.Panel();
            this.panelMapImage = new DrawingPanel();
            this.hScrollbar = new System.Windows.Forms.HScrollBar();
            this.btnLoadGPXFile = new System.Windows.Forms.Button();
            this.btnExportImage = new System.Windows.Forms.Button();
            this.btnExportCSV = new System.Windows.Forms.Button();
            this.dataGridGPXInfo = new System.Windows.Forms.DataGridView();
            this.cbxShowIndices = new System.Windows.Forms.CheckBox();
            this.cbxShowLevels = new System.Windows.Forms.CheckBox();
            this.lblLegend = new System.Windows.Forms.Label();
            this.comboBoxLegendPosition = new System.Windows.Forms.ComboBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.labelMapDetailLevel = new System.Windows.Forms.Label();
            this.legend1 = new Legend();
            this.panelMapBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGPXInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // vScrollbar
            // 
            this.vScrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollbar.Enabled = false;
            this.vScrollbar.Location = new System.Drawing.Point(428, 12);
            this.vScrollbar.Name = "vScrollbar";
            this.vScrollbar.Size = new System.Drawing.Size(17, 521);
            this.vScrollbar.TabIndex = 31;
            this.vScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollbar_Scroll);
            // 
            // btnLoadMapFile
            // 
            this.btnLoadMapFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadMapFile.Location = new System.Drawing.Point(452, 12);
            this.btnLoadMapFile.Name = "btnLoadMapFile";
            this.btnLoadMapFile.Size = new System.Drawing.Size(157, 23);
            this.btnLoadMapFile.TabIndex = 32;
            this.btnLoadMapFile.Text = "Load Map";
            this.btnLoadMapFile.UseVisualStyleBackColor = true;
            this.btnLoadMapFile.Click += new System.EventHandler(this.btnLoadMapFile_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Location = new System.Drawing.Point(615, 183);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(157, 23);
            this.btnSettings.TabIndex = 36;
            this.btnSettings.Text = "Color Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // panelMapBorder
            // 
            this.panelMapBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMapBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelMapBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelMapBorder.Controls.Add(this.panelMapImage);
            this.panelMapBorder.Location = new System.Drawing.Point(12, 12);
            this.panelMapBorder.Name = "panelMapBorder";
            this.panelMapBorder.Size = new System.Drawing.Size(417, 521);
            this.panelMapBorder.TabIndex = 29;
            // 
            // panelMapImage
            // 
            this.panelMapImage.Location = new System.Drawing.Point(0, 0);
            this.panelMapImage.Name = "panelMapImage";
            this.panelMapImage.Size = new System.Drawing.Size(334, 194);
            this.panelMapImage.TabIndex = 13;
            this.panelMapImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelMapImage_MouseClick);
            // 
            // hScrollbar
            // 
            this.hScrollbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollbar.Enabled = false;
            this.hScrollbar.Location = new System.Drawing.Point(12, 533);
            this.hScrollbar.Name = "hScrollbar";
            this.hScrollbar.Size = new System.Drawing.Size(417, 17);
            this.hScrollbar.TabIndex = 30;
            this.hScrollbar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollbar_Scroll);
            // 
            // btnLoadGPXFile
            // 
            this.btnLoadGPXFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadGPXFile.Location = new System.Drawing.Point(615, 12);
            this.btnLoadGPXFile.Name = "btnLoadGPXFile";
            this.btnLoadGPXFile.Size = new System.Drawing.Size(157, 23);
            this.btnLoadGPXFile.TabIndex = 41;
            this.btnLoadGPXFile.Text = "Load GPX file";
            this.btnLoadGPXFile.UseVisualStyleBackColor = true;
            this.btnLoadGPXFile.Click += new System.EventHandler(this.btnLoadGPXFile_Click);
            // 
            // btnExportImage
            // 
            this.btnExportImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportImage.Enabled = false;
            this.btnExportImage.Location = new System.Drawing.Point(453, 527);
            this.btnExportImage.Name = "btnExportImage";
            this.btnExportImage.Size = new System.Drawing.Size(156, 23);
            this.btnExportImage.TabIndex = 35;
            this.btnExportImage.Text = "Export Image";
            this.btnExportImage.UseVisualStyleBackColor = true;
            this.btnExportImage.Click += new System.EventHandler(this.btnExportImage_Click);
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportCSV.Enabled = false;
            this.btnExportCSV.Location = new System.Drawing.Point(615, 527);
            this.btnExportCSV.Name = "btnExportCSV";
            this.btnExportCSV.Size = new System.Drawing.Size(156, 23);
            this.btnExportCSV.TabIndex = 34;
            this.btnExportCSV.Text = "Export CSV";
            this.btnExportCSV.UseVisualStyleBackColor = true;
            this.btnExportCSV.Click += new System.EventHandler(this.btnExportCSV_Click);
            // 
            // dataGridGPXInfo
            // 
            this.dataGridGPXInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridGPXInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridGPXInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridGPXInfo.Location = new System.Drawing.Point(452, 246);
            this.dataGridGPXInfo.Name = "dataGridGPXInfo";
            this.dataGridGPXInfo.RowHeadersVisible = false;
            this.dataGridGPXInfo.Size = new System.Drawing.Size(319, 235);
            this.dataGridGPXInfo.TabIndex = 33;
            this.dataGridGPXInfo.SelectionChanged += new System.EventHandler(this.dataGridGPXInfo_SelectionChanged);
            // 
            // cbxShowIndices
            // 
            this.cbxShowIndices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxShowIndices.AutoSize = true;
            this.cbxShowIndices.Enabled = false;
            this.cbxShowIndices.Location = new System.Drawing.Point(453, 187);
            this.cbxShowIndices.Name = "cbxShowIndices";
            this.cbxShowIndices.Size = new System.Drawing.Size(129, 17);
            this.cbxShowIndices.TabIndex = 42;
            this.cbxShowIndices.Text = "Show Indices on Map";
            this.cbxShowIndices.UseVisualStyleBackColor = true;
            this.cbxShowIndices.CheckedChanged += new System.EventHandler(this.cbxShowIndices_CheckedChanged);
            // 
            // cbxShowLevels
            // 
            this.cbxShowLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxShowLevels.AutoSize = true;
            this.cbxShowLevels.Enabled = false;
            this.cbxShowLevels.Location = new System.Drawing.Point(453, 216);
            this.cbxShowLevels.Name = "cbxShowLevels";
            this.cbxShowLevels.Size = new System.Drawing.Size(126, 17);
            this.cbxShowLevels.TabIndex = 43;
            this.cbxShowLevels.Text = "Show Levels on Map";
            this.cbxShowLevels.UseVisualStyleBackColor = true;
            this.cbxShowLevels.CheckedChanged += new System.EventHandler(this.cbxShowLevels_CheckedChanged);
            // 
            // lblLegend
            // 
            this.lblLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLegend.AutoSize = true;
            this.lblLegend.Enabled = false;
            this.lblLegend.Location = new System.Drawing.Point(450, 490);
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.Size = new System.Drawing.Size(133, 13);
            this.lblLegend.TabIndex = 49;
            this.lblLegend.Text = "Export Image with Legend:";
            // 
            // comboBoxLegendPosition
            // 
            this.comboBoxLegendPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLegendPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLegendPosition.Enabled = false;
            this.comboBoxLegendPosition.FormattingEnabled = true;
            this.comboBoxLegendPosition.Items.AddRange(new object[] {
            "No Legend",
            "Top Left",
            "Top Right",
            "Bottom Left",
            "Bottom Right"});
            this.comboBoxLegendPosition.Location = new System.Drawing.Point(615, 487);
            this.comboBoxLegendPosition.Name = "comboBoxLegendPosition";
            this.comboBoxLegendPosition.Size = new System.Drawing.Size(157, 21);
            this.comboBoxLegendPosition.TabIndex = 48;
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.BackColor = System.Drawing.SystemColors.Window;
            this.trackBar1.Location = new System.Drawing.Point(615, 132);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(156, 45);
            this.trackBar1.TabIndex = 51;
            this.trackBar1.Visible = false;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // labelMapDetailLevel
            // 
            this.labelMapDetailLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMapDetailLevel.AutoSize = true;
            this.labelMapDetailLevel.Location = new System.Drawing.Point(450, 135);
            this.labelMapDetailLevel.Name = "labelMapDetailLevel";
            this.labelMapDetailLevel.Size = new System.Drawing.Size(81, 13);
            this.labelMapDetailLevel.TabIndex = 52;
            this.labelMapDetailLevel.Text = "Map detail level";
            // 
            // legend1
            // 
            this.legend1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legend1.Location = new System.Drawing.Point(446, 58);
            this.legend1.Name = "legend1";
            this.legend1.Size = new System.Drawing.Size(330, 74);
            this.legend1.TabIndex = 50;
            // 
            // IndoorMapViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMapDetailLevel);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.legend1);
            this.Controls.Add(this.lblLegend);
            this.Controls.Add(this.comboBoxLegendPosition);
            this.Controls.Add(this.cbxShowLevels);
            this.Controls.Add(this.cbxShowIndices);
            this.Controls.Add(this.panelMapBorder);
            this.Controls.Add(this.vScrollbar);
            this.Controls.Add(this.btnLoadMapFile);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.hScrollbar);
            this.Controls.Add(this.btnLoadGPXFile);
            this.Controls.Add(this.btnExportImage);
            this.Controls.Add(this.btnExportCSV);
            this.Controls.Add(this.dataGridGPXInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(624, 312);
            this.Name = "IndoorMapViewer";
            this.Size = new System.Drawing.Size(784, 562);
            this.SizeChanged += new System.EventHandler(this.IndoorMapViewer_SizeChanged);
            this.panelMapBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGPXInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.VScrollBar vScrollbar;
        private System.Windows.Forms.Button btnLoadMapFile;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Panel panelMapBorder;
        private DrawingPanel panelMapImage;
        private System.Windows.Forms.HScrollBar hScrollbar;
        private System.Windows.Forms.Button btnLoadGPXFile;
        private System.Windows.Forms.Button btnExportImage;
        private System.Windows.Forms.Button btnExportCSV;
        private System.Windows.Forms.DataGridView dataGridGPXInfo;
        private System.Windows.Forms.CheckBox cbxShowIndices;
        private System.Windows.Forms.CheckBox cbxShowLevels;
        private System.Windows.Forms.Label lblLegend;
        private System.Windows.Forms.ComboBox comboBoxLegendPosition;
        private Legend legend1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label labelMapDetailLevel;
    }
}
