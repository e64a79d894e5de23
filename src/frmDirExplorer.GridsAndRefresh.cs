/*
 * Lays out the file grid and the operations grid of the explorer form, refreshes the file list
 * from the file store, and keeps queued operations consistent with the files that still exist. A
 * refresh hands the currently sorted files to the store holder, then rebuilds the whole source,
 * appends only added entries, or just repaints, depending on the returned state. After a full
 * change, names no longer present are pruned from every operation's FilesBefore. Selecting an
 * operation row re-checks the files it uses and greys out files consumed by operations above it.
 * Thumbnail loading is cancelled through a token source and a queue of jpg task helpers, and
 * closing the form writes sort, confirm-type and layout settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AK.Data;
using AK.Utility;
using AK.Utility.EnumerationExtensions;
using AK.Utility.PropertyNameExtensions;
using AK.Utility.Threading;
using AK.WinForms.Messages;
using AK.WinForms.Utility.UserControls;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.ControlUtils;

using FilePageNavigator.Operations;
using FilePageNavigator.Extensions;
using FilePageNavigator.FileIconStores;
using FilePageNavigator.Properties;
using FilePageNavigator.Common;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Utils;


namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        /// <summary>
        /// The grid's DataSource is cast to SortableBindingList2 of OperationBase, so the grid must
        /// already be bound to that list type. Its first item is only the receiver in the
        /// PropertyName lambdas that supply column names.
        /// </summary>
        private void IniOperationLayout()
        {
            var curLayout = new GridLayout(dgvOperation);

            var colTemplate = ((SortableBindingList2<OperationBase>)dgvOperation.DataSource).FirstOrDefault();

            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Name)).SetWidth(200).SetHeaderText("Название");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.ModifiersSpec)).SetWidth(160).SetHeaderText("Папки");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.FilesBeforeSpec)).SetWidth(160).SetHeaderText("Файлы");
            // These columns must exist, because the name indexer of the column collection gives
            // null for an unknown name and setting Visible would then throw.
            dgvOperation.Columns[this.PropertyName(() => colTemplate.ConfType)].Visible = false;
            dgvOperation.Columns[this.PropertyName(() => colTemplate.NeedConfirm)].Visible = false;
            dgvOperation.Columns[this.PropertyName(() => colTemplate.SourceFolder)].Visible = false;

            dgvOperation.Columns[this.PropertyName(() => colTemplate.IsFolderOperations)].Visible = false;

            dgvOperation.AllowUserToResizeRows = false;
        }

        /// <summary>
        /// Item1 of the grid result is the sorted column or null. With no sort, the Name column of
        /// defFileIcon ascending is returned, so RefreshFiles and form closing always get a column
        /// name.
        /// </summary>
        private Tuple<string, SortDirection> GetSortedColNameAndOrder()
        {
            var sortedColumnAndOrder = selGrid.GetSortedColumnAndOrder();

            return (sortedColumnAndOrder.Item1 != null) ?
                    (new Tuple<string, SortDirection>(sortedColumnAndOrder.Item1.Name, (SortDirection)sortedColumnAndOrder.Item2)) :
                    (new Tuple<string, SortDirection>(this.PropertyName(() => defFileIcon.Name), SortDirection.Asc));
        }

        //UI
        private void SetRowHeight()
        {
            // Small mode gives 22-pixel rows and any other mode 96, matching the image column
            // widths of 32 and 96 set in IniFileImageColumnLayout.
            if (_imageSizeMode == ImageSizeMode.Small)
            {
                selGrid.DataGrid.RowTemplate.Height = 22;
            }
            else
            {
                selGrid.DataGrid.RowTemplate.Height = 96;
            }
        }

        /// <summary>
        /// A fresh helper is created on each call, and no continuation callbacks are passed. The
        /// task ignores its arguments and returns an already completed task once the HTML image
        /// provider has been minimized.
        /// </summary>
        private static void FreeMemory()
        {
            var cleaningTask = new TaskContinuationHelper();
            cleaningTask.RunTask(
                (tf, ct) =>
                {
                    HtmlImageProvider.MinimizeRelease();
                    return TaskHelper.CompletedTask();
                },
                null, null, null);
        }

        /// <summary>
        /// Does the same work as the overload above, but runs it through a helper supplied by the
        /// caller instead of a new one.
        /// </summary>
        private static void FreeMemory(TaskContinuationHelper cleaningTask)
        {
            cleaningTask.RunTask(
                (tf, ct) =>
                {
                    HtmlImageProvider.MinimizeRelease();
                    return TaskHelper.CompletedTask();
                },
                null, null, null);
        }

        /// <summary>
        /// Stops the refresh token, drains and cancels every queued jpg helper, and marks both
        /// thumbnail flags finished so later checks see no running work. Memory is released only
        /// when no loading is in progress.
        /// </summary>
        private void CancelAllThumbnailTasks()
        {
            if (_ctsRefreshFiles != null)
            {
                _ctsRefreshFiles.Cancel();
            }

            CancelJpgTasks();

            _flJpgTaskWasFinished = true;
            _flHtmlTaskWasFinished = true;

            toolStripButtonCancelThumbnail.Visible = false; //загрузка превьюшек завершена

            if (!_isLoading)
            {
                FreeMemory();
            }
        }

        /// <summary>
        /// Each helper is dequeued before Cancel is called, so every helper is cancelled once and
        /// the queue ends empty.
        /// </summary>
        private void CancelJpgTasks()
        {
            while(_jpgTaskHelperQueue.Count > 0)
            {
                var jpgTaskHelper = _jpgTaskHelperQueue.Dequeue();
                jpgTaskHelper.Cancel();
            }
        }

        //FILTERS
        private void ReInitFilesGridSource()
        {
            // With filter text, the grid gets a filtered copy of _source. Without it, the full
            // _source is passed directly.
            if (!String.IsNullOrEmpty(ucCltxtWinFilterFileName.FilterText))
            {
                selGrid.ReInitSource<FileIconView>(_source.Where(GetFileNameFilter(ucCltxtWinFilterFileName.FilterText)).ToList(), _bindingListFactory);
            }
            else
            {
                selGrid.ReInitSource<FileIconView>(_source, _bindingListFactory);
            }
        }

        /// <summary>
        /// A selIndex of -2 means "reuse the last selected row", and any value below 0 after that
        /// skips restoring selection. The first visible row is read before rebinding so the scroll
        /// position can be restored. Example: selIndex -2, last selected 7, first visible 5 leads
        /// to row 7 selected and the view scrolled to row 5.
        /// </summary>
        private void ReInitFilesGridSource(int selIndex)
        {
            int firstVisible = -1;
            if (selIndex == -2)
            {
                selIndex = selGrid.DataGrid.GetLastSelectedIndex();
            }

            firstVisible = selGrid.DataGrid.FirstDisplayedScrollingRowIndex;

            ReInitFilesGridSource();

            // Scroll position is restored only together with a selection and only when the rebuilt
            // grid has rows.
            if (selIndex > -1)
            {
                selGrid.DataGrid.SetSelectedIndex(selIndex);
                if (selGrid.DataGrid.Rows.Count > 0)
                {
                    selGrid.DataGrid.FirstDisplayedScrollingRowIndex = firstVisible;
                }
            }
        }

        //UI
        private void IniFileImageColumnLayout()
        {
            var curLayout = new GridLayout(selGrid.DataGrid);

            var colTemplate = _source.FirstOrDefault();

            // Column widths of 32 and 96 follow the row heights chosen in SetRowHeight for the
            // same mode.
            if (_imageSizeMode == ImageSizeMode.Small)
            {
                curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Image)).SetWidth(32);
            }
            else
            {
                curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Image)).SetWidth(96);
            } 
        }

        //UI
        private void IniFileSourceLayout()
        {
            // Every column except the one at display index 0 becomes read-only, so only the first
            // column stays editable.
            var curLayout = new GridLayout(selGrid.DataGrid);

            var colTemplate = _source.FirstOrDefault();

            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Checked)).SetWidth(20).SetHeaderText("");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Image)).SetHeaderText("");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Ext)).SetWidth(30).SetHeaderText("");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.Name)).SetWidth(300).SetHeaderText("Имя");
            curLayout.GetColumnLayout(this.PropertyName(() => colTemplate.LastWriteTime)).SetHeaderText("Дата");
            selGrid.DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            selGrid.DataGrid.RowHeadersVisible = false;

            curLayout.SetColumnsReadOnly(from DataGridViewColumn col in selGrid.DataGrid.Columns
                                         where col.DisplayIndex != 0
                                         select col);

            // A null NullValue makes rows without an image show an empty cell instead of the image
            // column's default placeholder.
            selGrid.DataGrid.Columns["Image"].DefaultCellStyle.NullValue = null;

            selGrid.SetSelectionMode(DataGridViewSelectionMode.FullRowSelect);
            selGrid.DataGrid.AllowUserToAddRows = false;
            selGrid.DataGrid.AllowUserToResizeRows = false;
            selGrid.DataGrid.AllowUserToDeleteRows = false;

            try
            {
                foreach (DataGridViewColumn col in from DataGridViewColumn col in selGrid.DataGrid.Columns
                                        where col.DisplayIndex != 0
                                        select col)
                {
                    col.ReadOnly = true;
                }
            }
            catch (Exception exc)
            {
               
            }
        }

        /// <summary>
        /// Running thumbnail work is cancelled before the file list is refreshed, and the
        /// statistics holder is reset afterwards.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (IsThumbnailTaskRunning())
            {
                CancelAllThumbnailTasks();
            }

            RefreshFiles();

            _statHolder.ResetSource();
        }

        /// <summary>
        /// Files are passed to the store holder in the grid's current sort order together with
        /// _curImagesDict. FullChanged rebuilds the source and prunes operations. A state with the
        /// Added flag appends the new entries only. Any other change just repaints the grid. The
        /// default of -2 restores the last selected row.
        /// </summary>
        private void RefreshFiles(int selIndex = -2)
        {
            var sortedFileCol = GetSortedColNameAndOrder();

            var refreshState = _fisHolder.Refresh(_source.GetSortedFiles(sortedFileCol.Item1, sortedFileCol.Item2), _curImagesDict);

            if (refreshState == FileIconStoreHolder.RefreshState.FullChanged)
            {
                _source.RefreshBy(_fisHolder.Store);
                ReInitFilesGridSource(selIndex);

                // checkDelFunc is true for any name missing from the refreshed source, so every
                // operation from row 0 down loses such names. The current operation is then
                // re-applied to the file checkboxes.
                var sourceFiles = new HashSet<String>(_source.Select(fiv => fiv.GetFileName()));
                Func<String, Boolean> checkDelFunc = fileName => !sourceFiles.Contains(fileName);

                var someChanged = CorrectDownstreamFiles(0, checkDelFunc);

                if (dgvOperation.CurrentRow != null)
                {
                    ActualizeFiles(dgvOperation.CurrentRow);
                }

                if (someChanged)
                {
                    dgvOperation.Refresh();
                }

                ManageNotAccessableFiles();
            }
            else if (refreshState != FileIconStoreHolder.RefreshState.NoChange)
            {
                // Has tests a flag, so a combined state that includes Added takes this branch.
                if (refreshState.Has(FileIconStoreHolder.RefreshState.Added))
                {
                    foreach (var fivToAdd in _fisHolder.Added)
                    {
                        _source.Add(fivToAdd);
                    }

                    ReInitFilesGridSource(selIndex);

                    ManageNotAccessableFiles();
                }
                else
                {
                    selGrid.DataGrid.Refresh();
                }
            }

            SetFileGridFocus();

            // Thumbnails are filled only in Large mode, and an exception thrown while filling them
            // does not stop the refresh.
            try
            {
                if (_imageSizeMode == ImageSizeMode.Large)
                {
                    FillThumbnails();
                }
            }
            catch (Exception exc)
            {
                
            }
        }

        /// <summary>
        /// Names to drop are gathered first and removed afterwards, so FilesBefore is not modified
        /// while it is being enumerated. The result is true when at least one operation lost a
        /// file. Example: FilesBefore holds a.jpg and b.jpg and only a.jpg remains, so b.jpg is
        /// removed and true is returned.
        /// </summary>
        private Boolean CorrectDownstreamFiles(Int32 startRowIndex, Func<String, Boolean> checkDelFunc)
        {
            var someChanged = false;
            var foundRemoveFiles = new List<String>();
            foreach(DataGridViewRow row in GetOperIterator(startRowIndex))
            {
                foundRemoveFiles.Clear();
                var oper = (OperationBase)row.DataBoundItem;

                if (oper.FilesBefore == null) continue;

                foreach (var file in oper.FilesBefore)
                {
                    if(checkDelFunc.Invoke(file))
                    {
                        foundRemoveFiles.Add(file);
                    }
                }

                if(foundRemoveFiles.Count() > 0)
                {
                    if (!someChanged) someChanged = true;

                    foreach(var file in foundRemoveFiles)
                    {
                        oper.FilesBefore.Remove(file);
                    }
                }
            }
            return someChanged;
        }

        /// <summary>
        /// Rows are yielded lazily from startRowIndex, and Rows.Count is read again at each step.
        /// </summary>
        private IEnumerable<DataGridViewRow> GetOperIterator(Int32 startRowIndex)
        {
            for (int i = startRowIndex; i < dgvOperation.Rows.Count; i++)
            {
                yield return dgvOperation.Rows[i];
            }
        }

        /// <summary>
        /// With no current row and an empty operation list, the file selection, the card and the
        /// greyed state are all cleared. A non-empty list with no current row leaves everything
        /// unchanged.
        /// </summary>
        private void dgvOperation_SelectionChanged(object sender, EventArgs e)
        {
            if (_source == null) return;

            if (dgvOperation.CurrentRow == null)
            {
                if (dgvOperation.Rows.Count == 0)
                { 
                    selGrid.ResetSelection<FileIconView>(_source);
                    _ucContainer.HideAndReset();
                    ManageNotAccessableFiles();
                }
                return;
            }

            var curOper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;

            // While a new operation is being added, the menu state follows the last row instead of
            // the current one.
            if (CurSourcePath == null)
            {
                if (_inNewOperation)
                {
                    var lastOper = (OperationBase)dgvOperation.Rows[dgvOperation.Rows.Count - 1].DataBoundItem;

                    SetOperMenuEnableStateAfterOperSelection(lastOper);

                }
                else
                {
                    SetOperMenuEnableStateAfterOperSelection(curOper);
                }
            }

            _ucContainer.Activate(curOper);
            // On the first operation only the card is activated. Files are re-checked only when no
            // source path is set or it matches the previous path.
            if (_isFirstOper) return;

            if (CurSourcePath == null || CurSourcePath == ucFolderDlgSource.PrevPath)
            {
                ActualizeFiles(dgvOperation.CurrentRow);
                ManageNotAccessableFiles();
            }
        }

        /// <summary>
        /// The exact type is compared, so a subclass of DelOperation still enables editing.
        /// Deleting is always enabled.
        /// </summary>
        private void SetOperMenuEnableStateAfterOperSelection(OperationBase lastOper)
        {
            toolStripButtonEditOper.Enabled = lastOper.GetType() != typeof(DelOperation);
            toolStripButtonDelete.Enabled = true;
        }

        private void ManageNotAccessableFiles()
        {
            var filesToDelete = new HashSet<String>();

            // Only operations above the current row count. Their input files are treated as
            // already used and are greyed out for the current step. With no command left, no
            // file stays greyed.
            for (int i = 0; dgvOperation.CurrentRow != null && i < dgvOperation.CurrentRow.Index; i++)
            {
                var curFileOper = (OperationBase)dgvOperation.Rows[i].DataBoundItem;

                // The action is looked up by exact runtime type, and operations whose type has no
                // entry add no files to the set.
                if (_operActionsAfterFileSelect.ContainsKey(curFileOper.GetType()))
                {
                    _operActionsAfterFileSelect[curFileOper.GetType()](curFileOper, filesToDelete);
                }
            }
            // Greyed rows get a read-only, unchecked first cell, and the cast to Boolean needs a
            // non-null value there. Example: row 0 uses a.jpg and the current row is 1, so a.jpg
            // is greyed and unchecked. With row 0 current, nothing is greyed.
            foreach (DataGridViewRow row in selGrid.DataGrid.Rows)
            {
                if (filesToDelete.Contains(((FileIconView)row.DataBoundItem).GetFileName()))
                {
                    selGrid.DataGrid[0, row.Index].ReadOnly = true;
                    row.DefaultCellStyle.ForeColor = Color.LightGray;

                    if ((Boolean)selGrid.DataGrid[0, row.Index].Value)
                    {
                        selGrid.DataGrid[0, row.Index].Value = false;
                    }
                }
                else
                {
                    selGrid.DataGrid[0, row.Index].ReadOnly = false;
                    row.DefaultCellStyle.ForeColor = SystemColors.ControlText; 
                }
            }
        }

        /// <summary>
        /// Has the signature of the actions called from ManageNotAccessableFiles, and adds every
        /// FilesBefore name of the operation to the set.
        /// </summary>
        private void FixFilesToDelete(OperationBase oper, HashSet<string> filesToDelete)
        {
            if (oper.FilesBefore == null) return;

            foreach (var fileName in oper.FilesBefore)
            {
                filesToDelete.Add(fileName);
            }
        }

        private void ActualizeFiles(DataGridViewRow dgr)
        {
            var oper = (OperationBase)dgr.DataBoundItem;

            if (selGrid.GetCountSel() > 0)
            {
                //отфильтрованные файлы самих отмеченных файлов, поэтому чтобы потом их не отметить, мы слегка сбрасываем состояние источника файлов
                selGrid.ResetSelection<FileIconView>(_source);

                //но поскольку мы устанавливаем только CheckboxCell, а не UserState, то при следующем вызове ResetSelection селекции будут одинаковы
                if (selGrid.DataGrid.CurrentCell.ColumnIndex == 0) //при смене курсора focus может быть на ячейке редактирования присвоив CheckBoxCell.Value = false; изменению подлежит UserState!!!
                {
                    // InSetSelection is raised only for the move to column 1. The move back to
                    // firstCell is handled as an ordinary cell change.
                    var firstCell = selGrid.DataGrid.CurrentCell;
                    selGrid.InSetSelection = true;
                        selGrid.DataGrid.CurrentCell = selGrid.DataGrid.CurrentRow.Cells[1];
                    selGrid.InSetSelection = false;
                    selGrid.DataGrid.CurrentCell = firstCell;
                }
            }

            if (oper.FilesBefore != null)
            {
                // Items are matched by file name, and the join is materialized before Checked is
                // set. A name listed twice in FilesBefore checks the same item twice without harm.
                var chosenFiles = from s in _source.ToList()
                                  join fb in oper.FilesBefore on s.GetFileName() equals fb
                                  select s;

                foreach (var selected in chosenFiles.ToList())
                {
                    selected.Checked = true;
                }

                selGrid.RefreshSelectedInfo<FileIconView>();
            }
        }

        //Applied Actions
        private String CurAppliedDirPath
        {
            get { return _curAppliedDirPath; }
            set { _curAppliedDirPath = value; }
        }

        /// <summary>
        /// The text box is created on first access and the same instance is returned afterwards.
        /// </summary>
        private TextBox TxtLog
        {
            get
            {
                if (_txtLog == null)
                {
                    _txtLog = new TextBox()
                    {
                        Multiline = true,
                        Font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                        ScrollBars = ScrollBars.Both
                    };
                }
                return _txtLog;
            }
        }

        private string CurSourcePath { get; set; }

        /// <summary>
        /// Each call advances the progress bar by one, clamped at Maximum. Example: Maximum 10 and
        /// Value 10 keep the value at 10, and the label shows both numbers.
        /// </summary>
        private void SetStatusBarText(String text)
        {
            operFilesProgressBar.Visible = true;
            operFilesStatusLabel.Visible = true;
            operStripStatusLabel.Visible = true;

            resultStatusLabel.Text = text;

            var newValue = operFilesProgressBar.Value + 1;
            operFilesProgressBar.Value = newValue > operFilesProgressBar.Maximum ?
                                                    operFilesProgressBar.Maximum : newValue;


            operFilesStatusLabel.Text = String.Format("{0} из {1}", operFilesProgressBar.Value, operFilesProgressBar.Maximum);
        }

        /// <summary>
        /// Every child item's Tag must hold a ConfirmType for the cast to succeed.
        /// </summary>
        private ConfirmType GetConfirmTypeByChildToolStrip(ToolStripMenuItem parent)
        {
            var itemChecked = parent.GetFirstChildChecked();

            // With no child item checked, DefConfirmType is returned.
            return itemChecked == null ? DefConfirmType : (ConfirmType)itemChecked.Tag;
        }

        /// <summary>
        /// A minimized window is stored as Normal, and the target-folder sort is saved only when
        /// that control exists and reports a sorted column.
        /// </summary>
        private void frmDirExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.LastFolder = ucFolderDlgSource.PrevPath;

            Settings.Default.CopyConfirmType = (int)GetConfirmTypeByChildToolStrip(ToolStripMenuItemCopy);
            Settings.Default.MoveConfirmType = (int)GetConfirmTypeByChildToolStrip(ToolStripMenuItemMove);
            Settings.Default.CopyDelConfirmType = (int)GetConfirmTypeByChildToolStrip(ToolStripMenuItemCopyDel);

            var sortedColumnAndOrder = GetSortedColNameAndOrder();

            Settings.Default.FilesSortColumn = sortedColumnAndOrder.Item1;
            Settings.Default.FilesSortDirection = (int)sortedColumnAndOrder.Item2;

            var ucTargetFolders = _ucContainer.GetControl<ucTargetFolders>();
            if (ucTargetFolders != null)
            {
                var sortedColumnAndOrderTargetFolders = ucTargetFolders.GetSortedColumnAndOrder();

                Settings.Default.TargetFoldersSortColumn = sortedColumnAndOrderTargetFolders.Item1.Name;
                Settings.Default.TargetFoldersSortDirection = (int)sortedColumnAndOrderTargetFolders.Item2;
            }

            Settings.Default.PanelFilesWidth = pnFiles.Width;
            Settings.Default.MainFormState = (int)(WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState);

            Settings.Default.Save();
        }

        /// <summary>
        /// Nothing happens without selected rows or when the confirmation is answered No.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (dgvOperation.SelectedRows.Count == 0) return;

            if (MsgBoxHelper.QuestionAreYouReallyYesNo("удалить выбранные команды") == DialogResult.No) return;

            foreach (DataGridViewRow row in dgvOperation.SelectedRows)
            {
                dgvOperation.Rows.Remove(row);
            }
            // Mono's grid raises SelectionChanged only before a row goes: the files, the greyed
            // files and the card follow the commands left here.
            dgvOperation_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Deletions made by the user through the grid are passed to the operation handler together
        /// with their cancelable event args.
        /// </summary>
        private void dgvOperation_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            _operHandler.Handle(e);
        }
        /// <summary>
        /// A new provider is built on each call, with custom, environment-variable and file-system
        /// sources all switched on.
        /// </summary>
        private AutoCompleteProvider GetAutoComplete()
        {
            var autoComplete = new AutoCompleteProvider();

            autoComplete.UseCustomSource = true;
            autoComplete.UseEnvironmentVariablesSource = true;
            autoComplete.UseFileSystemSource = true;

            autoComplete.BeforeSourcesLookup += BeforeSourcesLookup;
            autoComplete.GetAutoCompleteMode += GetAutoCompleteMode;
            autoComplete.PreviewFileSystemInfo += AutoCompleteEvents.PreviewFileSystemInfo;

            return autoComplete;
        }

        /// <summary>
        /// Every lookup gets suggest-only completion.
        /// </summary>
        private static void GetAutoCompleteMode(object sender, GetAutoCompleteModeEventArgs e)
        {
            e.AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        /// <summary>
        /// The replacer is created on first use and reused afterwards.
        /// </summary>
        private FolderPathReplacer PathReplacer => 

                            _pathReplacer ?? (_pathReplacer = new FolderPathReplacer());
    }
}
