using System;

namespace FilePageNavigator
{
    /// <summary>
    /// One opening of a file, as kept in OpenFiles.xml.
    /// </summary>
    public class FileStatView
    {
        public string FileName { get; set; }
        public string DirPath { get; set; }
        public DateTime OpenDate { get; set; }
    }
}
