/*
 * Runs IndoorMapConverter through TestFiles.Convert and checks what it leaves in the output
 * folder. An indoor map gets a copied image and map.idm. A GPS map gets tiles, map.prj and a
 * doc.kml whose tile corners follow the three reference points. Points that fix no map, a missing
 * image and a zero size are each refused with their own ConvertErrors value, and no map.prj is
 * written.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MapConvert;
using Xunit;

namespace IndoorMapping.Tests
{
    public class IndoorMapConverterTests
    {
        [Fact]
        public void IndoorMapCopiesTheImageAndWritesMapIdm()
        {
            string input = TestFiles.NewFolder(), output = TestFiles.NewFolder();
            var converter = new IndoorMapConverter { UseGPS = false };
            converter.SetInputImage(TestFiles.Image(input, 120, 80));
            converter.SetOutputPath(output);
            // An indoor map needs no reference points, and map.idm shows these sizes as its width
            // and height.
            converter.SetOriginalImageSize(120, 80);

            Assert.Equal(ConvertErrors.NoError, TestFiles.Convert(converter, out int progress));
            Assert.Equal(100, progress);
            Assert.True(File.Exists(Path.Combine(output, "office.png")));
            Assert.Equal(new[] { "name=office", "image=office.png", "width=120", "height=80" }, File.ReadAllLines(Path.Combine(output, "map.idm")));
        }

        [Fact]
        public void GpsMapWritesTilesPrjAndKmlMatchingTheReferencePoints()
        {
            string input = TestFiles.NewFolder(), output = TestFiles.NewFolder();
            var converter = TestFiles.GpsConverter(TestFiles.Image(input, 600, 300), output, 600, 300);
            // Point 1 is the top-left, 2 the top-right and 3 the bottom-left corner. 600 pixels
            // span 0.006 degrees of longitude and 300 pixels span 0.003 of latitude, so one pixel
            // is 0.00001 degrees each way.
            converter.SetReferencePoint(1, 0, 0, 52.003, 4.0);
            converter.SetReferencePoint(2, 600, 0, 52.003, 4.006);
            converter.SetReferencePoint(3, 0, 300, 52.0, 4.0);

            Assert.Equal(ConvertErrors.NoError, TestFiles.Convert(converter, out int progress));
            Assert.Equal(100, progress);

            // 600 x 300 halves to 300 x 150, then to 150 x 75, which fits one tile: levels 0 to 2.
            string[] prj = File.ReadAllLines(Path.Combine(output, "map.prj"));
            Assert.Equal(new[] { "name=office", "width=600", "height=300", "tilesize=256", "minzoom=0", "maxzoom=2" }, prj.Take(6));
            // Tiles are stored as tiles/level/column/row.png. Column 2, row 1 of level 2 holds
            // pixels 512 to 600 by 256 to 300, which makes 88 x 44.
            using (var edge = Image.FromFile(Path.Combine(output, "tiles", "2", "2", "1.png")))
                Assert.Equal(new Size(88, 44), edge.Size);
            // Level 0 holds the whole image at a quarter of its size in one tile.
            using (var top = Image.FromFile(Path.Combine(output, "tiles", "0", "0", "0.png")))
                Assert.Equal(new Size(150, 75), top.Size);
            Assert.False(File.Exists(Path.Combine(output, "tiles", "0", "1", "0.png")));

            XNamespace kml = "http://www.opengis.net/kml/2.2";
            var overlays = XDocument.Load(Path.Combine(output, "doc.kml")).Descendants(kml + "GroundOverlay").ToList();
            // Six is the 3 x 2 tiles of level 2, that is 600 / 256 and 300 / 256 rounded up.
            Assert.Equal(6, overlays.Count);
            var last = overlays.Single(o => o.Descendants(kml + "href").Single().Value == "tiles/2/2/1.png");
            var corners = last.Descendants(kml + "coordinates").Single().Value.Split(' ')
                .Select(c => c.Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // Lower-left, lower-right, upper-right, upper-left of pixels 512..600 x 256..300.
            double[][] expected = { new[] { 4.00512, 52.0 }, new[] { 4.006, 52.0 }, new[] { 4.006, 52.00044 }, new[] { 4.00512, 52.00044 } };
            // At 0.00001 degrees a pixel, x 512 gives 4.0 + 0.00512 = 4.00512, y 256 gives 52.003
            // - 0.00256 = 52.00044, and y 300 gives 52.0; each corner lists longitude, then
            // latitude.
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(expected[i][0], corners[i][0], 9);
                Assert.Equal(expected[i][1], corners[i][1], 9);
            }
        }

        /// <summary>
        /// In the third case point 3 lies below point 1 yet further north, so the map would be
        /// mirrored; in the fourth all three points share one latitude.
        /// </summary>
        [Theory]
        [InlineData(5, 0, 0, 300, 51.99, ConvertErrors.PointsTooClose)]         // points 1 and 2 five pixels apart
        [InlineData(100, 100, 200, 200, 51.99, ConvertErrors.PointsTooClose)]   // all three on one line
        [InlineData(300, 0, 0, 300, 52.01, ConvertErrors.PointsInvalidDirection)] // latitude grows downwards: mirrored
        [InlineData(300, 0, 0, 300, 52.0, ConvertErrors.AssociateUnknownError)] // one latitude for all three: no map
        public void ReferencePointsThatGiveNoMapAreRefused(double x2, double y2, double x3, double y3, double lat3, ConvertErrors error)
        {
            string input = TestFiles.NewFolder(), output = TestFiles.NewFolder();
            var converter = TestFiles.GpsConverter(TestFiles.Image(input, 400, 400), output, 400, 400);
            converter.SetReferencePoint(1, 0, 0, 52.0, 4.0);
            converter.SetReferencePoint(2, x2, y2, 52.0, 4.01);
            converter.SetReferencePoint(3, x3, y3, lat3, 4.0);

            Assert.Equal(error, TestFiles.Convert(converter, out _));
            // A refused conversion leaves no map.prj behind.
            Assert.False(File.Exists(Path.Combine(output, "map.prj")));
        }

        [Fact]
        public void MissingImageAndEmptySizeAreRefused()
        {
            string output = TestFiles.NewFolder();
            var missing = TestFiles.GpsConverter(Path.Combine(output, "none.png"), output, 10, 10);
            Assert.Equal(ConvertErrors.NoInputFile, TestFiles.Convert(missing, out _));

            // The reference points are valid here, so only the zero size is left to refuse.
            var empty = TestFiles.GpsConverter(TestFiles.Image(TestFiles.NewFolder(), 400, 400), output, 0, 0);
            empty.SetReferencePoint(1, 0, 0, 52.0, 4.0);
            empty.SetReferencePoint(2, 300, 0, 52.0, 4.01);
            empty.SetReferencePoint(3, 0, 300, 51.99, 4.0);
            Assert.Equal(ConvertErrors.TileNoSize, TestFiles.Convert(empty, out _));
        }
    }
}
