using System;
using System.Collections.Generic;

namespace MapConvert
{
    /// <summary>
    /// The measurements of a GPX file, in file order.
    /// </summary>
    public class Gpx
    {
        public List<Waypoint> Waypoints { get; } = new List<Waypoint>();
    }

    /// <summary>
    /// One measurement: a real GPS point, or a virtual one placed by hand on the indoor map MapName.
    /// </summary>
    public class Waypoint
    {
        /// <summary>
        /// 1, 2, 3... in file order.
        /// </summary>
        public int Index { get; internal set; }
        public double Lat { get; internal set; }
        public double Lon { get; internal set; }
        public DateTime Time { get; internal set; }
        public double SignalLevel { get; internal set; }
        public string SignalLevelUnit { get; internal set; }
        public string MapName { get; internal set; }
        public bool IsVirtual { get { return MapName != null; } }

        /// <summary>
        /// A virtual point's place as fractions (0 to 1) of its map image's width and height.
        /// </summary>
        public double FractionX { get; internal set; }
        public double FractionY { get; internal set; }

        /// <summary>
        /// The pixel on the loaded map, 0 where the point is not of the map's kind.
        /// </summary>
        public int X { get; internal set; }
        public int Y { get; internal set; }
    }
}
