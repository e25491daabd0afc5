using System.Drawing;

namespace IndoorMapping.Properties
{
    /// <summary>
    /// Images embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The marker of IndoorMapCreator's three reference targets, 23 x 23 pixels.
        /// </summary>
        internal static Bitmap target
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("IndoorMapping.Properties.target.png")); }
        }
    }
}
