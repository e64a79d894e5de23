using System.Windows.Forms;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    /// <summary>
    /// Binds the placeable selectable grid to FolderTagView rows, adding nothing.
    /// </summary>
    public class DynPlaceableSelGridControlFolderTagBase : DynPlaceableSelGridControl<FolderTagView>
    { }
}
