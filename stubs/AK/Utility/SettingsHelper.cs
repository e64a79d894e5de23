// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.IO;
using System.Reflection;

namespace AK.Utility
{
    /// <summary>
    /// The program's folder and its per-user settings folder (application data / program name).
    /// </summary>
    public static class SettingsHelper
    {
        private static Assembly MainAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? typeof(SettingsHelper).Assembly; }
        }

        public static string GetExePath()
        {
            return Path.GetDirectoryName(MainAssembly.Location);
        }

        public static string GetSettingsFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                MainAssembly.GetName().Name);
        }

        public static void EnsureSettingsFolderExists()
        {
            Directory.CreateDirectory(GetSettingsFolder());
        }

        public static string GetSettingsFilePath(string fileName)
        {
            return Path.Combine(GetSettingsFolder(), fileName);
        }
    }
}
