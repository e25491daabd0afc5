using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MapConvert
{
    /// <summary>
    /// The map (map.idm or map.prj) and the GPX file shown by the viewer, with the pixel of every
    /// measurement on the map.
    /// </summary>
    public class IndoorMapResult
    {
        private string _mapFolder;
        private string _mapName;
        private int _width;
        private int _height;
        private int _tileSize;

        /// <summary>
        /// lon = a + b*x + c*y, lat = d + e*x + f*y for a pixel of the full-size image; null for an
        /// indoor map.
        /// </summary>
        private double[] _transform;

        /// <summary>
        /// The tile level that GetImageLayer returned last.
        /// </summary>
        private int _layerLevel;

        public bool MapIsLoaded { get; private set; }
        public bool IsIndoorMap { get { return MapIsLoaded && _transform == null; } }
        public bool HasRealGPS { get { return MapIsLoaded && _transform != null; } }
        public string ImageLocation { get; private set; }
        public int MinZoomLevel { get; private set; }
        public int MaxZoomLevel { get; private set; }

        /// <summary>
        /// Null while no GPX file is loaded.
        /// </summary>
        public Gpx Gpx { get; private set; }
        public bool GPXIsLoaded { get { return Gpx != null; } }
        public bool GPXHasRealWaypoints { get { return GPXIsLoaded && Gpx.Waypoints.Any(wp => !wp.IsVirtual); } }
        public bool GPXHasVirtualWaypoints { get { return GPXIsLoaded && Gpx.Waypoints.Any(wp => wp.IsVirtual); } }

        /// <summary>
        /// The real points whose pixel lies outside the loaded GPS map.
        /// </summary>
        public int NrPointsOutsideMap
        {
            get
            {
                if (!HasRealGPS || !GPXIsLoaded) return 0;
                return Gpx.Waypoints.Where(wp => !wp.IsVirtual).Select(FullSizePixel)
                    .Count(p => p.X < 0 || p.Y < 0 || p.X >= _width || p.Y >= _height);
            }
        }

        public string GetMapName()
        {
            return _mapName;
        }

        /// <summary>
        /// Loads map.idm or map.prj; false where the file is not such a map.
        /// </summary>
        public bool LoadMapFile(string path)
        {
            try
            {
                var keys = File.ReadAllLines(path).Select(line => line.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                    .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
                string folder = Path.GetDirectoryName(Path.GetFullPath(path));
                string name = keys["name"];
                int width = int.Parse(keys["width"], CultureInfo.InvariantCulture);
                int height = int.Parse(keys["height"], CultureInfo.InvariantCulture);
                double[] transform = null;
                string image = null;
                int tileSize = 0, minZoom = 0, maxZoom = 0;
                if (keys.ContainsKey("transform"))
                {
                    transform = keys["transform"].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    if (transform.Length != 6) return false;
                    tileSize = int.Parse(keys["tilesize"], CultureInfo.InvariantCulture);
                    minZoom = int.Parse(keys["minzoom"], CultureInfo.InvariantCulture);
                    maxZoom = int.Parse(keys["maxzoom"], CultureInfo.InvariantCulture);
                }
                else image = Path.Combine(folder, keys["image"]);

                _mapName = name;
                _mapFolder = folder;
                _width = width;
                _height = height;
                _transform = transform;
                ImageLocation = image;
                _tileSize = tileSize;
                MinZoomLevel = minZoom;
                MaxZoomLevel = maxZoom;
                _layerLevel = maxZoom;
            }
            catch (Exception)
            {
                return false;
            }
            MapIsLoaded = true;
            UpdatePixels();
            return true;
        }

        /// <summary>
        /// The tiles of a GPS map's level joined into one image; -1 means the highest level.
        /// </summary>
        public Image GetImageLayer(int level)
        {
            if (level < 0) level = MaxZoomLevel;
            int width = IndoorMapConverter.LevelSize(_width, MaxZoomLevel - level);
            int height = IndoorMapConverter.LevelSize(_height, MaxZoomLevel - level);
            var layer = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(layer))
            {
                for (int tileX = 0; tileX * _tileSize < width; tileX++)
                {
                    for (int tileY = 0; tileY * _tileSize < height; tileY++)
                    {
                        string tilePath = Path.Combine(_mapFolder, "tiles", level.ToString(), tileX.ToString(), tileY + ".png");
                        using (var tile = Image.FromFile(tilePath))
                        {
                            graphics.DrawImage(tile, tileX * _tileSize, tileY * _tileSize, tile.Width, tile.Height);
                        }
                    }
                }
            }
            _layerLevel = level;
            UpdatePixels();
            return layer;
        }

        public void ClearMap()
        {
            MapIsLoaded = false;
            UpdatePixels();
        }

        /// <summary>
        /// Loads a GPX file's waypoints; throws where the file is not GPX.
        /// </summary>
        public void ParseGPX(string path)
        {
            Gpx = null;
            XElement root = XDocument.Load(path).Root;
            if (root.Name.LocalName != "gpx") throw new FormatException("Not a GPX file: " + path);

            var gpx = new Gpx();
            foreach (var wpt in root.Elements().Where(element => element.Name.LocalName == "wpt"))
            {
                XElement extensions = Child(wpt, "extensions");
                XElement level = Child(extensions, "level");
                gpx.Waypoints.Add(new Waypoint
                {
                    Index = gpx.Waypoints.Count + 1,
                    Lat = (double)wpt.Attribute("lat"),
                    Lon = (double)wpt.Attribute("lon"),
                    Time = (DateTime)Child(wpt, "time"),
                    SignalLevel = (double)level,
                    SignalLevelUnit = (string)level.Attribute("unit") ?? "",
                    MapName = (string)Child(extensions, "map"),
                    FractionX = (double?)Child(extensions, "x") ?? 0,
                    FractionY = (double?)Child(extensions, "y") ?? 0
                });
            }
            Gpx = gpx;
            UpdatePixels();
        }

        public void ClearGPX()
        {
            Gpx = null;
        }

        /// <summary>
        /// True where a map and a GPX file are loaded and the GPX holds no point of the map's kind:
        /// real points for a GPS map, virtual ones for an indoor map.
        /// </summary>
        public bool CoordinateSystemMix()
        {
            return MapIsLoaded && GPXIsLoaded && !Gpx.Waypoints.Any(wp => wp.IsVirtual != HasRealGPS);
        }

        /// <summary>
        /// Writes a header line and one line per waypoint, as the viewer shows them.
        /// </summary>
        public void ExportToCSV(string path)
        {
            var lines = new List<string> { "Index,Latitude,Longitude,X,Y,Level,Unit,Time" };
            foreach (var wp in Gpx.Waypoints)
            {
                bool onMap = MapIsLoaded && wp.IsVirtual != HasRealGPS;
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7:yyyy-MM-dd'T'HH:mm:ss'Z'}",
                    wp.Index, wp.IsVirtual ? "" : wp.Lat.ToString(CultureInfo.InvariantCulture), wp.IsVirtual ? "" : wp.Lon.ToString(CultureInfo.InvariantCulture),
                    onMap ? wp.X.ToString() : "", onMap ? wp.Y.ToString() : "", wp.SignalLevel, wp.SignalLevelUnit, wp.Time.ToUniversalTime()));
            }
            File.WriteAllLines(path, lines);
        }

        private static XElement Child(XElement parent, string localName)
        {
            return parent?.Elements().FirstOrDefault(element => element.Name.LocalName == localName);
        }

        /// <summary>
        /// Sets X and Y of every waypoint for what is loaded now.
        /// </summary>
        private void UpdatePixels()
        {
            if (!GPXIsLoaded) return;
            double scale = Math.Pow(2, MaxZoomLevel - _layerLevel);
            foreach (var wp in Gpx.Waypoints)
            {
                PointF pixel = PointF.Empty;
                if (wp.IsVirtual && IsIndoorMap) pixel = new PointF((float)(wp.FractionX * _width), (float)(wp.FractionY * _height));
                else if (!wp.IsVirtual && HasRealGPS)
                {
                    pixel = FullSizePixel(wp);
                    pixel = new PointF((float)(pixel.X / scale), (float)(pixel.Y / scale));
                }
                wp.X = (int)Math.Round(pixel.X);
                wp.Y = (int)Math.Round(pixel.Y);
            }
        }

        /// <summary>
        /// The pixel of the full-size image at a real point, through the inverse of the transform.
        /// </summary>
        private PointF FullSizePixel(Waypoint wp)
        {
            double[] t = _transform;
            double det = t[1] * t[5] - t[2] * t[4];
            double lon = wp.Lon - t[0], lat = wp.Lat - t[3];
            return new PointF((float)((lon * t[5] - t[2] * lat) / det), (float)((t[1] * lat - t[4] * lon) / det));
        }
    }
}
