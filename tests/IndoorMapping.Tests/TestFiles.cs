using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using MapConvert;

// libgdiplus draws text through Pango, which is not safe to use from two threads at once, so the
// test classes, each with its own forms, run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IndoorMapping.Tests
{
    /// <summary>
    /// Floor plans, GPX files and conversions made in a fresh folder for each test.
    /// </summary>
    internal static class TestFiles
    {
        public const string GPX = @"<gpx version=""1.1"" creator=""survey"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <wpt lat=""52.0001"" lon=""4.0002""><time>2026-05-01T10:15:00Z</time><extensions><level unit=""dBm"">-71.5</level></extensions></wpt>
  <wpt lat=""0"" lon=""0""><time>2026-05-01T10:16:00Z</time><extensions><level unit=""dBm"">-80</level><map>office</map><x>0.25</x><y>0.4</y></extensions></wpt>
</gpx>";

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "IndoorMappingTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A floor plan whose left half is red and right half blue.
        /// </summary>
        public static string Image(string folder, int width, int height)
        {
            string path = Path.Combine(folder, "office.png");
            using (var image = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.Blue);
                graphics.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
                image.Save(path, ImageFormat.Png);
            }
            return path;
        }

        public static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs the converter as IndoorMapCreator does and waits for its result; progress is the
        /// highest percentage it reported.
        /// </summary>
        public static ConvertErrors Convert(IndoorMapConverter converter, out int progress)
        {
            var done = new ManualResetEventSlim();
            object result = null;
            int last = 0;
            converter.ConversionProgressChanged += (sender, e) => last = Math.Max(last, e.ProgressPercentage);
            converter.ConversionCompleted += (sender, e) => { result = e.Result; done.Set(); };
            converter.BeginConvert();
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException();
            Thread.Sleep(100);
            progress = last;
            return (ConvertErrors)result;
        }

        /// <summary>
        /// A converter set up as the creator sets it up for a GPS map of the given image.
        /// </summary>
        public static IndoorMapConverter GpsConverter(string image, string output, int width, int height)
        {
            var converter = new IndoorMapConverter { UseGPS = true };
            converter.SetInputImage(image);
            converter.SetOutputPath(output);
            converter.SetOriginalImageSize(width, height);
            return converter;
        }
    }
}
