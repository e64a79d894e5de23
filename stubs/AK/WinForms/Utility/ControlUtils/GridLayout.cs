// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using AK.Utility.PropertyNameExtensions;

namespace AK.WinForms.Utility.ControlUtils
{
    /// <summary>
    /// Lays out the columns of a grid by their names.
    /// </summary>
    public class GridLayout
    {
        private readonly DataGridView _grid;

        public GridLayout(DataGridView grid)
        {
            _grid = grid;
            GridColumnsKeeper.Keep(grid);
        }

        public ColumnLayout GetColumnLayout(string columnName)
        {
            var column = _grid.Columns[columnName];
            if (column == null)
                throw new ArgumentException("В таблице нет колонки " + columnName, "columnName");
            return new ColumnLayout(column);
        }

        public ColumnLayout GetColumnLayout<TProp>(Expression<Func<TProp>> property)
        {
            return GetColumnLayout(this.PropertyName(property));
        }

        public void SetColumnsReadOnly(IEnumerable<DataGridViewColumn> columns)
        {
            foreach (var column in columns)
                column.ReadOnly = true;
        }

        public class ColumnLayout
        {
            public ColumnLayout(DataGridViewColumn column)
            {
                Column = column;
            }

            public DataGridViewColumn Column { get; private set; }

            public ColumnLayout SetWidth(int width)
            {
                Column.Width = width;
                return this;
            }

            public ColumnLayout SetHeaderText(string text)
            {
                Column.HeaderText = text;
                return this;
            }

            public ColumnLayout SetHeaderAlign(DataGridViewContentAlignment alignment)
            {
                Column.HeaderCell.Style.Alignment = alignment;
                return this;
            }

            public ColumnLayout SetCellAlign(DataGridViewContentAlignment alignment)
            {
                Column.DefaultCellStyle.Alignment = alignment;
                return this;
            }
        }
    }
}
