// Stand-in for MngImg, an outside GDAL helper that no package registry serves. It keeps the one
// member IndoorMapCreator calls. Nothing in this project loads GDAL; this only sets the environment
// variables GDAL reads, pointing at its folders under the program folder.
using System;
using System.IO;

namespace MngImg
{
    public static class EnvironmentalGdal
    {
        private static bool _isSet;

        /// <summary>
        /// Sets GDAL_DATA and GDAL_DRIVER_PATH to the gdal folder under programPath, once.
        /// </summary>
        public static void MakeEnvironment(string programPath)
        {
            if (_isSet) return;
            Environment.SetEnvironmentVariable("GDAL_DATA", Path.Combine(programPath, "gdal", "data"));
            Environment.SetEnvironmentVariable("GDAL_DRIVER_PATH", Path.Combine(programPath, "gdal", "plugins"));
            _isSet = true;
        }
    }
}
