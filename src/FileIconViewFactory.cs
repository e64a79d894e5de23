using System.IO;

namespace FilePageNavigator
{
    /// <summary>
    /// Makes the grid row of a file: its name without the extension, the extension with its dot
    /// and the time of the last write. The image is set later from the images of the folder.
    /// </summary>
    public static class FileIconViewFactory
    {
        public static FileIconView CreateByFileInfo(FileInfo fi)
        {
            return new FileIconView
            {
                Name = Path.GetFileNameWithoutExtension(fi.Name),
                Ext = fi.Extension,
                LastWriteTime = fi.LastWriteTime
            };
        }
    }
}
