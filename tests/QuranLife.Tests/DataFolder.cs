using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace QuranLife.Tests
{
    /// <summary>Points LocalApplicationData (XDG_DATA_HOME) at a fresh folder for the whole test run.</summary>
    static class DataFolder
    {
        [ModuleInitializer]
        internal static void Init()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewFolder());
        }

        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "quranlife-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
