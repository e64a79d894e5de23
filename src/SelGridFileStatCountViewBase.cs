/*
 * Concrete selectable grid control for FileStatCountView rows, through an empty intermediate base.
 */
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator
{
    class SelGridFileStatCountViewBase : SelectableGridControl<FileStatCountView>
    {
    }
    
    class SelGridFileStatCountView : SelGridFileStatCountViewBase
    {
    }
}
