using System;
using AK.Utility;

namespace FilePageNavigator
{
    /// <summary>
    /// One file of the statistics grid: how many times it was opened and when last. Exists holds
    /// the same "да"/"нет" text as the exists filter combo.
    /// </summary>
    public class FileStatCountView : ISelectable
    {
        public bool Checked { get; set; }
        public string FileName { get; set; }
        public string DirPath { get; set; }
        public int Count { get; set; }
        public string Exists { get; set; }
        public DateTime LastOpenDate { get; set; }
    }
}
