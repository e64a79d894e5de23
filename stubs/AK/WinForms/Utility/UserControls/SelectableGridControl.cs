// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AK.Utility;
using AK.WinForms.Utility.ControlUtils;
using AK.WinForms.Utility.Sort;

namespace AK.WinForms.Utility.UserControls
{
    public class AfterChangeSelectEventArgs : EventArgs
    {
        public AfterChangeSelectEventArgs(bool isAllSelected)
        {
            IsAllSelected = isAllSelected;
        }

        /// <summary>
        /// True when every row was ticked at once (SelectAll, or a click on the tick column's header).
        /// </summary>
        public bool IsAllSelected { get; private set; }
    }

    /// <summary>
    /// A grid of items that can be ticked: the Checked column comes first, a click on its header
    /// ticks or unticks every row, and a line under the grid tells how many rows are ticked.
    /// </summary>
    public class SelectableGridControl<T> : UserControl where T : class, ISelectable
    {
        private const string CheckedColumn = "Checked";

        private readonly DataGridView _grid;
        private readonly Label _lblSelectedInfo;
        private string _dopInfo;
        private bool _inTickAll;

        public event EventHandler<AfterChangeSelectEventArgs> AfterChangeSelect;

        public SelectableGridControl()
        {
            _grid = new DeletingRowsGrid
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToResizeRows = false,
                RowHeadersWidth = 24,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Name = "DataGrid",
            };
            _lblSelectedInfo = new Label { Dock = DockStyle.Bottom, Height = 18, AutoEllipsis = true, Name = "lblSelectedInfo" };
            Controls.Add(_grid);
            Controls.Add(_lblSelectedInfo);
            GridColumnsKeeper.Keep(_grid);

            _grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                // A tick is committed at once, so the item and the info line follow the click.
                if (_grid.IsCurrentCellDirty && _grid.CurrentCell is DataGridViewCheckBoxCell)
                    _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            _grid.CellContentClick += (s, e) =>
            {
                // Mono raises no dirty state for a tick: the click on the box ends its edit.
                if (_grid.CurrentCell is DataGridViewCheckBoxCell)
                    _grid.EndEdit();
            };
            _grid.CellValueChanged += (s, e) =>
            {
                if (_inTickAll || e.RowIndex < 0 || e.ColumnIndex < 0
                    || _grid.Columns[e.ColumnIndex].Name != CheckedColumn)
                    return;
                UpdateSelectedInfo();
                OnAfterChangeSelect(new AfterChangeSelectEventArgs(false));
            };
            _grid.CellMouseDown += (s, e) =>
            {
                if (e.RowIndex == -1 && e.ColumnIndex >= 0)
                    InSortMouseDown = true;
            };
            _grid.MouseUp += (s, e) =>
            {
                if (InSortMouseDown && IsHandleCreated)
                    BeginInvoke(new Action(() => InSortMouseDown = false));
            };
            _grid.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && _grid.Columns[e.ColumnIndex].Name == CheckedColumn)
                    TickAll(GetCountSel() < GetCountAll());
            };
            _grid.Sorted += (s, e) => InSortMouseDown = false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridView DataGrid { get { return _grid; } }

        /// <summary>
        /// The list given to the last IniSource.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<T> Source { get; set; }

        public bool InIniSource { get; private set; }
        public bool InSort { get; private set; }
        public bool InSortMouseDown { get; private set; }

        /// <summary>
        /// Set by a caller while it changes the selection itself.
        /// </summary>
        public bool InSetSelection { get; set; }

        /// <summary>
        /// After a sort the current row stays on the same item.
        /// </summary>
        public bool KeepRowAfterSort { get; set; }

        /// <summary>
        /// When set, IniSource unticks the items of a new list.
        /// </summary>
        public bool SelectManagerReinitialization { get; set; }

        public bool SelectedInfoVisible
        {
            get { return _lblSelectedInfo.Visible; }
            set { _lblSelectedInfo.Visible = value; }
        }

        public void IniSource(List<T> source)
        {
            IniSource(source, StringSortType.Windows);
        }

        public void IniSource(List<T> source, StringSortType stringSortType)
        {
            Bind(source, new SortableBindingList2<T>(source, true) { StringSortType = stringSortType });
        }

        public void IniSource(List<T> source, IBindingListFactory<T> factory)
        {
            Bind(source, factory.Create(source));
        }

        private void Bind(List<T> source, BindingList<T> bindingList)
        {
            InIniSource = true;
            try
            {
                if (SelectManagerReinitialization)
                    foreach (var item in source) item.Checked = false;
                Source = source;
                _grid.DataSource = bindingList;
                var check = _grid.Columns[CheckedColumn];
                if (check != null)
                {
                    check.DisplayIndex = 0;
                    check.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            finally
            {
                InIniSource = false;
            }
            UpdateSelectedInfo();
        }

        private IEnumerable<T> Items
        {
            get
            {
                return _grid.DataSource as IEnumerable<T> ?? Enumerable.Empty<T>();
            }
        }

        public void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            var current = GetCurrentObject();
            InSort = true;
            try
            {
                _grid.Sort(column, direction);
                if (KeepRowAfterSort && current != null)
                    SetCurrentObject(current);
            }
            finally
            {
                InSort = false;
            }
        }

        /// <summary>
        /// Sorts again by the sorted column, as after a change of the items.
        /// </summary>
        public void SortCurrent()
        {
            if (_grid.SortedColumn != null)
                Sort(_grid.SortedColumn, _grid.SortOrder == SortOrder.Descending
                    ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        private void SetCurrentObject(T item)
        {
            var row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ReferenceEquals(r.DataBoundItem, item));
            if (row == null) return;
            var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (cell != null)
                _grid.CurrentCell = cell;
        }

        public T GetObjectByRow(DataGridViewRow row)
        {
            return row == null ? null : row.DataBoundItem as T;
        }

        public T GetCurrentObject()
        {
            return GetObjectByRow(_grid.CurrentRow);
        }

        public int GetCountSel()
        {
            return Items.Count(i => i.Checked);
        }

        public int GetCountAll()
        {
            return Items.Count();
        }

        /// <summary>
        /// Unticks the items without raising AfterChangeSelect.
        /// </summary>
        public void ResetSelection<TItem>(IEnumerable<TItem> items) where TItem : ISelectable
        {
            foreach (var item in items)
                item.Checked = false;
            _grid.EndEdit();
            _grid.Refresh();
            UpdateSelectedInfo();
        }

        public void SelectAll()
        {
            TickAll(true);
        }

        private void TickAll(bool value)
        {
            _grid.EndEdit();
            _inTickAll = true;
            try
            {
                foreach (var item in Items)
                    item.Checked = value;
            }
            finally
            {
                _inTickAll = false;
            }
            _grid.Refresh();
            UpdateSelectedInfo();
            OnAfterChangeSelect(new AfterChangeSelectEventArgs(value));
        }

        public void SetSelectionMode(DataGridViewSelectionMode mode)
        {
            _grid.SelectionMode = mode;
        }

        /// <summary>
        /// Text shown after the count of ticked rows.
        /// </summary>
        public void SetDopInfo(string info)
        {
            _dopInfo = info;
            UpdateSelectedInfo();
        }

        public void UpdateSelectedInfo()
        {
            var text = string.Format("Отмечено {0} из {1}", GetCountSel(), GetCountAll());
            if (!string.IsNullOrEmpty(_dopInfo))
                text += "   " + _dopInfo;
            _lblSelectedInfo.Text = text;
        }

        protected virtual void OnAfterChangeSelect(AfterChangeSelectEventArgs e)
        {
            var h = AfterChangeSelect;
            if (h != null)
                h(this, e);
        }
    }
}
