namespace IndoorMapping
{
    /// <summary>
    /// One row of the viewer's GPX table; the grid's columns bind to these properties.
    /// </summary>
    public class GPXInfoType
    {
        public GPXInfoType(string index, string pos1, string pos2, string level, string levelunit, string time)
        {
            Index = index;
            Pos1 = pos1;
            Pos2 = pos2;
            Level = level + " " + levelunit;
            Time = time;
        }

        public string Index { get; private set; }
        public string Pos1 { get; private set; }
        public string Pos2 { get; private set; }
        public string Level { get; private set; }
        public string Time { get; private set; }
    }
}
