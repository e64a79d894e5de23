/*
 * Event handlers and helpers for the folder explorer form. A folder change cancels thumbnail work,
 * clears the image-fill marks, drops the file source and icon store, and optionally reloads
 * open-file statistics before the grid is rebuilt and a navigation entry is recorded. Opening a
 * file from the grid records a statistic, and hovering a cell shows a delayed thumbnail tooltip or
 * removes rows whose file has vanished. Column resizes keep the file-name filter box as wide as
 * the grid columns. Progress events from apply commands and target-folder edits are routed to the
 * status bar and the favourites list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AK.WinForms.Messages;
using FilePageNavigator.Operations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AK.WinForms.Utility;
using AK.WinForms.Utility.Extensions;
using System.Threading.Tasks;
using AK.Utility;
using AK.Utility.PropertyNameExtensions;
using FilePageNavigator.FileIconStores;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Utils;
using FilePageNavigator.Extensions;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        /// <summary>
        /// Exposes the form's MoveToCurTargetFolderPath as a delegate, so other code can subscribe
        /// it to a target-folders control without touching the form itself.
        /// </summary>
        public class EventHandlersHolder
        {
            private frmDirExplorer _f;
            public EventHandlersHolder(frmDirExplorer f)
            {
                _f = f;
                // The delegate is bound once, to the instance passed in, so it keeps targeting
                // that form for the holder's lifetime.
                MoveToCurTargetFolderPathHandler = f.MoveToCurTargetFolderPath;
            }

            public System.Action<object, ucTargetFolders.MoveToCurFolderPathEventArgs> MoveToCurTargetFolderPathHandler { get; private set; }
        }

        class ImagesDictFactoryHolder
        {
            /// <summary>
            /// Records which image dictionaries have already been filled; MarkAsFilled checks
            /// Contains first, so each dictionary appears at most once.
            /// </summary>
            private List<ImagesConcDictionary> _filledImageDictionary = new List<ImagesConcDictionary>();


            ImagesConcDictionary _smallDict;
            ImagesConcDictionary _largeDict;

            /// <summary>
            /// Hands out one dictionary per size mode, created on first request and reused
            /// afterwards; any mode other than Large or Small throws ArgumentOutOfRangeException.
            /// </summary>
            public ImagesConcDictionary GetDict(ImageSizeMode mode)
            {
                switch (mode)
                {
                    case ImageSizeMode.Large:
                        return LargeDict;
                    case ImageSizeMode.Small:
                        return SmallDict;
                }
                throw new ArgumentOutOfRangeException(nameof(mode));
            }

            /// <summary>
            /// Only the fill marks are cleared; the cached small and large dictionaries and their
            /// contents are kept.
            /// </summary>
            public void ResetFilled()
            {
                _filledImageDictionary.Clear();
            }

            public void MarkAsFilled(ImagesConcDictionary checkDict)
            {
                if (!_filledImageDictionary.Contains(checkDict))
                    _filledImageDictionary.Add(checkDict);
            }

            public bool IsDictFilled(ImagesConcDictionary checkDict)
            {
                return _filledImageDictionary.Contains(checkDict);
            }

            /// <summary>
            /// Built with the small-size manager on first read and returned unchanged on every
            /// later read; LargeDict below does the same with the large-size manager.
            /// </summary>
            ImagesConcDictionary SmallDict
            {
                get
                {
                    if (_smallDict == null)
                        _smallDict = new ImagesConcDictionary(new ImagesConcDictManagerSmall());
                    return _smallDict;
                }
            }

            ImagesConcDictionary LargeDict
            {
                get
                {
                    if (_largeDict == null)
                        _largeDict = new ImagesConcDictionary(new ImagesConcDictManagerLarge());
                    return _largeDict;
                }
            }

        }

        /// <summary>
        /// The filter box spans the three grid columns: the resized column's new width plus the
        /// other two, looked up by name. For example, Name 200, Checked 20 and Image 24 give 244.
        /// </summary>
        private void SelGridColumnWidthChanged(object s, DataGridViewColumnEventArgs e)
        {
            var view = _source.FirstOrDefault();
            if (e.Column.Name == this.PropertyName<object>(() => view.Name))
            {
                ucCltxtWinFilterFileName.Width = e.Column.Width + e.Column.DataGridView.Columns["Checked"].Width
                    + e.Column.DataGridView.Columns["Image"].Width;
            }
            else if (e.Column.Name == this.PropertyName<object>(() => view.Image))
            {
                ucCltxtWinFilterFileName.Width = e.Column.Width + e.Column.DataGridView.Columns["Checked"].Width
                    + e.Column.DataGridView.Columns["Name"].Width;
            }
            else if (e.Column.Name == this.PropertyName<object>(() => view.Checked))
            {
                ucCltxtWinFilterFileName.Width = e.Column.Width + e.Column.DataGridView.Columns["Name"].Width
                    + e.Column.DataGridView.Columns["Image"].Width;
            }
            // The width is capped at the refresh button's left edge, so a sum of 500 with the
            // button at 430 becomes 430.
            if (ucCltxtWinFilterFileName.Width > btnRefresh.Left)
                ucCltxtWinFilterFileName.Width = btnRefresh.Left;
        }

        //------------ ImageList Logic

        FileIconStoreHolder CreateFileIconStoreHolder() => _fisHolder = new FileIconStoreHolder(_source);

        /// <summary>
        /// Each distinct extension is passed to AddWithCheck once per fill. Distinct compares
        /// case-sensitively, so ".txt" and ".TXT" are added as separate keys.
        /// </summary>
        private void FillCurrentImgList()
        {
            // .ico files, in any case, are left out of the per-extension image cache.
            foreach (var ext in _source.Select(fiv => fiv.Ext).Distinct().Where(ext => !ext.Equals(".ico", StringComparison.OrdinalIgnoreCase)))
                _curImagesDict.AddWithCheck(ext);
        }

        //--------------------------------------------------------------------------
        private static bool IsCheckCol(DataGridViewColumn col) => col.DisplayIndex == 0;
        /// <summary>
        /// Any column not displayed first counts here, which includes the image column as well as
        /// the name column.
        /// </summary>
        private static bool IsNameCol(DataGridViewColumn col) => col.DisplayIndex != 0;

        /// <summary>
        /// The message is the progress text, " в ", then CurAppliedDirPath, which
        /// ApplyDirPathChanged keeps current.
        /// </summary>
        private void ApplyProgressChanged(object s, string progressText)
        {
            // Progress events may come from a worker thread, so the status text is set through
            // Invoke on the grid: each one is shown before the command ends and Apply writes its
            // result.
            selGrid.Invoke(new Action<string>(SetStatusBarText),
                string.Format("{0} в {1}", progressText, CurAppliedDirPath));
        }

        /// <summary>
        /// Stores the directory being processed so that later progress messages name it.
        /// </summary>
        private void ApplyDirPathChanged(object s, string dirPath)
        {
            CurAppliedDirPath = dirPath;
        }

        private static bool IsErrorMessage(IResultMessage rm) => rm.Level == LogLevel.ERROR;
        private static bool IsInfoMessage(IResultMessage rm) => rm.Level == LogLevel.INFO;
        private static string GetResultMessageText(IResultMessage msg) => msg.GeMessage();
        /// <summary>
        /// Only the log list is returned; the string in the first item of the pair is ignored.
        /// </summary>
        private static IEnumerable<IResultLog> GetResultLogs(Tuple<string, List<IResultLog>> ol) => ol.Item2;
        private static string GetResultLogText(IResultLog l) => l.GetMessage();

        private async void cmbDirList_SelectedIndexChanged(object s, ucFileFolderDialog.AfterPathChangedEventArgs e)
        {
            // A missing folder stops the handler before anything is reset, so the grid keeps its
            // previous contents.
            if (!Directory.Exists(ucFolderDlgSource.Path))
            {
                MsgBoxHelper.MsgExclam("Папки не существует!");
                return;
            }

            // Thumbnail work for the old folder is cancelled and the fill marks cleared, so the
            // image dictionaries are filled again for the new file set.
            CancelAllThumbnailTasks();
            _dictHolder.ResetFilled();
            _source = null;
            // The operation grid is detached and rebuilt only when it was already bound.
            if (dgvOperation.DataSource != null)
            {
                dgvOperation.DataSource = null;
                EnsureOperationDataSourceExists();
            }
            _fisHolder = null;
            // The navigation flags are read before the awaits below, so the final check uses the
            // state from when the change began.
            var nav = navMediator.InNavigating;
            var moving = navMediator.InMoving;

            // Open-date statistics are loaded only while the bottom panel is visible, and only for
            // records whose DirPath equals the new path exactly.
            if (pnSelGridBottom.Visible)
            {
                var statSource = await _statHolder.GetStatSourceAsync();
                var actualStatSourceView = statSource.Where(fsv => fsv.DirPath == ucFolderDlgSource.Path).ToList();
                var openDates = await actualStatSourceView.GroupByOpenDateAsync();
                _openedFilesManager = new OpenedFilesManager(openDates);
            }
            ReInitFilesSource(e.ChangeAfter);
            if (_ucContainer != null)
                _ucContainer.HideAndReset();


            // A history entry is pushed only for user-driven changes, not during loading,
            // back/forward navigation or moving.
            if (!_isLoading && !nav && !moving)
                this.navMediator.SetCurrent(ucFolderDlgSource.Path);
        }

        private void ucFolderDlgSourcePathString_Validating(object s, CancelEventArgs e)
        {
            // Cancelling keeps the path control in validation when CanChangePath refuses, unless
            // the change comes from navigation or moving.
            if (!navMediator.InNavigating && !navMediator.InMoving && !CanChangePath())
            {
                e.Cancel = true;
            }
            else
            {
                if (!_isLoading && !navMediator.InNavigating)
                {
                    // When no current path is recorded yet, the previous path is registered so the
                    // first change can be navigated back to.
                    if (navMediator.CurrentPath == null)
                        navMediator.SetPrevCurrent(ucFolderDlgSource.PrevPath);
                }
            }
        }

        private async void OpenFile(object s, EventArgs e)
        {
            // Clicks with no current cell, or on the first (check box) column, are ignored.
            if (((DataGridView) s).CurrentCell == null || ((DataGridView) s).CurrentCell.ColumnIndex == 0)
                return;
            ((DataGridView) s).Cursor = Cursors.WaitCursor;
            // Failures come back as an Exception instead of being thrown; null means the file
            // opened.
            Exception ex = await selGrid.GetCurrentObject().GetFullFileName(ucFolderDlgSource.PrevPath).OpenFile();
            ((DataGridView) s).Cursor = Cursors.Default;
            if (ex == null)
            {
                // Without an opened-files manager only the statistic is saved. Otherwise the
                // created record also updates the grid, using the open-date type chosen in the
                // combo box.
                if (this._openedFilesManager == null)
                {
                    await _statHolder.AddStatAsync(selGrid.GetCurrentObject().GetFileName(), ucFolderDlgSource.PrevPath);
                }
                else
                {
                    var fileStatView = await _statHolder.CreateStatAsync(selGrid.GetCurrentObject().GetFileName(), 
                        ucFolderDlgSource.PrevPath);
                    _openedFilesManager.AddToOpenedAndRefreshGrid(_dataGridPropsDepend, fileStatView.FileName,
                        fileStatView.OpenDate,
                        OpenedFilesDatesToTypeHolder.GetFromComboBox(cmbOpenDateType));
                }
            }
            else
            {
                var msg = string.Format("При открытии файла {0} произошла ошибка:", selGrid.GetCurrentObject()
                    .GetFullFileName(ucFolderDlgSource.PrevPath)) + Environment.NewLine + ex.Message;
                MsgBoxHelper.MsgErr(msg);
            }
        }

        //------- TOOLTIP BEGIN


        private async void ShowThumbnailTooltip(object s, DataGridViewCellEventArgs e)
        {
            // The hovered cell is stored before the one-second delay. If the pointer reaches
            // another cell meanwhile, that later call overwrites these fields and this call
            // returns without showing anything.
            _lastFileRowIndex = e.RowIndex;
            _lastFileColIndex = e.ColumnIndex;
            string curPath = ucFolderDlgSource.PrevPath;
            await Task.Delay(1000);
            if (e.RowIndex != _lastFileRowIndex || e.ColumnIndex != _lastFileColIndex)
                return;
            // Only data rows (header is -1) in the first two columns get a thumbnail.
            if (e.RowIndex > -1 && (e.ColumnIndex == 1 || e.ColumnIndex == 0))
            {
                Func<Image> startProvTaskHtml = null;
                Func<Image> startProvTaskOther = null;
                string curFilePath = null;
                FileInfo fi = null;
                try
                {
                    // If the row lookup throws, for example because the row is gone after the
                    // delay, the handler just ends.
                    curFilePath = ((FileIconView) ((DataGridView) s).Rows[e.RowIndex].DataBoundItem).GetFullFileName(curPath);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return;
                }
                catch (Exception)
                {
                    return;
                }

                fi = new FileInfo(curFilePath);
                // When the file is no longer on disk, its row is removed and a popup naming it is
                // shown. The popup position is taken from the row's last displayed cell before
                // SyncFileDelete runs.
                if (!fi.Exists)
                {
                    var delFileIcon = (FileIconView) ((DataGridView) s).Rows[e.RowIndex].DataBoundItem;
                    try
                    {
                        var curPoint = selGrid.DataGrid.PointToScreen(selGrid
                            .DataGrid.GetCellDisplayRectangle(selGrid.DataGrid.DisplayedColumnCount(true) - 1, e.RowIndex, true)
                            .Location);

                        SyncFileDelete(delFileIcon);
                        frmPopupMessage.ShowPopup(GetFileMessagesForPopup(new[] {delFileIcon}.Select(f => f.GetFileName())), 0.9,
                            3000, curPoint);
                    }
                    catch (Exception ex)
                    {
                        MsgBoxHelper.MsgErr(ex);
                    }
                    return;
                }
                EnsurePopupPanelInit();
                PopupPanel.FullFilePath = curFilePath;
                var imProv = ImageProviderFactory.GetProvider(System.IO.Path.GetExtension(curFilePath).ClipToLastString("."));
                Task<Image> t = null;
                // HTML thumbnails are made through StartSTATask. Every other provider runs on the
                // thread pool, where any exception turns into a null image instead of a faulted
                // task.
                if (imProv.GetType() == typeof(HtmlImageProvider))
                {
                    startProvTaskHtml = () => imProv.CreateThumbnail(curFilePath, new Size(96, 96));
                    t = StartSTATask(startProvTaskHtml);
                }
                else
                {
                    startProvTaskOther = () =>
                    {
                        try
                        {
                            return imProv.CreateThumbnail(curFilePath, new Size(96, 96));
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    };
                    t = Task.Run(startProvTaskOther);
                }

                try
                {
                    var tooltipStr = ((FileIconView) ((DataGridView) s).Rows[e.RowIndex].DataBoundItem).Name + Environment.NewLine +
                                     SizeTypeConverter.FormatSize(fi.Length, SizeFormat.Dynamic);
                    // The cursor is checked again: the tooltip is shown only if it is still over
                    // the same cell, otherwise any tooltip is hidden.
                    var mp = selGrid.DataGrid.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
                    var hitTest = selGrid.DataGrid.HitTest(mp.X, mp.Y);
                    if (hitTest.Type == DataGridViewHitTestType.Cell)
                    {
                        if (e.RowIndex == hitTest.RowIndex && e.ColumnIndex == hitTest.ColumnIndex)
                        {
                            // The tooltip is placed below the cursor, offset by the cursor's
                            // height.
                            await ShowToolTip(tooltipStr, t, Cursor.Position.X, Cursor.Position.Y + Cursor.Current.GetRealHeight(), curFilePath);
                        }

                        else
                        {
                            this.HideTooltip();
                        }
                    }

                } catch (Exception ex) { }
            }
        }
        //------- TOOLTIP END

        private void TargetFoldersAfterEdited(object s, ucTargetFolders.AfterEditEventArgs e)
        {
            RefreshFavorSource();
        }

        private void TargetFoldersAfterAdded(object s, ucTargetFolders.AfterAddEventArgs e)
        {
            RefreshFavorSource();
        }

        private void TargetFoldersAfterDeleted(object s, ucTargetFolders.AfterDelEventArgs e)
        {
            RefreshFavorSource();
        }

        private void TargetFoldersMoveToTargetFolderPath(object s, ucTargetFolders.MoveToCurFolderPathEventArgs e)
        {
            // The sender's hosting form is closed only when the move reports success.
            this.MoveToCurTargetFolderPath(s, e);
            if (e.MoveResult)
            {
                var frm = ((Control) s).FindForm();
                frm.Close();
            }
        }


        /// <summary>
        /// Holds a single flag telling whether an apply operation is running.
        /// </summary>
        class ApplyState
        {
            public bool IsApplying { get; set; }
        }
    }
}
