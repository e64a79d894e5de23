/*
 * Concrete selectable grid control for TargetFolderView rows, through an empty intermediate base.
 */
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator
{
    class SelGridTargetFolderBase : SelectableGridControl<TargetFolderView>
    {
    }
    
    class SelGridTargetFolder : SelGridTargetFolderBase
    {
    }
}
