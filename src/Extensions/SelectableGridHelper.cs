/*
 * Extension methods for SelectableGridControl that reload the data source while carrying over the
 * column and direction the grid is currently sorted by. They also read that sort state as a pair
 * and set or clear the "Checked" cell from the Enter key. Each reload overload reads SortedColumn
 * and SortOrder before calling IniSource, then looks the column up again by name in the reloaded
 * grid and re-sorts. The reload overloads differ in how the new source is built (plain, with a
 * StringSortType, or with a binding-list factory) and in whether the sort goes through
 * selGrid.Sort or DataGrid.Sort.
 */
using AK.Utility;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FilePageNavigator.Extensions
{
    public static class SelectableGridHelper
    {
        #region SelectableGridControl

        /// <summary>
        /// Repaints the grid first, then recomputes the selection summary.
        /// </summary>
        public static void RefreshSelectedInfo<T>(this SelectableGridControl<T> selGrid) where T : class, ISelectable
        {
            selGrid.DataGrid.Refresh();
            selGrid.UpdateSelectedInfo();
        }

        public static void ReInitSource<T>(this SelectableGridControl<T> selGrid, List<T> source) where T : class, ISelectable
        {
            // The sort state must be captured before IniSource. The direction defaults to
            // Ascending and becomes Descending for any SortOrder other than Ascending.
            DataGridViewColumn sortedColumn = selGrid.DataGrid.SortedColumn;
            ListSortDirection direction = ListSortDirection.Ascending;
            if (sortedColumn != null)
            {
                if (selGrid.DataGrid.SortOrder == SortOrder.Ascending)
                    direction = ListSortDirection.Ascending;
                else
                    direction = ListSortDirection.Descending;
            }

            selGrid.IniSource(source);

            if (sortedColumn != null)
            {
                // The column is fetched by name from the reloaded grid rather than reusing the
                // captured column object.
                var col = selGrid.DataGrid.Columns[sortedColumn.Name];
                selGrid.Sort(col, direction);
            }
        }

        public static void ReInitSource<T>(this SelectableGridControl<T> selGrid, List<T> source, StringSortType stringSortType) where T : class, ISelectable
        {
            DataGridViewColumn sortedColumn = selGrid.DataGrid.SortedColumn;
            ListSortDirection direction = ListSortDirection.Ascending;
            if (sortedColumn != null)
            {
                if (selGrid.DataGrid.SortOrder == SortOrder.Ascending)
                    direction = ListSortDirection.Ascending;
                else
                    direction = ListSortDirection.Descending;
            }

            selGrid.IniSource(source, stringSortType);

            if (sortedColumn != null)
            {
                var col = selGrid.DataGrid.Columns[sortedColumn.Name];

                // Unlike the other overloads, this one sorts through DataGrid.Sort directly
                // instead of selGrid.Sort.
                selGrid.DataGrid.Sort(col, direction);
            }
        }

        /// <summary>
        /// The caller names the column and direction, so the grid's current sort state is ignored
        /// here.
        /// </summary>
        public static void ReInitSource<T>(this SelectableGridControl<T> selGrid, List<T> source, StringSortType stringSortType, string colName, ListSortDirection direction) where T : class, ISelectable
        {
            selGrid.IniSource(source, stringSortType);
            var col = selGrid.DataGrid.Columns[colName];
            selGrid.Sort(col, direction);
        }

        public static void ReInitSource<T>(this SelectableGridControl<T> selGrid, List<T> source, IBindingListFactory<T> factory) where T : class, ISelectable
        {
            DataGridViewColumn sortedColumn = selGrid.DataGrid.SortedColumn;
            ListSortDirection direction = ListSortDirection.Ascending;
            if (sortedColumn != null)
            {
                if (selGrid.DataGrid.SortOrder == SortOrder.Ascending)
                    direction = ListSortDirection.Ascending;
                else
                    direction = ListSortDirection.Descending;
            }

            // Forwards to the name-based overload. An unsorted grid passes a null name, which
            // skips re-sorting.
            ReInitSource(selGrid, source, sortedColumn != null ? sortedColumn.Name : null, direction, factory);
        }

        public static void ReInitSource<T>(this SelectableGridControl<T> selGrid, List<T> source, string colName
            , ListSortDirection direction, IBindingListFactory<T> factory) where T : class, ISelectable
        {
            selGrid.IniSource(source, factory);

            // Re-sorts only when a name was given and the reloaded grid has a column with that
            // name.
            if (colName != null && selGrid.DataGrid.Columns[colName] != null)
            {
                var col = selGrid.DataGrid.Columns[colName];
                selGrid.Sort(col, direction);
            }
        }

        /// <summary>
        /// Returns the sorted column, which is null when the grid is unsorted, together with its
        /// direction. An unsorted grid reports Ascending.
        /// </summary>
        public static Tuple<DataGridViewColumn, ListSortDirection> GetSortedColumnAndOrder<T>(this SelectableGridControl<T> selGrid) where T : class, ISelectable
        {
            DataGridViewColumn sortedColumn = selGrid.DataGrid.SortedColumn;
            ListSortDirection direction = ListSortDirection.Ascending;

            if (sortedColumn != null)
                if (selGrid.DataGrid.SortOrder == SortOrder.Ascending)
                    direction = ListSortDirection.Ascending;
                else
                    direction = ListSortDirection.Descending;

            return new Tuple<DataGridViewColumn, ListSortDirection>(sortedColumn, direction);
        }

        /// <summary>
        /// Shift+Enter clears Checked, and every other modifier combination sets it. For example,
        /// Ctrl+Shift+Enter does not equal Keys.Shift, so it checks rows. Each branch needs a
        /// "Checked" column.
        /// </summary>
        public static void HandleEnterKey<T>(this SelectableGridControl<T> selGrid, KeyEventArgs e) where T : class, ISelectable
        {
            if (e.Modifiers != Keys.Shift)
            {
                // With more than one selected row all of them change. Otherwise only the current
                // row changes, even if a single different row is selected.
                if (selGrid.DataGrid.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow selectedRow in selGrid.DataGrid.SelectedRows)
                    {
                        selectedRow.Cells["Checked"].Value = true;
                    }
                }
                else if (selGrid.DataGrid.CurrentRow != null)
                {
                    selGrid.DataGrid.CurrentRow.Cells["Checked"].Value = true;
                }
            }
            else
            {
                if (selGrid.DataGrid.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow selectedRow in selGrid.DataGrid.SelectedRows)
                    {
                        // The cell value is cast to bool, so each selected row needs a non-null
                        // Checked value. Only rows that are currently checked are written.
                        if ((bool)selectedRow.Cells["Checked"].Value)
                        {
                            selectedRow.Cells["Checked"].Value = false;
                        }
                    }
                }
                else if (selGrid.DataGrid.CurrentRow != null &&
                     (bool)selGrid.DataGrid.CurrentRow.Cells["Checked"].Value)
                {
                    selGrid.DataGrid.CurrentRow.Cells["Checked"].Value = false;
                }
            }
        }


        static Boolean Checked<T>(T fiv) where T : class, ISelectable
        {
            return fiv.Checked;
        }

        #endregion SelectableGridControl
    }
}
