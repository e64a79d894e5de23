/*
 * Shows open-count statistics for files read from a StatHolder: a left grid lists one grouped row
 * per file, and a right grid lists the open dates of the grid's current row. On load the raw rows
 * are fetched, grouped and marked as existing or missing on disk, and only then are the filter and
 * grid event handlers attached. Every filter change rebuilds the left grid from the unfiltered
 * list _source. Toolbar actions work on checked rows and then reload everything through
 * RefreshSource. The sort column and direction are stored in settings on closing and used again on
 * the next load.
 */
namespace FilePageNavigator
{
    using AK.Utility;
    using AK.Utility.ExpressionsExtensions;
    using AK.Utility.PropertyNameExtensions;
    using AK.WinForms.Messages;
    using AK.WinForms.Utility;
    using AK.WinForms.Utility.ControlUtils;
    using AK.WinForms.Utility.Extensions;
    using AK.WinForms.Utility.Sort;
    using FilePageNavigator.Common;
    using FilePageNavigator.Extensions;
    using FilePageNavigator.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class frmStat : Form
    {
        /// <summary>
        /// Unfiltered grouped rows; filtering, group opening, combining and deleting all read from
        /// this list rather than from the grid, so checked rows hidden by a filter are still
        /// included.
        /// </summary>
        private List<FileStatCountView> _source;
        private TaskScheduler _uiScheduler;
        private StatHolder _statHolder;
        private GroupFilesOpener _groupFilesOpener;

        /// <summary>
        /// Tracks whether the open-dates grid layout has been applied to its current columns; it is
        /// cleared whenever that grid's source is set to null.
        /// </summary>
        private bool _openDatesLayoutWasInit = false;

        /// <summary>
        /// Builds the controls and sets the window icon only. The StatHolder overload chains to
        /// this constructor.
        /// </summary>
        public frmStat()
        {
            InitializeComponent();

            this.Icon = Icons.GetIconFromBitmap(Resources.iconfinder_chart_4_3784719);
        }

        /// <summary>
        /// The StatHolder overload is the one that sets up the holder, so it is the one to use
        /// before the form loads.
        /// </summary>
        public frmStat(StatHolder statHolder) : this()
        {
            _statHolder = statHolder;
            // RefreshSource is handed over as a callback, so the group opener can trigger a full
            // reload of the statistics.
            _groupFilesOpener = new GroupFilesOpener(_statHolder, this.selGridFileCountStat.DataGrid, RefreshSource);
            // FromCurrentSynchronizationContext needs the synchronization context that is current
            // at construction, so the form must be created on the UI thread.
            _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// The combos are filled and the first source is bound before any filter handler is
        /// attached, so filling the combos does not cause a filter pass on a null _source.
        /// </summary>
        private async void frmStat_Load(object sender, EventArgs e)
        {
            List<FileStatView> rowSource = await this.GetRowSource();
            // Each distinct directory becomes one entry in the directory combo, after the "Все"
            // entry.
            List<string> dirPaths = rowSource.Select(rs => rs.DirPath).Distinct().ToList();
            this.cmbExtDirs.SetDataSource(dirPaths, "Все");

            var source = new List<Tuple<int, string>>();
            source.Add(new Tuple<int, string>(OpenedFilesDatesToTypeHolder.NOMATTER, "в любое время"));
            source.Add(new Tuple<int, string>(OpenedFilesDatesToTypeHolder.NOW, "сегодня"));
            source.Add(new Tuple<int, string>(OpenedFilesDatesToTypeHolder.WEEK, "более недели назад"));
            source.Add(new Tuple<int, string>(OpenedFilesDatesToTypeHolder.MONTH, "более месяца назад"));
            this.cmbOpenDateType.SetComboTupleSource(source);

            var existsItems = new List<string>();
            existsItems.Add("да");
            existsItems.Add("нет");
            this.cmbExtExists.SetDataSource(existsItems, "не важно");

            // IniFileCountStatSource is passed as the callback, so the first binding applies the
            // stored sort and the column layout.
            await this.IniFileCountStatSourceAsync(this.IniFileCountStatSource, rowSource);

            this.selGridFileCountStat.DataGrid.SelectionChanged += async (s, e5) =>
            {
                await this.SetOpenDatesSource();
            };

            // Keeps the file-name filter box as wide as the row headers plus the Checked and
            // FileName columns, so it lines up with them. It is capped at the left edge of the
            // refresh button so it never covers it.
            this.selGridFileCountStat.DataGrid.ColumnWidthChanged += (s, e4) =>
            {
                try
                {
                    FileStatCountView wiv = _source.FirstOrDefault();
                    if (e4.Column.Name == this.PropertyName(() => wiv.FileName))
                    {
                        this.ucCltxtWinFilterFileName.Width = this.selGridFileCountStat.DataGrid.RowHeadersWidth + e4.Column.Width +
                            e4.Column.DataGridView.Columns["Checked"].Width;
                    }
                    else if (e4.Column.Name == this.PropertyName(() => wiv.Checked))
                    {
                        this.ucCltxtWinFilterFileName.Width = this.selGridFileCountStat.DataGrid.RowHeadersWidth + e4.Column.Width +
                            e4.Column.DataGridView.Columns["FileName"].Width;
                    }
                    if (this.ucCltxtWinFilterFileName.Width > this.btnRefresh.Left)
                    {
                        this.ucCltxtWinFilterFileName.Width = this.btnRefresh.Left;
                    }
                }
                catch (Exception)
                {
                }
            };

            // All four filter inputs rebuild the grid the same way: they read the current state of
            // every control, not just the one that changed.
            this.ucCltxtWinFilterFileName.Filter += (s, e2) =>
            {
                var filter = FilterData.GetFilter(this);
                this.ReInitSource(filter);
            };

            this.cmbExtDirs.SelectedIndexChanged += (s, e3) =>
            {
                var filter = FilterData.GetFilter(this);
                this.ReInitSource(filter);
            };

            this.cmbOpenDateType.SelectedIndexChanged += (s, e4) =>
            {
                var filter = FilterData.GetFilter(this);
                this.ReInitSource(filter);
            };

            this.cmbExtExists.SelectedIndexChanged += (s, e5) =>
            {
                var filter = FilterData.GetFilter(this);
                this.ReInitSource(filter);
            };

            // Sets the starting width of the filter box with the same rule as the
            // ColumnWidthChanged handler. The column lookups by name need the columns that the
            // earlier binding created.
            this.ucCltxtWinFilterFileName.Width = this.selGridFileCountStat.DataGrid.RowHeadersWidth +
                this.selGridFileCountStat.DataGrid.Columns["Checked"].Width + this.selGridFileCountStat.DataGrid.Columns["FileName"].Width;

            this.selGridFileCountStat.DataGrid.KeyDown += (s, e5) =>
            {
                if (e5.KeyCode == Keys.Return)
                {
                    this.selGridFileCountStat.HandleEnterKey(e5);
                }
            };

            // Double-clicking a row sends only that row's file to the group opener, as a one-item
            // list.
            this.selGridFileCountStat.DataGrid.DoubleClick += (s, e6) =>
            {
                var fiv = this.selGridFileCountStat.GetCurrentObject();
                if (this.selGridFileCountStat.DataGrid.CurrentRow == null) return;

                _groupFilesOpener.OpenGroupFiles(new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>(fiv.DirPath, fiv.FileName)
                });
            };
        }

        /// <summary>
        /// Fills the right grid with the open dates of the left grid's current row, newest first.
        /// When there is no current row, the grid is cleared and the layout flag is reset, so the
        /// layout is applied again the next time a source is bound.
        /// </summary>
        private async Task SetOpenDatesSource()
        {
            var fiv = this.selGridFileCountStat.GetCurrentObject();
            if (fiv == null)
            {
                this.dgvOpenDates.DataSource = null;
                _openDatesLayoutWasInit = false;
                return;
            }

            var data = await _statHolder.GetOpenDatesAsync(fiv.DirPath, fiv.FileName);
            // Each date is turned into its string form wrapped in a SimpleTask, so the grid shows
            // text.
            var dates = data.OrderByDescending(d => d).Select(dt => new SimpleTask(dt.ToString()));

            this.dgvOpenDates.DataSource = new SortableBindingList2<SimpleTask>(dates.ToList(), false);

            // The layout runs only once per binding cycle, after the columns exist; it looks up
            // the column named "Name".
            if (!_openDatesLayoutWasInit)
            {
                this.IniOpenDatesLayout();
                _openDatesLayoutWasInit = true;
            }
        }

        /// <summary>
        /// Thin wrapper that waits for the holder's raw, ungrouped rows.
        /// </summary>
        private async Task<List<FileStatView>> GetRowSource()
        {
            return await _statHolder.GetStatSourceAsync();
        }

        /// <summary>
        /// Used only for the first binding. It binds _source with the sort column and direction
        /// stored in settings, then applies the column layout. The layout must come after binding
        /// because it addresses columns created by the binding.
        /// </summary>
        private async void IniFileCountStatSource()
        {
            this.selGridFileCountStat.ReInitSource(
                _source,
                StringSortType.NumberString,
                Settings.Default.FileStatSortColumn,
                (ListSortDirection)Settings.Default.FileStatSortDirection
                );

            this.IniFileCountStatLayout();

            await this.SetOpenDatesSource();
        }

        /// <summary>
        /// Checks which files exist on the thread pool while the rows are grouped, then marks every
        /// grouped row "да" or "нет" and calls initSource to bind. The initSource callback decides
        /// how binding happens: a first-time layout, or a reload that keeps the selection.
        /// </summary>
        private async Task IniFileCountStatSourceAsync(Action initSource, List<FileStatView> rowSource)
        {
            var task = Task.Run(() =>
            {
                var files = new HashSet<string>();
                foreach (var item in rowSource)
                {
                    // Paths are built with Path.Combine in the same way here and in the loop
                    // below, so the HashSet lookups match entry for entry.
                    if (File.Exists(Path.Combine(item.DirPath, item.FileName)))
                    {
                        files.Add(Path.Combine(item.DirPath, item.FileName));
                    }
                }
                return files;
            });

            // Grouping runs while the existence check is still in progress; the check is only
            // awaited after grouping finishes.
            this._source = await rowSource.GroupByOpenDateAsync();

            var existingFiles = await task;

            foreach (var fiv in this._source)
            {
                var filepath = Path.Combine(fiv.DirPath, fiv.FileName);

                if (existingFiles.Contains(filepath))
                {
                    fiv.Exists = "да";
                }
                else
                {
                    fiv.Exists = "нет";
                }
            }

            initSource();

            this.selGridFileCountStat.DataGrid.Refresh();
            // When the grid is sorted by the Exists column, the sort is applied again with the
            // stored direction after the rebind.
            if (this.selGridFileCountStat.DataGrid.SortedColumn.Name == this.PropertyName(() => GetProbeProView().Exists)){
                this.selGridFileCountStat.Sort(this.selGridFileCountStat.DataGrid.SortedColumn, (ListSortDirection)Settings.Default.FileStatSortDirection);
            }
        }

        /// <summary>
        /// Sets up the single visible date column and makes the grid read-only in structure: no add
        /// or delete rows, full-row selection, and no row headers.
        /// </summary>
        private void IniOpenDatesLayout()
        {
            var gl = new GridLayout(this.dgvOpenDates);

            gl.GetColumnLayout("Name")
                .SetWidth(120).SetHeaderText("Дата откр.")
                .SetHeaderAlign(DataGridViewContentAlignment.MiddleCenter)
                .SetCellAlign(DataGridViewContentAlignment.MiddleCenter);

            this.dgvOpenDates.AllowUserToAddRows = false;
            this.dgvOpenDates.AllowUserToDeleteRows = false;
            this.dgvOpenDates.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOpenDates.RowHeadersVisible = false;
        }

        /// <summary>
        /// Sets widths and Russian headers for the six columns, found by property name. The Checked
        /// column gets width 20 and no header text.
        /// </summary>
        private void IniFileCountStatLayout()
        {
            var gl = new GridLayout(this.selGridFileCountStat.DataGrid);

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().Checked))
                .SetWidth(20).SetHeaderText("");

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().FileName))
                .SetWidth(100).SetHeaderText("Имя файла");

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().DirPath))
                .SetWidth(195).SetHeaderText("Директория");

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().Count))
                .SetWidth(90).SetCellAlign(DataGridViewContentAlignment.MiddleCenter)
                .SetHeaderAlign(DataGridViewContentAlignment.MiddleCenter).SetHeaderText("Открытий");

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().Exists))
                .SetWidth(85).SetCellAlign(DataGridViewContentAlignment.MiddleCenter).
                SetHeaderAlign(DataGridViewContentAlignment.MiddleCenter).SetHeaderText("Сущ-ет");

            gl.GetColumnLayout(this.PropertyName(() => GetProbeProView().LastOpenDate))
                .SetWidth(100).SetHeaderText("Посл. раз");

            this.selGridFileCountStat.DataGrid.AllowUserToAddRows = false;
            this.selGridFileCountStat.DataGrid.AllowUserToDeleteRows = false;
            this.selGridFileCountStat.DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.selGridFileCountStat.DataGrid.RowHeadersWidth = 24;

            try
            {
                // Every column except the one at display position 0 becomes read-only, so only
                // that first displayed column can be edited by the user.
                foreach (DataGridViewColumn col in this.selGridFileCountStat.DataGrid.Columns.Cast<DataGridViewColumn>().Where(col => col.DisplayIndex != 0))
                {
                    col.ReadOnly = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives a FileStatCountView instance for the PropertyName expressions; it returns null
        /// when _source is empty or not yet set.
        /// </summary>
        FileStatCountView GetProbeProView()
        {
            if (_source == null) return null;

            return _source.FirstOrDefault();
        }

        /// <summary>
        /// Joins one predicate per active filter with And onto an always-true start, then compiles
        /// the result. The file-name test is always included and is a case-insensitive substring
        /// match. The directory and existence tests are exact string comparisons with the selected
        /// combo items.
        /// </summary>
        private Func<FileStatCountView, bool> GetFilter(FilterData filter)
        {
            Expression<Func<FileStatCountView, bool>> predicate = t => true;
            Expression<Func<FileStatCountView, bool>> predFileName = fiv => fiv.FileName.IndexOf(filter.FileName, StringComparison.OrdinalIgnoreCase) > -1;
            predicate = predicate.And(predFileName);
            if (filter.UseDirPath)
            {
                Expression<Func<FileStatCountView, bool>> predDirPath = fiv => fiv.DirPath == filter.DirPath;
                predicate = predicate.And(predDirPath);
            }
            if (filter.UseDaysAgo)
            {
                Expression<Func<FileStatCountView, bool>> predicateDaysAgo = null;

                // NOW is the value the "today" entry carries in the period combo, and it means
                // opened today rather than a number of days ago.
                if (filter.DaysAgo == OpenedFilesDatesToTypeHolder.NOW)
                {
                    predicateDaysAgo = fiv => fiv.LastOpenDate.Date == DateTime.Today;
                }
                else
                {
                    // The test is strictly earlier. For example, with DaysAgo 7 a file last opened
                    // exactly 7 days before today is excluded and one opened 8 days before is
                    // kept.
                    predicateDaysAgo = fiv => fiv.LastOpenDate.Date < DateTime.Today.AddDays(-(filter.DaysAgo));
                }
                predicate = predicate.And(predicateDaysAgo);
            }
            if (filter.UseExists)
            {
                Expression<Func<FileStatCountView, bool>> predExists = fiv => fiv.Exists == filter.Exists;
                predicate = predicate.And(predExists);
            }

            return predicate.Compile();
        }

        /// <summary>
        /// Full reload: resets the holder, reads its rows again, then regroups and rechecks file
        /// existence. It shows a wait cursor on the grid while this runs. Delete, combine and the
        /// group opener all finish by calling it.
        /// </summary>
        private async void RefreshSource()
        {
            _statHolder.ResetSource();

            this.selGridFileCountStat.DataGrid.Cursor = Cursors.WaitCursor;

            List<FileStatView> rowSource = await this.GetRowSource();
            await this.IniFileCountStatSourceAsync(this.ReInitFilesGridSource, rowSource);

            this.selGridFileCountStat.DataGrid.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebinds using the current filters while keeping the user's place. It records the last
        /// selected index and the first visible row, then restores both after rebinding.
        /// </summary>
        private async void ReInitFilesGridSource()
        {
            int sfrRow = this.selGridFileCountStat.DataGrid.GetLastSelectedIndex();
            int firstDisplRow = this.selGridFileCountStat.DataGrid.FirstDisplayedScrollingRowIndex;
            var filterData = FilterData.GetFilter(this);
            ReInitSource(filterData);
            if (sfrRow > -1)
            {
                this.selGridFileCountStat.DataGrid.SetSelectedIndex(sfrRow);
                if (this.selGridFileCountStat.DataGrid.Rows.Count > 0)
                {
                    // If the list got shorter, the old first visible row may be past the end. For
                    // example, with 50 rows, row 45 on top and 40 rows after reload, the grid
                    // scrolls to row 39 instead.
                    if (firstDisplRow > this.selGridFileCountStat.DataGrid.Rows[this.selGridFileCountStat.DataGrid.Rows.Count - 1].Index)
                    {
                        this.selGridFileCountStat.DataGrid.FirstDisplayedScrollingRowIndex =
                            this.selGridFileCountStat.DataGrid.Rows[this.selGridFileCountStat.DataGrid.Rows.Count - 1].Index;
                    }
                    else
                    {
                        this.selGridFileCountStat.DataGrid.FirstDisplayedScrollingRowIndex = firstDisplRow;
                    }
                    // Moving the current cell to the reselected row makes the open-dates grid
                    // follow that row, and the dates are then loaded for it explicitly.
                    this.selGridFileCountStat.DataGrid.CurrentCell =
                        this.selGridFileCountStat.DataGrid.Rows[this.selGridFileCountStat.DataGrid.GetLastSelectedIndex()].Cells[0];

                    await this.SetOpenDatesSource();
                }
            }
        }

        /// <summary>
        /// A null filter means every filter is at its default, so the whole _source is shown;
        /// otherwise only the rows that pass the compiled predicate are shown.
        /// </summary>
        private void ReInitSource(FilterData filterData)
        {
            if (filterData != null)
            {
                this.selGridFileCountStat.ReInitSource(_source.Where(GetFilter(filterData)).ToList());
            }
            else
            {
                this.selGridFileCountStat.ReInitSource(_source);
            }
        }

        /// <summary>
        /// Gives the grid's sorted column name and direction to be saved. When no column is sorted,
        /// it falls back to FileName ascending.
        /// </summary>
        private Tuple<string, SortDirection> GetSortedColNameAndOrder()
        {
            var tpl = this.selGridFileCountStat.GetSortedColumnAndOrder();
            if (tpl.Item1 != null)
            {
                return new Tuple<string, SortDirection>(tpl.Item1.Name, (SortDirection)tpl.Item2);
            }
            else
            {
                FileStatCountView fivProbe = null;
                return new Tuple<string, SortDirection>(this.PropertyName(() => fivProbe.FileName), SortDirection.Asc);
            }
        }

        /// <summary>
        /// A snapshot of the filter controls, built only through GetFilter.
        /// </summary>
        class FilterData
        {
            private FilterData()
            {

            }

            public static FilterData GetFilter(frmStat frm)
            {
                // Index 0 in each combo is the "any" entry, so when all combos are at index 0 and
                // no filter text is set, null is returned and nothing is filtered.
                if (string.IsNullOrEmpty(frm.ucCltxtWinFilterFileName.FilterText) &&
                    frm.cmbExtDirs.SelectedIndex == 0 &&
                    frm.cmbOpenDateType.SelectedIndex == 0 &&
                    frm.cmbExtExists.SelectedIndex == 0) return null;

                // Each Use flag is true only when its combo is past index 0; the value read with
                // it is used only when its flag is set.
                return new FilterData()
                {
                    FileName = frm.ucCltxtWinFilterFileName.FilterText,
                    UseDirPath = frm.cmbExtDirs.SelectedIndex > 0,
                    DirPath = (string)frm.cmbExtDirs.SelectedItem,
                    UseDaysAgo = frm.cmbOpenDateType.SelectedIndex > 0,
                    DaysAgo = frm.cmbOpenDateType.GetSelectedValue<int>(),
                    UseExists = frm.cmbExtExists.SelectedIndex > 0,
                    Exists = (string)frm.cmbExtExists.SelectedItem
                };
            }

            public string FileName { get; private set; }
            public string DirPath { get; private set; }
            public bool UseDirPath { get; private set; }
            public int DaysAgo { get; private set; }
            public bool UseDaysAgo { get; private set; }
            public bool UseExists { get; private set; }
            public string Exists { get; private set; }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshSource();
        }

        /// <summary>
        /// Removes the statistics of each checked file one at a time, waiting for each removal,
        /// then reloads everything.
        /// </summary>
        private async Task DelFromStat()
        {
            foreach (var item in this._source.Where(f => f.Checked))
            {
                await _statHolder.RemoveAllStatAsync(item.DirPath, item.FileName);
            }

            this.RefreshSource();
        }

        /// <summary>
        /// Needs exactly two checked rows, one marked "да" and one marked "нет". For example, two
        /// checked existing files pass the count check but fail at the missing-file check, and a
        /// message is shown.
        /// </summary>
        private void CombineStat()
        {
            var checkedFiles = this._source.Where(f => f.Checked);
            if (checkedFiles.Count() != 2)
            {
                MsgBoxHelper.MsgExclam("Для объединения статистик необходимо отметить 2 файла, один из которых существует, а другой нет!");
                return;
            }

            var fileExist = checkedFiles.FirstOrDefault(f => f.Exists == "да");
            if (fileExist == null)
            {
                MsgBoxHelper.MsgExclam("Не отмечен существующий файл!");
                return;
            }
            var fileRepaired = checkedFiles.FirstOrDefault(f => f.Exists == "нет");
            if (fileRepaired == null)
            {
                MsgBoxHelper.MsgExclam("Не отмечен несуществующий файл!");
                return;
            }

            // The existing file's path is passed first and the missing file's path second.
            _statHolder.CombineStat(fileExist.DirPath, fileExist.FileName, fileRepaired.DirPath, fileRepaired.FileName);

            this.RefreshSource();
        }

        /// <summary>
        /// Stores the sort column and direction that IniFileCountStatSource reads on the next load.
        /// The direction is saved as an int.
        /// </summary>
        private void frmStat_FormClosing(object sender, FormClosingEventArgs e)
        {
            var srtInf = this.GetSortedColNameAndOrder();
            Settings.Default.FileStatSortColumn = srtInf.Item1;
            Settings.Default.FileStatSortDirection = (int)srtInf.Item2;
            Settings.Default.Save();
        }

        /// <summary>
        /// Sends the directory and file name of every checked row to the group opener.
        /// </summary>
        private void toolStripButtonGroupOpen_Click(object sender, EventArgs e)
        {
            _groupFilesOpener.OpenGroupFiles(this._source.Where(f => f.Checked).Select(f => new Tuple<string, string>(f.DirPath, f.FileName)).ToList());
        }

        private void toolStripButtonCombineStat_Click(object sender, EventArgs e)
        {
            CombineStat();
        }

        private async void toolStripButtonDelFromStat_Click(object sender, EventArgs e)
        {
            await DelFromStat();
        }

        #region Старое, но неперед.

        /// <summary>
        /// These handlers do the same as the toolbar handlers above.
        /// </summary>
        private void btnCombineStat_Click(object sender, EventArgs e)
        {
            CombineStat();
        }

        private void btnGroupOpen_Click(object sender, System.EventArgs e)
        {
            _groupFilesOpener.OpenGroupFiles(this._source.Where(f => f.Checked).Select(f => new Tuple<string, string>(f.DirPath, f.FileName)).ToList());
        }

        private async void btnDelFromStat_Click(object sender, EventArgs e)
        {
            await DelFromStat();
        }

        #endregion

    }
}
