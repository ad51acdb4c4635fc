using System;
using System.IO;

namespace RALTABEX.Tests
{
    /// <summary>Each test keeps the apps' preferences in a folder of its own.</summary>
    static class TestData
    {
        public static string UseFreshPreferences()
        {
            var dir = Path.Combine(Path.GetTempPath(), "raltabex-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ESSENTIALS_DATA_DIR", dir);
            return dir;
        }

        public static void Delete(string dir)
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
    }
}
