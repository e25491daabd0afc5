using System.Drawing;
using System.Windows.Forms;

namespace IndoorMapping
{
    /// <summary>
    /// The color scale of the viewer: eleven swatches from bad to good, with the bad, average and
    /// good levels written under the first, sixth and eleventh.
    /// </summary>
    public class Legend : UserControl
    {
        private const int SWATCHTOP = 10;
        private const int SWATCHHEIGHT = 30;

        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color Color3 { get; set; }
        public Color Color4 { get; set; }
        public Color Color5 { get; set; }
        public Color Color6 { get; set; }
        public Color Color7 { get; set; }
        public Color Color8 { get; set; }
        public Color Color9 { get; set; }
        public Color Color10 { get; set; }
        public Color Color11 { get; set; }

        public string LevelBad { get; set; }
        public string LevelAverage { get; set; }
        public string LevelGood { get; set; }

        /// <summary>
        /// Repaints the legend with the current colors and levels.
        /// </summary>
        public void UpdateLegend()
        {
            Invalidate();
        }

        /// <summary>
        /// The export draws the legend into its designed 330 x 74, so when the screen scales to
        /// the font only its place moves, and it keeps its size.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified & BoundsSpecified.Location);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Color[] colors = { Color1, Color2, Color3, Color4, Color5, Color6, Color7, Color8, Color9, Color10, Color11 };
            int swatchWidth = Width / (colors.Length + 1);
            int left = (Width - swatchWidth * colors.Length) / 2;

            for (int i = 0; i < colors.Length; i++)
            {
                using (var brush = new SolidBrush(colors[i]))
                {
                    e.Graphics.FillRectangle(brush, left + i * swatchWidth, SWATCHTOP, swatchWidth, SWATCHHEIGHT);
                }
            }
            e.Graphics.DrawRectangle(Pens.Black, left, SWATCHTOP, swatchWidth * colors.Length, SWATCHHEIGHT);

            DrawLevel(e.Graphics, LevelBad, left + swatchWidth / 2);
            DrawLevel(e.Graphics, LevelAverage, left + swatchWidth * 11 / 2);
            DrawLevel(e.Graphics, LevelGood, left + swatchWidth * 21 / 2);
        }

        /// <summary>
        /// Writes a level centred on x, under the swatches.
        /// </summary>
        private void DrawLevel(Graphics g, string level, int x)
        {
            SizeF size = g.MeasureString(level, Font);
            g.DrawString(level, Font, Brushes.Black, x - size.Width / 2, SWATCHTOP + SWATCHHEIGHT + 4);
        }
    }
}
