using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MapConvert
{
    /// <summary>
    /// Turns a floor-plan image into a map in the background: a copy of the image with map.idm, or,
    /// with UseGPS, a tile pyramid with map.prj and doc.kml placed by three reference points.
    /// </summary>
    public class IndoorMapConverter
    {
        public const int TILESIZE = 256;

        /// <summary>
        /// Reference points closer than this, in pixels of the full-size image, are refused.
        /// </summary>
        private const double MINPOINTDISTANCE = 10;

        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerReportsProgress = true };
        private string _inputImage = "";
        private string _outputPath = "";
        private int _width;
        private int _height;

        // Reference points 1 to 3 at index 0 to 2.
        private readonly double[] _x = new double[3];
        private readonly double[] _y = new double[3];
        private readonly double[] _lat = new double[3];
        private readonly double[] _lon = new double[3];

        /// <summary>
        /// a, b, c, d, e, f of lon = a + b*x + c*y and lat = d + e*x + f*y.
        /// </summary>
        private double[] _transform;

        public event ProgressChangedEventHandler ConversionProgressChanged;
        public event RunWorkerCompletedEventHandler ConversionCompleted;

        public bool UseGPS { get; set; }

        public IndoorMapConverter()
        {
            _worker.DoWork += (sender, e) => e.Result = Run();
            _worker.ProgressChanged += (sender, e) => ConversionProgressChanged?.Invoke(this, e);
            _worker.RunWorkerCompleted += (sender, e) => ConversionCompleted?.Invoke(this, e);
        }

        public void SetInputImage(string path)
        {
            _inputImage = path;
        }

        public void SetOutputPath(string folder)
        {
            _outputPath = folder;
        }

        public void SetOriginalImageSize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        /// <summary>
        /// Point n (1 to 3) at pixel x, y of the full-size image lies at lat, lon in decimal degrees.
        /// </summary>
        public void SetReferencePoint(int n, double x, double y, double lat, double lon)
        {
            _x[n - 1] = x;
            _y[n - 1] = y;
            _lat[n - 1] = lat;
            _lon[n - 1] = lon;
        }

        /// <summary>
        /// Starts the conversion; ConversionCompleted reports its ConvertErrors.
        /// </summary>
        public void BeginConvert()
        {
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// The width or height of a level that lies levelsBelowMax levels under the full size: the
        /// full size halved that many times, rounded up.
        /// </summary>
        public static int LevelSize(int fullSize, int levelsBelowMax)
        {
            return ((fullSize - 1) >> levelsBelowMax) + 1;
        }

        private ConvertErrors Run()
        {
            if (!File.Exists(_inputImage)) return ConvertErrors.NoInputFile;
            string name = Path.GetFileNameWithoutExtension(_inputImage);

            if (!UseGPS)
            {
                string imageName = Path.GetFileName(_inputImage);
                string copy = Path.Combine(_outputPath, imageName);
                try
                {
                    if (Path.GetFullPath(copy) != Path.GetFullPath(_inputImage)) File.Copy(_inputImage, copy, true);
                    File.WriteAllLines(Path.Combine(_outputPath, "map.idm"), new[] {
                        "name=" + name, "image=" + imageName, "width=" + _width, "height=" + _height });
                }
                catch (Exception)
                {
                    return ConvertErrors.AddOutputUnknownError;
                }
                _worker.ReportProgress(100);
                return ConvertErrors.NoError;
            }

            ConvertErrors result = SolveTransform();
            if (result != ConvertErrors.NoError) return result;
            _worker.ReportProgress(20);

            if (_width == 0 || _height == 0) return ConvertErrors.TileNoSize;
            int maxZoom;
            try
            {
                maxZoom = CutTiles();
            }
            catch (Exception)
            {
                return ConvertErrors.TileExecutionFault;
            }
            _worker.ReportProgress(40);

            try
            {
                File.WriteAllLines(Path.Combine(_outputPath, "map.prj"), new[] {
                    "name=" + name, "width=" + _width, "height=" + _height, "tilesize=" + TILESIZE,
                    "minzoom=0", "maxzoom=" + maxZoom,
                    "transform=" + string.Join(",", _transform.Select(v => v.ToString("R", CultureInfo.InvariantCulture))) });
            }
            catch (Exception)
            {
                return ConvertErrors.AddOutputUnknownError;
            }
            _worker.ReportProgress(60);

            try
            {
                WriteKml(name, maxZoom);
            }
            catch (Exception)
            {
                return ConvertErrors.GenerateKMLSetNoValueS;
            }
            _worker.ReportProgress(80);

            _worker.ReportProgress(100);
            return ConvertErrors.NoError;
        }

        /// <summary>
        /// Solves the transform exactly from the three reference points.
        /// </summary>
        private ConvertErrors SolveTransform()
        {
            for (int i = 0; i < 3; i++)
            {
                int j = (i + 1) % 3;
                if (Math.Sqrt(Math.Pow(_x[j] - _x[i], 2) + Math.Pow(_y[j] - _y[i], 2)) < MINPOINTDISTANCE)
                    return ConvertErrors.PointsTooClose;
            }

            // Zero when the three points lie on one line.
            double det = (_x[1] - _x[0]) * (_y[2] - _y[0]) - (_x[2] - _x[0]) * (_y[1] - _y[0]);
            if (det == 0) return ConvertErrors.PointsTooClose;

            _transform = SolvePlane(_lon, det).Concat(SolvePlane(_lat, det)).ToArray();

            // Pixel y grows downwards while latitude grows upwards, so an unmirrored map has a
            // negative determinant; zero or NaN means the coordinates give no map at all.
            double direction = _transform[1] * _transform[5] - _transform[2] * _transform[4];
            if (direction > 0) return ConvertErrors.PointsInvalidDirection;
            if (!(direction < 0)) return ConvertErrors.AssociateUnknownError;
            return ConvertErrors.NoError;
        }

        /// <summary>
        /// The constant, x and y factors of the plane through the values v of the three points.
        /// </summary>
        private double[] SolvePlane(double[] v, double det)
        {
            double dx = ((v[1] - v[0]) * (_y[2] - _y[0]) - (v[2] - v[0]) * (_y[1] - _y[0])) / det;
            double dy = ((_x[1] - _x[0]) * (v[2] - v[0]) - (_x[2] - _x[0]) * (v[1] - v[0])) / det;
            return new[] { v[0] - dx * _x[0] - dy * _y[0], dx, dy };
        }

        /// <summary>
        /// Writes tiles/{z}/{x}/{y}.png for every level and returns the highest level.
        /// </summary>
        private int CutTiles()
        {
            // The lowest level is the first whose image fits in one tile.
            int maxZoom = 0;
            while (LevelSize(Math.Max(_width, _height), maxZoom) > TILESIZE) maxZoom++;

            using (var image = Image.FromFile(_inputImage))
            {
                for (int zoom = maxZoom; zoom >= 0; zoom--)
                {
                    int width = LevelSize(_width, maxZoom - zoom);
                    int height = LevelSize(_height, maxZoom - zoom);
                    using (var layer = new Bitmap(image, width, height))
                    {
                        for (int tileX = 0; tileX * TILESIZE < width; tileX++)
                        {
                            string folder = Path.Combine(_outputPath, "tiles", zoom.ToString(), tileX.ToString());
                            Directory.CreateDirectory(folder);
                            for (int tileY = 0; tileY * TILESIZE < height; tileY++)
                            {
                                var area = new Rectangle(tileX * TILESIZE, tileY * TILESIZE,
                                    Math.Min(TILESIZE, width - tileX * TILESIZE), Math.Min(TILESIZE, height - tileY * TILESIZE));
                                using (var tile = layer.Clone(area, layer.PixelFormat))
                                {
                                    tile.Save(Path.Combine(folder, tileY + ".png"), ImageFormat.Png);
                                }
                            }
                        }
                    }
                }
            }
            return maxZoom;
        }

        /// <summary>
        /// Writes doc.kml with one GroundOverlay per tile of the highest level.
        /// </summary>
        private void WriteKml(string name, int maxZoom)
        {
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            XNamespace gx = "http://www.google.com/kml/ext/2.2";
            var document = new XElement(kml + "Document", new XElement(kml + "name", name));

            for (int tileX = 0; tileX * TILESIZE < _width; tileX++)
            {
                for (int tileY = 0; tileY * TILESIZE < _height; tileY++)
                {
                    int left = tileX * TILESIZE, top = tileY * TILESIZE;
                    int right = Math.Min(left + TILESIZE, _width), bottom = Math.Min(top + TILESIZE, _height);
                    string corners = string.Join(" ", Corner(left, bottom), Corner(right, bottom), Corner(right, top), Corner(left, top));
                    document.Add(new XElement(kml + "GroundOverlay",
                        new XElement(kml + "name", tileX + "/" + tileY),
                        new XElement(kml + "Icon", new XElement(kml + "href", "tiles/" + maxZoom + "/" + tileX + "/" + tileY + ".png")),
                        new XElement(gx + "LatLonQuad", new XElement(kml + "coordinates", corners))));
                }
            }

            new XDocument(new XElement(kml + "kml", new XAttribute(XNamespace.Xmlns + "gx", gx), document))
                .Save(Path.Combine(_outputPath, "doc.kml"));
        }

        /// <summary>
        /// "lon,lat" of pixel x, y of the full-size image.
        /// </summary>
        private string Corner(int x, int y)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R}",
                _transform[0] + _transform[1] * x + _transform[2] * y, _transform[3] + _transform[4] * x + _transform[5] * y);
        }
    }
}
