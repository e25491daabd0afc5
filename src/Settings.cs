namespace IndoorMapping
{
    /// <summary>
    /// The thresholds of bad, average and good signal levels and the color of each.
    /// </summary>
    public class Settings
    {
        public double GoodValue { get; set; } = -60;
        public double AverageValue { get; set; } = -75;
        public double BadValue { get; set; } = -90;

        public ColorType.Enum GoodColor { get; set; } = ColorType.Enum.Green;
        public ColorType.Enum AverageColor { get; set; } = ColorType.Enum.Yellow;
        public ColorType.Enum BadColor { get; set; } = ColorType.Enum.Red;
    }
}
