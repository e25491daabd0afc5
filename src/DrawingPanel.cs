using System.Windows.Forms;

namespace IndoorMapping
{
    /// <summary>
    /// The map surface of both screens: a Panel that paints double-buffered, so the map and its
    /// points do not flicker when they are redrawn.
    /// </summary>
    public class DrawingPanel : Panel
    {
        public DrawingPanel()
        {
            DoubleBuffered = true;
        }
    }
}
