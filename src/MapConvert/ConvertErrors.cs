namespace MapConvert
{
    /// <summary>
    /// The outcome of a conversion, carried by IndoorMapConverter.ConversionCompleted as e.Result.
    /// </summary>
    public enum ConvertErrors
    {
        NoError,
        NoInputFile,
        // Step 1 of 5: the transform from the three reference points.
        PointsTooClose,
        PointsInvalidDirection,
        AssociateUnknownError,
        // Step 2: the tile pyramid.
        TileNoSize,
        TileExecutionFault,
        // Step 3: map.prj (and, without GPS, the copied image and map.idm).
        AddOutputUnknownError,
        // Step 4: doc.kml.
        GenerateKMLSetNoValueS
    }
}
