/*
 * Extension methods for DataGridView switch between focused and not-focused selection colors, read
 * and set a single selected row by index, and color rows by a predicate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator.Extensions {
    static class DataGridViewExtension {
        public static void SetNotFocusedSelectionColors(this DataGridView dgv) {
            dgv.DefaultCellStyle.SelectionBackColor = SelectionColors.NotFocusedSelectionBackColor;
            dgv.DefaultCellStyle.SelectionForeColor = SelectionColors.NotFocusedSelectionForeColor;
        }

        public static void SetFocusedSelectionColors(this DataGridView dgv) {
            dgv.DefaultCellStyle.SelectionBackColor = SelectionColors.FocusedSelectionBackColor;
            dgv.DefaultCellStyle.SelectionForeColor = SelectionColors.FocusedSelectionForeColor;
        }
        /// <summary>
        /// Returns the index of the last entry in SelectedRows, or -1 when nothing is selected.
        /// That is the last in collection order, not necessarily the highest row index.
        /// </summary>
        public static int GetLastSelectedIndex(this DataGridView dgv) {
            var selIndex = -1;

            if(dgv.SelectedRows.Count > 0) {
                var row = dgv.SelectedRows[dgv.SelectedRows.Count - 1];
                selIndex = row.Index;
            }

            return selIndex;
        }

        /// <summary>
        /// Clears all selection, then selects one row. An index past the end is clamped to the last
        /// row, so 9 with 5 rows selects row 4. An empty grid clamps to -1, and any index below 0
        /// selects nothing.
        /// </summary>
        public static void SetSelectedIndex(this DataGridView dgv, int selIndex) {
            if(dgv.SelectedRows.Count > 0) {
                // The selection is copied to a list first, because deselecting rows changes
                // SelectedRows while it is being walked.
                dgv.SelectedRows.Cast<DataGridViewRow>().ToList().ForEach(r => r.Selected = false);
            }

            if(selIndex > dgv.Rows.Count - 1) {
                selIndex = dgv.Rows.Count - 1;
            }

            if(selIndex > -1)
                dgv.Rows[selIndex].Selected = true;
        }

        /// <summary>
        /// Every row gets one of the two colors, so rows that stop matching are reset to the
        /// default.
        /// </summary>
        public static void SetRowsBackColor(this DataGridView dgv, Func<DataGridViewRow, bool> IsMatch, Color defaultRowBackColor, Color matchColor) {
            foreach(DataGridViewRow row in dgv.Rows) {
                if(IsMatch(row))
                    row.DefaultCellStyle.BackColor = matchColor;
                else {
                    row.DefaultCellStyle.BackColor = defaultRowBackColor;
                }
            }
            // Mono's grid does not repaint a row when the row's style changes.
            dgv.Invalidate();
        }
    }
}
