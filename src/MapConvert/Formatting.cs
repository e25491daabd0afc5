using System;
using System.Globalization;

namespace MapConvert
{
    /// <summary>
    /// Reads and writes latitudes and longitudes as the screens show them.
    /// </summary>
    public static class Formatting
    {
        private static readonly char[] Separators = { ' ', '°', 'º', '\'', '"' };

        /// <summary>
        /// Reads [-]dd.dddddd, dd° mm.mmmm' N or dd° mm' ss.sss" N (E or W for a longitude; the
        /// symbols may be left out) as decimal degrees, S and W negative. Throws a FormatException
        /// on other characters and an ArgumentOutOfRangeException beyond 90 degrees of latitude or
        /// 180 of longitude.
        /// </summary>
        public static double ParseCoordinateToDecDeg(string text, bool latitude)
        {
            string entry = text.Trim().ToUpperInvariant();
            double sign = 1;
            if (entry.Length > 0 && char.IsLetter(entry[entry.Length - 1]))
            {
                char hemisphere = entry[entry.Length - 1];
                if ((latitude ? "NS" : "EW").IndexOf(hemisphere) < 0) throw new FormatException(text);
                if (hemisphere == 'S' || hemisphere == 'W') sign = -1;
                entry = entry.Substring(0, entry.Length - 1);
            }
            if (entry.StartsWith("-"))
            {
                sign = -sign;
                entry = entry.Substring(1);
            }

            string[] parts = entry.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Length > 3) throw new FormatException(text);

            double degrees = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                double part = double.Parse(parts[i], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                if (i > 0 && part >= 60) throw new FormatException(text);
                degrees += part / Math.Pow(60, i);
            }

            if (degrees > (latitude ? 90 : 180)) throw new ArgumentOutOfRangeException(nameof(text), text, "Coordinate out of range");
            return sign * degrees;
        }

        /// <summary>
        /// Rewrites an entry in the normal form of FormatDegMinCoordinates, or returns "" where the
        /// entry is no coordinate.
        /// </summary>
        public static string ForceCoordinateFormat(string text, bool latitude)
        {
            try
            {
                return FormatDegMinCoordinates(ParseCoordinateToDecDeg(text, latitude), latitude, true);
            }
            catch (FormatException)
            {
                return "";
            }
            catch (ArgumentOutOfRangeException)
            {
                return "";
            }
        }

        /// <summary>
        /// Degrees and decimal minutes with the hemisphere letter, e.g. 52° 05.1234' N, with or
        /// without the degree and minute symbols.
        /// </summary>
        public static string FormatDegMinCoordinates(double value, bool latitude, bool symbols)
        {
            // Counted in ten-thousandths of a minute, so a rounding to 60 minutes carries over.
            long units = (long)Math.Round(Math.Abs(value) * 600000);
            string hemisphere = latitude ? (value < 0 ? "S" : "N") : (value < 0 ? "W" : "E");
            return string.Format(CultureInfo.InvariantCulture, symbols ? "{0}° {1:00.0000}' {2}" : "{0} {1:00.0000} {2}",
                (units / 600000).ToString(latitude ? "00" : "000"), (units % 600000) / 10000.0, hemisphere);
        }
    }
}
