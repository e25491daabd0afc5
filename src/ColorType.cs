using System.Drawing;

namespace IndoorMapping
{
    /// <summary>
    /// The named colors offered for the signal levels.
    /// </summary>
    public static class ColorType
    {
        public enum Enum { Red, Orange, Yellow, Green, Cyan, Blue, Magenta, Black, White };

        /// <summary>
        /// The drawing color of each name, indexed by (int) of the Enum value.
        /// </summary>
        public static readonly Color[] Colors = { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Cyan, Color.Blue, Color.Magenta, Color.Black, Color.White };
    }
}
