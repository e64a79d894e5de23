/*
 * Holds one file's display data (thumbnail, name, extension and last write time) and rebuilds its
 * file name as Name + Ext. Ext therefore carries its own dot; for example, "report" + ".pdf"
 * combined with "C:\docs" gives C:\docs\report.pdf.
 */
using System.Drawing;
using System.IO;

namespace FilePageNavigator
{
    public class FileIcon
    {
        public Image Image { get; set; }
        public string Name { get; set; }
        public string Ext { get; set; }
        public System.DateTime LastWriteTime { get; set; }

        public string GetFullFileName(string dirPath)
        {
            return Path.Combine(dirPath, GetFileName());
        }

        public string GetFileName()
        {
            return Name + Ext;
        }
    }
}
