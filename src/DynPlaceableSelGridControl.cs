/*
 * A selectable grid control exposing its grid and itself through IDynPlaceable, with a virtual
 * layout step that fixes row selection, header width and column editability.
 */
using AK.WinForms.Utility.UserControls;
using AK.Utility;
using System.Windows.Forms;
using System.Linq;

namespace FilePageNavigator
{
    public class DynPlaceableSelGridControl<T> : SelectableGridControl<T>, IDynPlaceable where T : class, ISelectable
    {
        //---------------------------------------------------------------------------
        DataGridView IDynPlaceable.DataGrid { get { return DataGrid; } }
        public Control Uc { get { return this; } }

        //---------------------------------------------------------------------------
        public virtual void IniLayout()
        {
            DataGrid.AllowUserToAddRows = false;
            DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGrid.RowHeadersWidth = 24;

            try
            {
                // Only the column shown first stays editable, every other becomes read-only; any
                // exception here is swallowed so layout still completes.
                foreach (DataGridViewColumn col in DataGrid.Columns.Cast<DataGridViewColumn>().Where(col => col.DisplayIndex != 0))
                    col.ReadOnly = true;
            }
            catch (System.Exception) { }
        }
    }
}
