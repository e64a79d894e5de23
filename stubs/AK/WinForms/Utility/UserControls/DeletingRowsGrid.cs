// Stand-in for Windows behaviour of a DataGridView under Mono: Mono's grid removes the selected rows on the
// Delete key without raising UserDeletingRow, and raises SelectionChanged only before they go.
using System;
using System.Linq;
using System.Windows.Forms;

namespace AK.WinForms.Utility.UserControls
{
    /// <summary>
    /// The Delete key asks UserDeletingRow for each selected row and removes only the rows that it
    /// does not cancel, then tells of the changed selection, as WinForms does on Windows.
    /// </summary>
    public class DeletingRowsGrid : DataGridView
    {
        protected override bool ProcessDataGridViewKey(KeyEventArgs ke)
        {
            if (ke.KeyCode != Keys.Delete)
                return base.ProcessDataGridViewKey(ke);
            if (!AllowUserToDeleteRows || IsCurrentCellInEditMode || SelectedRows.Count == 0)
                return false;
            bool removed = false;
            foreach (var row in SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList())
            {
                var e = new DataGridViewRowCancelEventArgs(row);
                OnUserDeletingRow(e);
                if (e.Cancel || row.DataGridView != this)
                    continue;
                Rows.Remove(row);
                OnUserDeletedRow(new DataGridViewRowEventArgs(row));
                removed = true;
            }
            if (removed)
                OnSelectionChanged(EventArgs.Empty);
            return true;
        }
    }
}
