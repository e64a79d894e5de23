using AK.Utility;

namespace FilePageNavigator
{
    /// <summary>
    /// Checked holds the tick state shown in the grid.
    /// </summary>
    public class FileIconView : FileIcon, ISelectable
    {
        public bool Checked { get; set; }
    }
}
