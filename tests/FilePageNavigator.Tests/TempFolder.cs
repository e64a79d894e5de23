/*
 * Gives each test its own folder, with a unique name under the system temp path. The folder is
 * created in the constructor and deleted with everything in it on Dispose. Sub makes subfolders
 * inside it, and the static Write and Read combine any folder with a file name.
 */
using System;
using System.IO;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// A temporary folder with files in it, deleted with the test.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        public string Path { get; }

        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fpn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Sub(string name)
        {
            return Directory.CreateDirectory(System.IO.Path.Combine(Path, name)).FullName;
        }

        public static string Write(string folder, string name, string text)
        {
            var file = System.IO.Path.Combine(folder, name);
            File.WriteAllText(file, text);
            return file;
        }

        public static string Read(string folder, string name)
        {
            return File.ReadAllText(System.IO.Path.Combine(folder, name));
        }

        public void Dispose()
        {
            // An IOException while deleting is ignored, so a file still held open leaves the
            // folder behind instead of failing the test.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
