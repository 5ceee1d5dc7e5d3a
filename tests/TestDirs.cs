using System;
using System.IO;

namespace Tests
{
    /// <summary>Fresh temporary folders for the tests.</summary>
    internal static class TestDirs
    {
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "posclient-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The shared output folder, where every part is built.</summary>
        public static string Out => AppDomain.CurrentDomain.BaseDirectory;
    }
}
