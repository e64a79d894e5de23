// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AK.WinForms.Utility.ControlUtils
{
    /// <summary>
    /// Keeps a grid's column layout, by column name, when the grid makes its columns anew for its
    /// data source: for each new data source, and under Mono also when its handle is created. A text
    /// column made for an Image property is turned into an image column. Not being the grid's own,
    /// that column outlives the next binding and ends up in front of the columns made anew, so the
    /// bound columns are put back in the source's order, which callers that take a column by index
    /// rely on.
    /// </summary>
    public static class GridColumnsKeeper
    {
        private static readonly ConditionalWeakTable<DataGridView, Dictionary<string, DataGridViewColumn>> _grids =
            new ConditionalWeakTable<DataGridView, Dictionary<string, DataGridViewColumn>>();

        public static void Keep(DataGridView grid)
        {
            Dictionary<string, DataGridViewColumn> removed;
            if (_grids.TryGetValue(grid, out removed))
                return;
            removed = new Dictionary<string, DataGridViewColumn>();
            _grids.Add(grid, removed);
            bool inFix = false;
            grid.ColumnRemoved += (s, e) =>
            {
                if (!inFix && !removed.ContainsKey(e.Column.Name))
                    removed[e.Column.Name] = e.Column;
            };
            grid.DataBindingComplete += (s, e) =>
            {
                if (inFix)
                    return;
                inFix = true;
                try
                {
                    MakeImageColumns(grid);
                    KeepSourceOrder(grid);
                    foreach (var old in removed.Values.OrderBy(c => c.DisplayIndex))
                        CopyLayout(old, grid.Columns[old.Name]);
                }
                finally
                {
                    removed.Clear();
                    inFix = false;
                }
            };
        }

        private static void MakeImageColumns(DataGridView grid)
        {
            foreach (var text in grid.Columns.OfType<DataGridViewTextBoxColumn>()
                .Where(c => c.ValueType != null && typeof(Image).IsAssignableFrom(c.ValueType)).ToList())
            {
                var image = new DataGridViewImageColumn
                {
                    Name = text.Name,
                    DataPropertyName = text.DataPropertyName,
                    HeaderText = text.HeaderText,
                    ValueType = text.ValueType,
                };
                var index = text.Index;
                grid.Columns.RemoveAt(index);
                grid.Columns.Insert(index, image);
            }
        }

        private static void KeepSourceOrder(DataGridView grid)
        {
            var names = ListBindingHelper.GetListItemProperties(grid.DataSource).Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
            var bound = grid.Columns.Cast<DataGridViewColumn>().Where(c => names.Contains(c.DataPropertyName))
                .OrderBy(c => names.IndexOf(c.DataPropertyName)).ToList();
            for (int i = 0; i < bound.Count; i++)
            {
                if (bound[i].Index == i)
                    continue;
                grid.Columns.Remove(bound[i]);
                grid.Columns.Insert(i, bound[i]);
            }
        }

        private static void CopyLayout(DataGridViewColumn old, DataGridViewColumn column)
        {
            if (column == null || column == old)
                return;
            column.HeaderText = old.HeaderText;
            column.Width = old.Width;
            column.Visible = old.Visible;
            column.ReadOnly = old.ReadOnly;
            column.SortMode = old.SortMode;
            column.DefaultCellStyle = old.DefaultCellStyle;
            column.HeaderCell.Style = old.HeaderCell.Style;
            if (old.DisplayIndex >= 0 && old.DisplayIndex < column.DataGridView.Columns.Count)
                column.DisplayIndex = old.DisplayIndex;
        }
    }
}
