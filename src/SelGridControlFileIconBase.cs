/*
 * Concrete selectable grid control for FileIconView rows, through an empty intermediate base.
 */
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator
{
    class SelGridControlFileIconBase : SelectableGridControl<FileIconView>
    {
    }
    
    class SelGridControlFileIcon : SelGridControlFileIconBase
    {
    }
}
