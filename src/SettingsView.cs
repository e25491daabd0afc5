/*
 * Edits one Settings object in place as a modal dialog. UpdateData shows its three thresholds and
 * colors in the controls and keeps the reference. The OK click copies the controls back into that
 * same object before the dialog closes with DialogResult.OK. Cancel only closes with
 * DialogResult.Cancel, so nothing is written. UpdateData has to run before OK is pressed, because
 * the click handler writes through the kept reference.
 */
using System;
using System.Windows.Forms;

namespace IndoorMapping
{
    /// <summary>
    /// The "Color Settings" dialog. OK writes the edited thresholds and colors back into the
    /// Settings given to UpdateData; Cancel leaves it as it was.
    /// </summary>
    public class SettingsView : Form
    {
        /// <summary>
        /// Set by UpdateData and shared with the caller, so the changes OK makes are seen there
        /// without a copy back.
        /// </summary>
        private Settings _settings;

        public SettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the thresholds and colors of settings, which OK then changes.
        /// </summary>
        public void UpdateData(Settings settings)
        {
            _settings = settings;
            // The boxes accept -1000 to 1000, so a threshold outside that range makes setting
            // Value throw.
            numGoodValue.Value = (decimal)settings.GoodValue;
            numAverageValue.Value = (decimal)settings.AverageValue;
            numBadValue.Value = (decimal)settings.BadValue;
            // Matches one of the enum values NewColorList added, so the list opens on the current
            // color.
            cmbGoodColor.SelectedItem = settings.GoodColor;
            cmbAverageColor.SelectedItem = settings.AverageColor;
            cmbBadColor.SelectedItem = settings.BadColor;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _settings.GoodValue = (double)numGoodValue.Value;
            _settings.AverageValue = (double)numAverageValue.Value;
            _settings.BadValue = (double)numBadValue.Value;
            // The lists are DropDownList and hold only ColorType.Enum values, so the cast holds
            // once UpdateData has selected an item.
            _settings.GoodColor = (ColorType.Enum)cmbGoodColor.SelectedItem;
            _settings.AverageColor = (ColorType.Enum)cmbAverageColor.SelectedItem;
            _settings.BadColor = (ColorType.Enum)cmbBadColor.SelectedItem;
        }

        private void InitializeComponent()
        {
            this.numGoodValue = NewNumberBox(0);
            this.numAverageValue = NewNumberBox(1);
            this.numBadValue = NewNumberBox(2);
            this.cmbGoodColor = NewColorList(0);
            this.cmbAverageColor = NewColorList(1);
            this.cmbBadColor = NewColorList(2);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(96, 110);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 110);
            this.btnCancel.Text = "Cancel";
            // 
            // SettingsView
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 150);
            this.Controls.Add(NewLabel("Good", 0));
            this.Controls.Add(NewLabel("Average", 1));
            this.Controls.Add(NewLabel("Bad", 2));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.numGoodValue, this.numAverageValue, this.numBadValue,
            this.cmbGoodColor, this.cmbAverageColor, this.cmbBadColor,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Color Settings";
        }

        /// <summary>
        /// Rows 0, 1 and 2 hold good, average and bad: a label, a level and a color.
        /// </summary>
        private static Label NewLabel(string text, int row)
        {
            return new Label { Text = text, Location = new System.Drawing.Point(12, 15 + row * 30), AutoSize = true };
        }

        private static NumericUpDown NewNumberBox(int row)
        {
            // Rows are 30 pixels apart: row 2 puts its box at y 72, three pixels above its label
            // at y 75.
            return new NumericUpDown { Location = new System.Drawing.Point(80, 12 + row * 30), Width = 80, Minimum = -1000, Maximum = 1000, DecimalPlaces = 1 };
        }

        private static ComboBox NewColorList(int row)
        {
            var list = new ComboBox { Location = new System.Drawing.Point(170, 12 + row * 30), Width = 96, DropDownStyle = ComboBoxStyle.DropDownList };
            // Every ColorType.Enum value, in order of value.
            foreach (var color in Enum.GetValues(typeof(ColorType.Enum))) list.Items.Add(color);
            return list;
        }

        private System.Windows.Forms.NumericUpDown numGoodValue;
        private System.Windows.Forms.NumericUpDown numAverageValue;
        private System.Windows.Forms.NumericUpDown numBadValue;
        private System.Windows.Forms.ComboBox cmbGoodColor;
        private System.Windows.Forms.ComboBox cmbAverageColor;
        private System.Windows.Forms.ComboBox cmbBadColor;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
