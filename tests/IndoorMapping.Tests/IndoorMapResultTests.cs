/*
 * Checks IndoorMapResult on maps made by the real converter. It covers loading map.idm and
 * map.prj, placing GPX waypoints, joining GPS tiles into layers, the check for real and virtual
 * points mixed, CSV export, and refusing files that are no map or no GPX. CreatedMap is shared
 * with the viewer tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using MapConvert;
using Xunit;

namespace IndoorMapping.Tests
{
    public class IndoorMapResultTests
    {
        /// <summary>
        /// Makes a map as the creator does, into a new folder, and returns that folder.
        /// </summary>
        internal static string CreatedMap(bool gps, int width, int height)
        {
            string output = TestFiles.NewFolder();
            // Whatever the size, the corners span 0.006 degrees of longitude and 0.003 of
            // latitude; for 600 x 300 that is 0.00001 degrees a pixel.
            var converter = TestFiles.GpsConverter(TestFiles.Image(TestFiles.NewFolder(), width, height), output, width, height);
            converter.UseGPS = gps;
            converter.SetReferencePoint(1, 0, 0, 52.003, 4.0);
            converter.SetReferencePoint(2, width, 0, 52.003, 4.006);
            converter.SetReferencePoint(3, 0, height, 52.0, 4.0);
            Assert.Equal(ConvertErrors.NoError, TestFiles.Convert(converter, out _));
            return output;
        }

        [Fact]
        public void IndoorMapPlacesVirtualPointsAndExportsThemToCsv()
        {
            string map = CreatedMap(false, 1200, 800);
            var result = new IndoorMapResult();

            Assert.True(result.LoadMapFile(Path.Combine(map, "map.idm")));
            Assert.True(result.IsIndoorMap);
            Assert.Equal(Path.Combine(map, "office.png"), result.ImageLocation);
            result.ParseGPX(TestFiles.Write(map, "survey.gpx", TestFiles.GPX));

            Assert.False(result.CoordinateSystemMix());
            // The virtual point's x 0.25 and y 0.4 are fractions of the image: 0.25 x 1200 = 300
            // and 0.4 x 800 = 320. The real point is not placed on an indoor map and stays at 0,
            // 0.
            Assert.Equal(new[] { 0, 300 }, result.Gpx.Waypoints.Select(wp => wp.X));
            Assert.Equal(new[] { 0, 320 }, result.Gpx.Waypoints.Select(wp => wp.Y));
            string csv = Path.Combine(map, "survey.csv");
            result.ExportToCSV(csv);
            // Each row fills latitude and longitude for a real point, or X and Y for a virtual
            // one, and leaves the other pair empty.
            Assert.Equal(new[] {
                "Index,Latitude,Longitude,X,Y,Level,Unit,Time",
                "1,52.0001,4.0002,,,-71.5,dBm,2026-05-01T10:15:00Z",
                "2,,,300,320,-80,dBm,2026-05-01T10:16:00Z" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void GpsMapJoinsTilesAndPlacesRealPointsOnEveryLevel()
        {
            string map = CreatedMap(true, 600, 300);
            var result = new IndoorMapResult();
            Assert.True(result.LoadMapFile(Path.Combine(map, "map.prj")));
            Assert.True(result.HasRealGPS);
            Assert.Equal(2, result.MaxZoomLevel - result.MinZoomLevel);

            result.ParseGPX(TestFiles.Write(map, "survey.gpx", TestFiles.GPX.Replace("lat=\"52.0001\" lon=\"4.0002\"", "lat=\"52.0015\" lon=\"4.001\"")));
            var real = result.Gpx.Waypoints[0];
            // -1 joins the tiles of the finest level into the full 600 x 300 image, with a red
            // left half and a blue right half.
            using (var full = (Bitmap)result.GetImageLayer(-1))
            {
                Assert.Equal(new Size(600, 300), full.Size);
                Assert.Equal(Color.Red.ToArgb(), full.GetPixel(299, 299).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), full.GetPixel(599, 299).ToArgb());
            }
            // Longitude 4.001 is 0.001 / 0.00001 = 100 pixels right of 4.0, and latitude 52.0015
            // is 150 pixels below 52.003.
            Assert.Equal(new Point(100, 150), new Point(real.X, real.Y));

            using (var coarse = result.GetImageLayer(1))
                Assert.Equal(new Size(300, 150), coarse.Size);
            // Fetching layer 1 at half size moves the placed point to half its pixel position.
            Assert.Equal(new Point(50, 75), new Point(real.X, real.Y));
            Assert.Equal(0, result.Gpx.Waypoints[1].X);
            Assert.Equal(0, result.NrPointsOutsideMap);

            // Without its map element the second point is real, at latitude and longitude 0, far
            // off the map.
            result.ParseGPX(TestFiles.Write(map, "outside.gpx", TestFiles.GPX.Replace("<map>office</map>", "")));
            Assert.Equal(1, result.NrPointsOutsideMap);
        }

        [Fact]
        public void AGpxWithNoPointOfTheMapsKindIsAMixUntilOneIsCleared()
        {
            var result = new IndoorMapResult();
            Assert.True(result.LoadMapFile(Path.Combine(CreatedMap(false, 100, 100), "map.idm")));
            string folder = TestFiles.NewFolder();
            result.ParseGPX(TestFiles.Write(folder, "real.gpx", TestFiles.GPX.Replace("<map>office</map>", "")));

            Assert.True(result.GPXHasRealWaypoints);
            Assert.False(result.GPXHasVirtualWaypoints);
            // The indoor map takes only virtual points, so a GPX holding only real ones is
            // reported as a mix.
            Assert.True(result.CoordinateSystemMix());

            result.ClearMap();
            Assert.False(result.CoordinateSystemMix());
            result.ClearGPX();
            Assert.Null(result.Gpx);
        }

        [Fact]
        public void FilesThatAreNoMapOrNoGpxAreRefused()
        {
            string folder = TestFiles.NewFolder();
            var result = new IndoorMapResult();
            string gpx = TestFiles.Write(folder, "survey.gpx", TestFiles.GPX);

            // A GPX file, a map.idm without its height and a map.prj whose transform has two
            // numbers are all refused, and none of them leaves a map loaded.
            Assert.False(result.LoadMapFile(gpx));
            Assert.False(result.LoadMapFile(TestFiles.Write(folder, "map.idm", "name=office\nimage=office.png\nwidth=12")));
            Assert.False(result.LoadMapFile(TestFiles.Write(folder, "map.prj", "name=office\nwidth=1\nheight=1\ntilesize=256\nminzoom=0\nmaxzoom=0\ntransform=1,2")));
            Assert.False(result.MapIsLoaded);

            Assert.ThrowsAny<Exception>(() => result.ParseGPX(Path.Combine(folder, "map.idm")));
            // A kml root is refused with a FormatException even though it holds a wpt, and a
            // waypoint without a level fails as well.
            Assert.Throws<FormatException>(() => result.ParseGPX(TestFiles.Write(folder, "doc.kml", "<kml><wpt lat=\"1\" lon=\"1\"/></kml>")));
            Assert.ThrowsAny<Exception>(() => result.ParseGPX(TestFiles.Write(folder, "nolevel.gpx", TestFiles.GPX.Replace("<level unit=\"dBm\">-80</level>", ""))));
            Assert.False(result.GPXIsLoaded);
        }
    }
}
