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
using AK.Utility.Configuration;
using AK.Utility.Environment;
using AK.Utility.EnumerationExtensions;
using AK.Utility.Log;
using AK.Utility.PropertyNameExtensions;
using AK.Utility.Reflection;
using AK.Utility.TransparentController;
using AK.Utility.Threading;
using AK.WinForms.Messages;
using AK.WinForms.Utility.UserControls;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.ControlUtils;

using FilePageNavigator.Operations;
using FilePageNavigator.UI;
using FilePageNavigator.UI.TargetFolders.Model;
using FilePageNavigator.Extensions;
using FilePageNavigator.Sorting;
using FilePageNavigator.Filtering;
using FilePageNavigator.Filters;
using FilePageNavigator.Filters.Model;
using FilePageNavigator.Manager;
using FilePageNavigator.Wrappers;
using FilePageNavigator.Properties;
using FilePageNavigator.UI.Model;
using FilePageNavigator.Common;
using FilePageNavigator.HtmlRender;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Utils;
using FilePageNavigator.Validation;
using FilePageNavigator.Manager.Model;
using FilePageNavigator.UI.TargetFolders;
using FilePageNavigator.UI.TargetFolders.Filters;
using FilePageNavigator.IntFilter.Model;
using FilePageNavigator.Export;


namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        private void IniOperationLayout()
        {
            var curLayout = new GridLayout(dgvOperation);

            var colTemplate = dgvOperation.DataSource.As<SortableBindingList<OperationBase>>().FirstOrDefault();

            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Name)).SetWidth(200).SetHeaderText("Название");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.ModifiersSpec)).SetWidth(160).SetHeaderText("Папки");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.FilesBeforeSpec)).SetWidth(160).SetHeaderText("Файлы");
            dgvOperation.Columns[Lambda.Property(() => colTemplate.ConfType)].Visible = false;
            dgvOperation.Columns[Lambda.Property(() => colTemplate.NeedConfirm)].Visible = false;
            dgvOperation.Columns[Lambda.Property(() => colTemplate.SourceFolder)].Visible = false;

            dgvOperation.Columns[Lambda.Property(() => colTemplate.IsFolderOperations)].Visible = false;

            dgvOperation.AllowUserToResizeRows = false;
        }

        private async void InitFileSorce(ucFileFolderDialog.ChangePathAfter mode)
        {
            var dirPath = ucFolderDlgSource.PrevPath;
            if (dirPath == null) return;

            try
            {
                ucFolderDlgSource.ReInitNavigate(dirPath, false, mode);

                // The files are ordered by full path using the default string comparer.
                var fileList = Directory.EnumerateFiles(dirPath).OrderBy(x => x);

                _source = fileList.Select(x => FileIconView.GetInstance(x)).ToList().ToSortableBindingList();

                _fisHolder = new FileIconStoreHolder(_source);

                // A new folder invalidates every operation, because each holds file names from the
                // old folder.
                _operHandler.AppliedOperationNum = 0;
                (dgvOperation.DataSource as SortableBindingList<OperationBase>).Clear();

                await FilePageNavigator.Extensions.SelectableGridHelper.FillDataSourceWithCheckAndImage((SelectableGridControl<FileIconView>)selGrid, _source, _bindingListFactory);

                SetStatusBarText(string.Format("{0} files were found in folder: {1}", _source.Count(), ucFolderDlgSource.PrevPath));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Error {0}", ex.Message));
            }
        }

        private Tuple<string, SortDirection> GetSortedColNameAndOrder()
        {
            var sortedColumnAndOrder = selGrid.GetSortedColumnAndOrder();

            // Without a sorted column, the list falls back to Name ascending, which is also what
            // is saved on close.
            return (sortedColumnAndOrder != null) ?
                    (new Tuple<string, SortDirection>(sortedColumnAndOrder.Item1.Name, (SortDirection)sortedColumnAndOrder.Item2)) :
                    (new Tuple<string, SortDirection>(Lambda.Property(() => defFileIcon.Name), SortDirection.Asc));
        }

        //UI
        private void SetRowHeight()
        {
            // Row heights 22 and 96 match the image column widths 32 and 96 set in
            // IniFileImageColumnLayout.
            if (_imageSizeMode == ImageSizeMode.Small)
            {
                selGrid.DataGrid.RowTemplate.Height = 22;
            }
            else
            {
                selGrid.DataGrid.RowTemplate.Height = 96;
            }
        }

        private async System.Threading.Tasks.Task FillAndSetImages()
        {
            var cleaningTask = new TaskContinuationHelper();
            cleaningTask.RunTask(
               (tf, ct) =>
               {
                   HtmlImageProvider.MinimizeRelease();
                   return TaskHelper.CompletedTask();
               },
               null, null, null);

            // On an empty source, FirstOrDefault returns null and this dereference throws.
            // Otherwise, small icons are loaded only when the first row has none, on the
            // assumption that all rows are then missing icons.
            if ((_imageSizeMode == ImageSizeMode.Small)&&(_source.FirstOrDefault().Image == null))
            {
                foreach (var fiv in _source)
                {
                    fiv.Image = Icon.ExtractAssociatedIcon(fiv.GetFileName()).ToBitmap();
                }
            }
            else if (_imageSizeMode == ImageSizeMode.Large)
            {
                await FillThumbnails();
            }
        }

        //IMAGE
        private async System.Threading.Tasks.Task FillThumbnails()
        {
            var imgPrvBak = _imageProviderMode;
            StartLoadThumbnailToolStrip();

            try
            {
                _ctsRefreshFiles = new CancellationTokenSource();
                // Only one thumbnail fill runs at a time. If the token is cancelled while waiting
                // for the lock, the lock was never taken, so this branch returns without reaching
                // the Unlock in the finally below.
                await FormatResultHelper.Instance.LockAsync(_ctsRefreshFiles.Token);
            }
            catch(OperationCanceledException)
            {
                _ucContainer.HideAndReset();
                return;
            }

            try
            {
                // The do/while(false) lets any "nothing to do" case break out to the shared
                // finishing steps: toolstrip reset, re-filtering, re-sorting and enabling
                // operations.
                do
                {
                    if (_source == null) break;

                    var fileList = _source.Select(x => x.GetFileName()).ToList();

                    if (fileList.Count == 0) break;
                    
                    var fivProbeExt = (fileList.FirstOrDefault() as string).GetExtIgnoreCase();

                    // The provider mode is chosen from the first file's extension only. NoClip is
                    // used when that extension is listed and a draw mode is set; otherwise the
                    // saved mode is restored.
                    _imageProviderMode = 
                        _noClipProviderExts.Contains(fivProbeExt) && _drawMode != ImageViewer.DrawMode.None ? 
                            ImageProviderMode.NoClip : _imageProviderModeBak;
                    // When the provider mode changes, the extension-to-provider map is rebuilt and
                    // the cache of the saved mode is cleared, so images from the other mode are
                    // not reused.
                    if (imgPrvBak != _imageProviderMode)
                    {
                        FileIconView.ExtImgProviderMap = HtmlImageProviderFactory.GetExtImageProviderMap(HtmlRenderParams.GetInstance(_imageProviderMode));
                        var curImageCache = FileIconCompactCaches.Instance.CurCaches(_imageProviderModeBak);
                        if (curImageCache != null) curImageCache.Clear();
                    }


                    // Only rows with no image yet are kept, and rows whose extension already has a
                    // known icon are skipped.
                    var flNoImageListToFill = fileList.
                            Where(s => (_source.GetBy(s).Image == null) &&
                                (!_knownExtIconExts.Contains(_source.GetBy(s).Ext))).
                            ToList();

                    if (flNoImageListToFill.Count == 0) break;

                    // A mode change also drops the images held for those files, so the new
                    // provider redraws them.
                    if (imgPrvBak != _imageProviderMode)
                    {
                        _fisHolder.ClearImage(flNoImageListToFill);
                    }

                    // Both flags must be false before the JPG task starts. SetFilesImages loops
                    // until the JPG flag turns true.
                    _flHtmlTaskWasFinished = _flJpgTaskWasFinished = false;

                    if (!FileIconCompactCaches.CurCachesValid(_imageProviderMode))
                    {
                        FileIconCompactCaches.Instance.InitCaches();
                    }

                    await FillImagesDict();

                    // The JPG task is started before SetFilesImages is awaited, because that loop
                    // waits for the JPG task to finish or be cancelled.
                    RunJpgTask();
                    ImageToolStripEnable(imgPrvBak != _imageProviderMode);

                    await SetFilesImages();
                    _flHtmlTaskWasFinished = true;
                    ImageHtmlToolStripEnable();
                    ImageToolStripEnable(imgPrvBak != _imageProviderMode); 
                   
                }
                while (false);
 
                FinishLoadThumbnailToolStrip();

                if (ucCltxtWinFilterFileName.FilterText != null)
                    await ucCltxtWinFilterFileName.ActivateFilter(!string.IsNullOrEmpty(ucCltxtWinFilterFileName.FilterText));

                selGrid.SortCurrent();

                EnableOperation();
            }
            finally
            {
                // The nested finally releases the lock even if disposing the caches or hiding the
                // container throws.
                try
                {
                    FileIconCompactCaches.DisposeCurCaches(_imageProviderModeBak);
                   _ucContainer.HideAndReset();
                }
                finally
                {
                    FormatResultHelper.Instance.Unlock();
                }
            }
        }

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

        private async System.Threading.Tasks.Task FillThumbnails2()
        {
            var fileList = _source.Select(x => x.GetFileName()).ToList();

            if (fileList.Count == 0) return;

            var htmlRenderParams = new HtmlRenderParams(0, Settings.Default.HtmlImageHeight * 8, Settings.Default.HtmlImageHeight * 8);

            var mdHelper = new FilePageNavigator.Wrappers.MdHelper()
            {
                FileList = fileList,
                RowKeyFunc = x => _source.GetBy(x),
                ThumbnailSetter = (rowKey, image) =>
                                                {
                                                    rowKey.Image = image;
                                                    _fisHolder.UpdateImage(rowKey);
                                                }
            };

            mdHelper.SetDrawMode(_drawMode);

            var syncOpImageProvider = new ImageProvider2(htmlRenderParams);
            var syncOpImageProviderNoClip = new ImageProvider2(htmlRenderParams);

            var mdServ = TaskMdHelperService.GetMdHelperService<bool>(_imageProviderMode == ImageProviderMode.TasksJpeg ||
                                                                      _imageProviderMode == ImageProviderMode.TasksPng ? syncOpImageProvider : syncOpImageProviderNoClip);

            StartLoadThumbnailToolStrip();
            await mdServ.CreateAsync(mdHelper);
            FinishLoadThumbnailToolStrip();
        }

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

            // Memory is not released while a folder is still loading.
            if (!_isLoading)
            {
                FreeMemory();
            }
        }

        private void CancelJpgTasks()
        {
            while(_jpgTaskHelperQueue.Count > 0)
            {
                var jpgTaskHelper = _jpgTaskHelperQueue.Dequeue();
                jpgTaskHelper.Cancel();
            }
        }

        private void RunJpgTask()
        {
            TaskContinuationHelper jpgTaskHelper = null;

            // Any running JPG task is cancelled first, so the queue holds only the newest helper.
            CancelJpgTasks();
           
            jpgTaskHelper = new TaskContinuationHelper();
            _jpgTaskHelperQueue.Enqueue(jpgTaskHelper);

            _flJpgTaskWasFinished = false;

            jpgTaskHelper.RunTask(
              (tf, ct) =>
              {
                  return tf.StartNew<string>(
                      (state) =>
                      {
                          // The task checks the refresh token only once, at start. The result
                          // passed on is the state object cast to string.
                          if (_ctsRefreshFiles.Token.IsCancellationRequested)
                          {
                              FreeMemory(jpgTaskHelper);

                              ct.Cancel();
                          }

                          return (string)state;

                      }, _source, ct.Token);
              },
              (res) =>
              {
                  try
                  {
                      if (string.IsNullOrEmpty(res))
                      {
                          toolStripStatusLabel1.Text = "No matching image found";
                          return;
                      }

                      const String doneMesssage = "Thumbnails loading is done";
                      const String abortMesssage = "Thumbnails loading is not done";

                      toolStripStatusLabel1.Text = (_ctsRefreshFiles != null && _ctsRefreshFiles.IsCancellationRequested) ? abortMesssage : doneMesssage;

                  }
                  finally
                  {
                      _flJpgTaskWasFinished = true;
                  }

                  jpgTaskHelper.Cancel();
              },
              (exceptionOfBadTasks) =>
              {
                  FormatExceptoonMessages(exceptionOfBadTasks);
                  toolStripStatusLabel1.Text = exceptionOfBadTasks.ToString();
              },
              () =>
              {
                  try
                  {
                      toolStripStatusLabel1.Text = jpgTaskHelper.IsCanceled ? "Thumbnails loading is not done" : toolStripStatusLabel1.Text;

                      // Memory is released only by the newest JPG task, and only after the HTML
                      // pass is done, so a stale task cannot free images still in use.
                      if (_flHtmlTaskWasFinished && jpgTaskHelper == _jpgTaskHelperQueue.LastOrDefault())
                      {
                          FreeMemory(jpgTaskHelper);
                      }
                  }
                  finally
                  {
                      _flJpgTaskWasFinished = true;
                  }
              });
        }

        private async System.Threading.Tasks.Task FillImagesDict()
        {
            SetStatusBarText("Start loading cached thumbnails");

            var curNeedFillImCachesFileNameIndex = new Dictionary<string, int>();
            var curNeedFillImCachesImageProviderMode = _imageProviderMode;
            // Where is lazy. The file-name-to-index dictionary is filled only while the foreach
            // below enumerates it, so it is complete only after that loop ends.
            var rowNeedFillImCaches = _source.Where((x, index) =>
                 {
                     var needImCache = !x.HasImage() ||
                                       !FileIconCompactCaches.Instance.IsCached(curNeedFillImCachesImageProviderMode, x.GetFileName()); 
                     if (!needImCache) return false;

                     // The index is the position in _source. It is used later to find the row
                     // again without a search, which holds only if _source is not reordered before
                     // the second loop.
                     curNeedFillImCachesFileNameIndex[x.GetFileName()] = index;

                     return needImCache;
                 });
            foreach (var fileIconView in rowNeedFillImCaches)
            {
                fileIconView.ClearImage(true);

                // On cancellation the dictionary is emptied and the method returns, so no cache
                // fill starts.
                if (_ctsRefreshFiles.IsCancellationRequested)
                {
                    curNeedFillImCachesFileNameIndex.Clear();
                    return;
                }
            }

            var syncOpImageProvider = new ImageProvider2(null);
            var syncOpImageProviderNoClip = new ImageProvider2(null);
            var mdServ = TaskMdHelperService.GetMdHelperService<bool>(_imageProviderMode == ImageProviderMode.TasksJpeg ||
                                                                      _imageProviderMode == ImageProviderMode.TasksPng ? syncOpImageProvider : syncOpImageProviderNoClip
                                                                      );

            int imageIndex = 0;
            foreach(var item in curNeedFillImCachesFileNameIndex)
            {
                // A null result means no cached image existed for that file, and the row is left
                // unchanged.
                if (await mdServ.FillCacheAsync(item.Key, _imageProviderMode) != null)
                {
                    SetFileImageFromCache(_source[item.Value]); 

                    imageIndex = (imageIndex + 1) % _knownExtIconExts.Length;

                    if (_ctsRefreshFiles.IsCancellationRequested)
                    {
                        curNeedFillImCachesFileNameIndex.Clear();
                        return;
                    }
                }
            }

            SetStatusBarText("End loading cached thumbnails");

            curNeedFillImCachesFileNameIndex.Clear();
        }

        private async System.Threading.Tasks.Task SetFilesImages()
        {
            SetStatusBarText("Start loading untapped thumbnails");

            var syncOpImageProvider = new ImageProvider2(null);
            var syncOpImageProviderNoClip = new ImageProvider2(null);
            var mdServ = TaskMdHelperService.GetMdHelperService<bool>(_imageProviderMode == ImageProviderMode.TasksJpeg ||
                                                                      _imageProviderMode == ImageProviderMode.TasksPng ? syncOpImageProvider : syncOpImageProviderNoClip
                                                                      );

            // The flag is set from task continuations, so Volatile.Read is used to get its current
            // value on each pass. The loop stops once the JPG task is done, once the fill is
            // cancelled, or once the compact cache reports any use (see the break below).
            while (!Volatile.Read(ref _flJpgTaskWasFinished) &&
                  !_ctsRefreshFiles.IsCancellationRequested)
            {
                var needFillImageFileData = from fiv in _source
                                       where !fiv.HasImage() &&
                                             !_knownExtCache.ContainsKey(fiv.GetFileName())
                                       select new
                                       {
                                           rowKey = fiv,
                                           fileName = fiv.GetFileName()
                                       };

                var maxTest = (int)_drawMode;
                int curTestEnd = 0;

                foreach (var item in needFillImageFileData)
                {
                    // Each file is rendered one at a time and pushed to the row and the store
                    // holder at once, so the grid fills in gradually.
                    var testIm = await mdServ.FillImageAsync(item.fileName, _drawMode);

                    item.rowKey.ClearImage();
                    item.rowKey.SetImage(testIm, _drawMode);

                    item.rowKey.Image = testIm;
                    _fisHolder.UpdateImage(item.rowKey);

                    // Cancellation is checked after each image, so at most one more image is set
                    // after Cancel.
                    if (_ctsRefreshFiles.IsCancellationRequested)
                    {
                        return;
                    }

                    if (curTestEnd <= 0)
                    {
                        // This is a throttle: TimeLoad/20 - TimeLoad/30. For example, with
                        // TimeLoad = 600, 30 - 20 = 10 ms. The delay happens only when that value
                        // is at least the numeric value of _drawMode.
                        int testTime = (int)(HtmlImageProvider.ImageLoadMatirials.TimeLoad / 20 - HtmlImageProvider.ImageLoadMatirials.TimeLoad / 30);

                        if (testTime >= maxTest)
                        {
                            await System.Threading.Tasks.Task.Delay(testTime);
                            curTestEnd = 0;
                        }
                        else
                        {
                            curTestEnd = 0;
                        }
                    }
                    else
                    {
                        curTestEnd = curTestEnd - 1;
                    }
                }

                if (FileIconCompactCaches.Instance.CacheUsed.Count > 0) break;
            }

            SetStatusBarText("End loading untapped thumbnails");

            HtmlImageProvider.MinimizeRelease();
        }

        //FILTERS
        private void ReInitFilesGridSource()
        {
            if (!String.IsNullOrEmpty(ucCltxtWinFilterFileName.FilterText))
            {
                selGrid.ReInitSource<FileIconView>(_source.Where(GetFileNameFilter(ucCltxtWinFilterFileName.FilterText)).ToList(), _bindingListFactory);
            }
            else
            {
                selGrid.ReInitSource<FileIconView>(_source, _bindingListFactory);
            }
        }

        private void ReInitFilesGridSource(int selIndex)
        {
            // -2 means "use the grid's last selected row"; -1 means "restore no selection".
            int firstVisible = -1;
            if (selIndex == -2)
            {
                selIndex = selGrid.DataGrid.GetLastSelectedIndex();
            }

            // The scroll position is read before the grid source is rebuilt, because rebuilding
            // resets it.
            firstVisible = selGrid.DataGrid.FirstDisplayedScrollingRowIndex;

            ReInitFilesGridSource();

            if (selIndex > -1)
            {
                selGrid.DataGrid.SetSelectedIndex(selIndex);
                if (selGrid.DataGrid.Rows.Count > 0)
                {
                    // The old top row is restored only when rows exist; setting it on an empty
                    // grid would throw.
                    selGrid.DataGrid.FirstDisplayedScrollingRowIndex = firstVisible;
                }
            }
        }

        //UI
        private void IniFileImageColumnLayout()
        {
            var curLayout = new GridLayout(selGrid.DataGrid);

            var colTemplate = _source.FirstOrDefault();

            if (_imageSizeMode == ImageSizeMode.Small)
            {
                curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Image)).SetWidth(32);
            }
            else
            {
                curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Image)).SetWidth(96);
            } 
        }

        //UI
        private void IniFileSourceLayout()
        {
            var curLayout = new GridLayout(selGrid.DataGrid);

            var colTemplate = _source.FirstOrDefault();

            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Checked)).SetWidth(20).SetHeaderText("");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Image)).SetHeaderText("");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Ext)).SetWidth(30).SetHeaderText("");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.Name)).SetWidth(300).SetHeaderText("Имя");
            curLayout.GetColumnLayout(Lambda.Property(() => colTemplate.LastWriteTime)).SetHeaderText("Дата");
            selGrid.DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            selGrid.DataGrid.RowHeadersVisible = false;

            // Every column except the first displayed one (the checkbox) is read-only, so only
            // ticking is editable.
            curLayout.SetColumnsReadOnly(from DataGridViewColumn col in selGrid.DataGrid.Columns
                                         where col.DisplayIndex != 0
                                         select col);

            // A null NullValue shows rows without an image as blank instead of a placeholder
            // image.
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

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (IsThumbnailTaskRunning())
            {
                CancelAllThumbnailTasks();
            }

            RefreshFiles();

            _statHolder.ResetSource();
        }

        private void RefreshFiles(int selIndex = -2)
        {
            var sortedFileCol = GetSortedColNameAndOrder();

            // The refresh compares the current files in the current sort order against the store,
            // so added files keep that order.
            var refreshState = _fisHolder.Refresh(_source.GetSortedFiles(sortedFileCol.Item1, sortedFileCol.Item2), _curImagesDict);

            if (refreshState == FileIconStoreHolder.RefreshState.FullChanged)
            {
                _source.RefreshBy(_fisHolder.Store);
                ReInitFilesGridSource(selIndex);

                var sourceFiles = new HashSet<String>(_source.Select(fiv => fiv.GetFileName()));
                // A file counts as deleted when it is no longer in the refreshed source. Those
                // files are removed from every operation's input, starting at row 0.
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
                // When files were only added, they are appended and the grid rebuilt. Other
                // partial changes just repaint.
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

            try
            {
                // The thumbnail fill is started without being awaited, so this catch sees only
                // synchronous failures.
                if (_imageSizeMode == ImageSizeMode.Large)
                {
                    FillThumbnails();
                }
            }
            catch (Exception exc)
            {
                
            }
        }

        private Boolean CorrectDownstreamFiles(Int32 startRowIndex, Func<String, Boolean> checkDelFunc)
        {
            var someChanged = false;
            var foundRemoveFiles = new List<String>();
            foreach(DataGridViewRow row in GetOperIterator(startRowIndex))
            {
                foundRemoveFiles.Clear();
                var oper = (OperationBase)row.DataBoundItem;

                // Operations that have no input list yet are skipped.
                if (oper.FilesBefore == null) continue;

                foreach (var file in oper.FilesBefore)
                {
                    if(checkDelFunc.Invoke(file))
                    {
                        foundRemoveFiles.Add(file);
                    }
                }

                // Removal is done after the scan because the list being enumerated cannot be
                // changed during the foreach.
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

        private IEnumerable<DataGridViewRow> GetOperIterator(Int32 startRowIndex)
        {
            for (int i = startRowIndex; i < dgvOperation.Rows.Count; i++)
            {
                yield return dgvOperation.Rows[i];
            }
        }

        private void dgvOperation_SelectionChanged(object sender, EventArgs e)
        {
            if (_source == null) return;

            if (dgvOperation.CurrentRow == null)
            {
                if (dgvOperation.Rows.Count == 0)
                { 
                    selGrid.ResetSelection<FileIconView>(_source);
                    _ucContainer.HideAndReset();
                }
                return;
            }

            var curOper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;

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
            if (_isFirstOper) return;

            if (CurSourcePath == null || CurSourcePath == ucFolderDlgSource.PrevPath)
            {
                ActualizeFiles(dgvOperation.CurrentRow);
                ManageNotAccessableFiles();
            }
        }

        private void SetOperMenuEnableStateAfterOperSelection(OperationBase lastOper)
        {
            toolStripButtonEditOper.Enabled = lastOper.GetType() != typeof(DelOperation);
            toolStripButtonDelete.Enabled = true;
        }

        private void ManageNotAccessableFiles()
        {
            if (dgvOperation.Rows.Count == 0) return;

            var filesToDelete = new HashSet<String>();

            // Only operations above the current row count. Their input files are treated as
            // already used and are greyed out for the current step.
            for (int i = 0; i < dgvOperation.CurrentRow.Index; i++)
            {
                var curFileOper = (OperationBase)dgvOperation.Rows[i].DataBoundItem;

                if (_operActionsAfterFileSelect.ContainsKey(curFileOper.GetType()))
                {
                    _operActionsAfterFileSelect[curFileOper.GetType()](curFileOper, filesToDelete);
                }
            }
            foreach (DataGridViewRow row in selGrid.DataGrid.Rows)
            {
                if (filesToDelete.Contains(((FileIconView)row.DataBoundItem).GetFileName()))
                {
                    selGrid.DataGrid[0, row.Index].ReadOnly = true;
                    row.DefaultCellStyle.ForeColor = Color.LightGray;

                    // A greyed file is also unticked, so it cannot stay in the selection.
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
                    // Moving the current cell away from the checkbox column and back commits the
                    // pending checkbox edit. InSetSelection is set only for the first move.
                    var firstCel = selGrid.DataGrid.CurrentCell;
                    selGrid.InSetSelection = true;
                        selGrid.DataGrid.CurrentCell = selGrid.DataGrid.CurrentRow.Cells[1];
                    selGrid.InSetSelection = false;
                    selGrid.DataGrid.CurrentCell = firstCel;
                }
            }

            if (oper.FilesBefore != null)
            {
                // The join matches on full file names, so input files that are no longer in the
                // folder are ignored.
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
        private int CurAppliedFileRowIndex
        {
            get { return _curAppliedFileRowIndex; }
            set
            {
                _curAppliedFileRowIndex = value;
            }
        }

        private String CurAppliedDirPath
        {
            get { return _curAppliedDirPath; }
            set { _curAppliedDirPath = value; }
        }

        private List<DataGridViewRow> AppliedFileRows
        {
            get { return _appliedFileRows; }
            set { _appliedFileRows = value; }
        }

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

        private void SelectNextAppliedRow()
        {
            // At the last row the cursor stays where it is.
            if (CurAppliedFileRowIndex == AppliedFileRows.Count - 1)
            {

            }
            else
            {
                AppliedFileRows[CurAppliedFileRowIndex].Selected = false;
                AppliedFileRows[++CurAppliedFileRowIndex].Selected = true;
            }
        }

        private void SetStatusBarText(String text)
        {
            operFilesProgressBar.Visible = true;
            operFilesStatusLabel.Visible = true;
            operStripStatusLabel.Visible = true;

            resultStatusLabel.Text = text;

            var newValue = operFilesProgressBar.Value + 1;
            // The value is clamped to Maximum, because ProgressBar throws when Value exceeds
            // Maximum.
            operFilesProgressBar.Value = newValue > operFilesProgressBar.Maximum ?
                                                    operFilesProgressBar.Maximum : newValue;


            operFilesStatusLabel.Text = String.Format("{0} из {1}", operFilesProgressBar.Value, operFilesProgressBar.Maximum);
        }

        private void ResetAppliedRow()
        {
            // This assumes AppliedFileRows is not empty and the current index is in range.
            AppliedFileRows[CurAppliedFileRowIndex].Selected = false;

            CurAppliedFileRowIndex = 0;

            AppliedFileRows[CurAppliedFileRowIndex].Selected = true;
        }

        private async void toolStripButtonApply_Click(object sender, EventArgs e)
        {
            // A chain is needed before anything can be applied. _isFirstOper also blocks applying
            // while the first operation is still being set up.
            if (dgvOperation.Rows.Count == 0 || _isFirstOper)
            {
                MsgBoxHelper.ShowWarning("Нет текущих операций применения");
                return;
            }

            // With no file ticked, the whole folder is cloned to the target instead of running the
            // operation chain.
            if (selGrid.GetCountSel() == 0)
            {
                if (Settings.Default.ConfirmCloneTo)
                {
                    ucFolderDlgSource.CloneTo = Settings.Default.CloneTo;
                }
                else
                {
                    ChoseCloneTo();

                    if (String.IsNullOrEmpty(ucFolderDlgSource.CloneTo)) return;
                }
                {
                    if (!ValidatePaths(ucFolderDlgSource.CloneTo, secondArg: ucFolderDlgSource.PrevPath, operType: OperBaseType.FolderToFolder))
                        return;

                    // A non-empty return from InitDic stops the clone.
                    if (PathReplacer.InitDic(_validatedPath, ucFolderDlgSource.PrevPath, ucFolderDlgSource.CloneTo) != String.Empty) return;
                }

                await FileSystemCopy.DirClone(ucFolderDlgSource.PrevPath, ucFolderDlgSource.CloneTo);

                // After cloning, the clone becomes the source folder and every file is selected.
                ucFolderDlgSource.PrevPath = ucFolderDlgSource.CloneTo;
                selGrid.SelectAll();

                //последнюю команду очищаем, поскольку выбрали все файлы
                if (dgvOperation.Rows.Count > 0)
                {
                    dgvOperation.Rows[dgvOperation.Rows.Count - 1].Cells["FilesBeforeSpec"].Value = null;
                }
                return;
            }

            if (dgvOperation.Rows.Count == 0)
            {
                MsgBoxHelper.ShowWarning("В таблице операций не заполнены строки с заданными операциями");
                return;
            }

            if(!_isLastOper)
            {
                MsgBoxHelper.ShowWarning("В таблице операций выбрана текущая операция не последняя");
                return;
            }

            SaveAppliedOperData(ucFolderDlgSource.PrevPath);
            
            String operName = (CurAppliedFileRowIndex > -1) ?
                                    String.Format("Операции: <{0}> - <{1}>", dgvOperation.Rows[0].Cells[Lambda.Property(() => _novice.Name)].Value, dgvOperation.CurrentRow.Cells[Lambda.Property(() => _novice.Name)].Value) :
                                    String.Format("Операция: <{0}>", dgvOperation.CurrentRow.Cells[Lambda.Property(() => _novice.Name)].Value);

            var selStatistics = new Dictionary<String, Int64>();
            
            var startPodium = Podium.Instance[StatType.Estim];
            var selRows = selGrid.GetSelItems<FileIconView>().ToList();

            toolStripStatusLabel1.Text = "Progress: 0";

            operFilesStatusLabel.Text = String.Empty;
            operFilesProgressBar.Value = 0;
            // One progress step per selected file per applied operation. For example, 5 files with
            // CurAppliedFileRowIndex = 2 gives 5 × 3 = 15.
            operFilesProgressBar.Maximum = selRows.Count * (CurAppliedFileRowIndex + 1);
            operExecuteProgressBar.Value = 0;
            operExecuteProgressBar.Maximum = selRows.Count * (CurAppliedFileRowIndex + 1);

            resultStatusLabel.Text = operName;

            String isError = String.Empty,
                   newPath = String.Empty;

            // In the first phase, files come from the selection statistics and the source folder.
            // In the final phase, they come from the last result's files and its temp path.
            var operFiles = true;   //показывает что файлы отображаются на стадии удаления операторов и раздробления на квансы (при true), нет - на финальной стадии аппликации
            try
            {
                AppCounter.Instance.ResetAppCounter();

                for (int r = 0; (r < selRows.Count) && (CurAppliedFileRowIndex > -1); r++)
                {
                    TxtLog.Clear();
                    SetStatusBarText("Applying next quant... Please wait");
                    var statStart = DateTime.Now.Ticks;

                    // A fresh OperationResult is created for each quant and disposed when the
                    // quant ends. The checks after the block still read ResultQuants.
                    using (ResultQuants = new OperationResult(_pathReplacer.PathReplaceInfo))
                    {
                        do
                        {
                            if (CurAppliedFileRowIndex > 0)
                            {
                                var prevOper = (OperationBase)dgvOperation.Rows[CurAppliedFileRowIndex - 1].DataBoundItem;
                                var curOper = (OperationBase)dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem;

                                String actStateErrMessage = String.Empty;
                                // A true result means the operation is skipped. The previous
                                // operation's output is passed through unchanged as both input and
                                // output, so later operations still get a file list.
                                if (curOper.CheckBeforeAct(prevOper.FilesAfter, ref actStateErrMessage))
                                {
                                    TxtLog.AppendText(String.Format("SKIP by ({0}): {1}{2}", actStateErrMessage, curOper.Name, Environment.NewLine));
                                    AppCounter.Instance.IncAppCounter(ActResult.Skipping);

                                    var filesForSkip = prevOper.FilesAfter;

                                    curOper.FilesBefore = filesForSkip;
                                    curOper.ResetFilesAfter();
                                    curOper.FilesAfter = filesForSkip;

                                    TxtLog.AppendText(String.Format("FilesAfter, HashCode: {0}; GetRunId: {1}; Count: {2}) - {3}{4}", 
                                                                     curOper.FilesAfter.GetFileListRunId(),
                                                                     curOper.FilesAfter.GetHashCode(),
                                                                     curOper.FilesAfter.Count,
                                                                     curOper.Name,
                                                                     Environment.NewLine));
                                    break;
                                }
                            }

                            String[] inFilesToApply;
                            String sourcePath;

                            // A delete operation flagged to use its own source list works on those
                            // files instead of the chain's output. Its source path is taken from
                            // the first of them, so the list must not be empty.
                            if ((CurAppliedFileRowIndex > 0) && 
                                    (((OperationBase)dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem as DelOperation)?.UseSourceFilesBefore == true))
                            {
                                var operDel = (dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem as DelOperation);

                                // Paths are rewritten to the validated folder to find the source
                                // directory, then rewritten back before the operation is
                                // initialised.
                                if (PathReplacer.PathReplaceInfo != null)
                                {
                                    PathReplacer.FolderPathReplaceInFiles(operDel.SourceFilesBefore, _validatedPath);
                                }

                                inFilesToApply = operDel.SourceFilesBefore.ToArray();

                                sourcePath = Path.GetDirectoryName(inFilesToApply[0]);

                                if (PathReplacer.PathReplaceInfo != null)
                                {
                                    PathReplacer.FolderPathReplaceInFiles(inFilesToApply, false);
                                }
                            }
                            else
                            {
                                inFilesToApply = operFiles ? selStatistics.Keys.ToArray() : ResultQuants.ResultFilesName.ToArray();

                                sourcePath = operFiles ? ucFolderDlgSource.PrevPath : ResultQuants.TempPath;
                            }

                            ((OperationBase)dgvOperation.CurrentRow.DataBoundItem).InitOperBase(CurSourcePath = sourcePath,
                                                                                                          certainSource: inFilesToApply);
                            if (operFiles)
                            {
                                // FilesBefore is switched to the replaced paths only around Apply
                                // and restored right after, so the grid keeps matching the
                                // original folder's files.
                                if(PathReplacer.PathReplaceInfo != null)
                                {
                                    PathReplacer.FolderPathReplaceInFiles(((OperationBase)dgvOperation.CurrentRow.DataBoundItem).FilesBefore, _validatedPath);
                                }

                                ((OperationBase)dgvOperation.CurrentRow.DataBoundItem).Apply(ResultQuants);

                                if (PathReplacer.PathReplaceInfo != null)
                                {
                                    PathReplacer.FolderPathReplaceInFiles(((OperationBase)dgvOperation.CurrentRow.DataBoundItem).FilesBefore, false);
                                }

                            }
                            else
                            {
                                ((OperationBase)dgvOperation.CurrentRow.DataBoundItem).ApplyExec(ResultQuants);
                            }

                        }
                        while (false);
                    }
                    
                    if (operFiles)
                    {
                        selStatistics.Add((String)selGrid.GetSelItem<FileIconView>().GetFileName().Clone(),
                                          DateTime.Now.Ticks - statStart);
                    }
                    else
                    {
                        var curOper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;

                        selStatistics.Add((String)selGrid.GetSelItem<FileIconView>().GetFileName().Clone(),
                                          DateTime.Now.Ticks - statStart);
                    }

                    operExecuteProgressBar.Value++;

                    // In the first phase, an empty result ends the whole loop, because later
                    // operations would get no files.
                    if ((ResultQuants.ResultFilesName.Count == 0) && operFiles) break;

                    SelectNextAppliedRow();
                    operFilesProgressBar.Value += 1;

                    SetStatusBarText(String.Format("Completed {0} quants from {1}", Interlocked.CompareExchange(ref AppCounter.Instance.AllQuant, 0, 0),
                                                                                    selRows.Count));

                    // The phase flips to final after the last applied row and back to first when
                    // the index wraps to 0.
                    if (CurAppliedFileRowIndex == AppliedFileRows.Count - 1) operFiles = false;

                    if (CurAppliedFileRowIndex == 0) operFiles = true;
                }
            }
            catch (Exception exp)
            {
                isError = exp.ToString();

                operFilesStatusLabel.Text = String.Empty;
                operFilesProgressBar.Value = 0;
                operExecuteProgressBar.Value = 0;

                operStripStatusLabel.Visible = false;
            }
            finally
            {
                CurSourcePath = null;
                toolStripStatusLabel1.Text = "Progress: Completed";
                if (AppCounter.Instance.IfAllSkipped())
                {
                    resultStatusLabel.Text = "Operations were skipped. Nothing to do.";
                }
                else if (String.IsNullOrEmpty(isError))
                {
                    var totalStart = startPodium;
                    var totalEnd = Podium.Instance[StatType.Estim];
                    var time = totalEnd - totalStart;

                    var percents = new Int64[3];
                    var pTicksSum = 0F;
                    var calcListMilliseconds = new Single[]
                                               {
                                                   Podium.Instance[StatType.FastAppAverage, OperationEstimator.Instance[_operHandler.GetOperBoundList()]],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.PlainFileTypes.LargeNoSpecific, CQuants.Instance.DataCount],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.MiniatureFileTypes.LargeNoSpecific, CQuants.Instance.DataCount],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.VideoFileTypes.LargeNoSpecific,CQuants.Instance.DataCount]
                                               };
                    if (OperationEstimator.TaskWasAwaited())
                    {
                        pTicksSum = calcListMilliseconds.Sum();
                    }
                    else
                    {
                        // Ticks are converted to milliseconds. There are 10,000 ticks per
                        // millisecond, so 2,500,000 ticks = 250 ms.
                        pTicksSum = ((Single)selStatistics.Sum(rec => rec.Value)) / (Single)TimeSpan.TicksPerMillisecond;
                    }
                    {
                        Int32 i = 0;
                        foreach (var calcMark in calcListMilliseconds)
                        {
                            // A zero sum would divide by zero, so every percentage is 0 in that
                            // case.
                            if (pTicksSum == 0)
                            {
                                percents[i] = 0;
                            }
                            else
                            { 
                                // Each estimate is a floored share of the total. For example, 50
                                // ms of 200 ms gives 25.
                                percents[i] = (Int64)Math.Floor((calcMark * 100) / pTicksSum);
                            }

                            i += 1;
                        }
                    }

                    Func<Int64, String> convertTicksToString = x => (x > 0) ? PodiumHelper.TicksToString(x) : "No statistics";

                    this.Text = String.Format("сравн. кв. - as LINQ ({0})/Pod.UI ({1})/Pod.IO ({2})/Pod.IO(sec/fld) ({3}) фильтр",
                                                         selStatistics.Count > 0 ? PodiumHelper.TicksToString((Int64)calcListMilliseconds[0]) : "нет статистики",
                                                         selStatistics.Count > 0 ? percents[0] : (Int64)0,
                                                         selStatistics.Count > 0 ? percents[1] : (Int64)0,
                                                         selStatistics.Count > 0 ? percents[2] : (Int64)0);
                    
                }
                else
                {                    
                    MsgBoxHelper.ShowError(isError);
                    resultStatusLabel.Text = "Check Error";

                }

                // Checked is set first so that PerformClick runs the button's handler with the
                // protocol already shown.
                if (toolStripButtonProtocol.Checked == false)
                {
                    toolStripButtonProtocol.Checked = true;
                    toolStripButtonProtocol.PerformClick();
                }

                if (TxtLog.Text.Length == 0)
                {
                    TxtLog.AppendText("Operation statistics protocol");
                }

                // The applied-row cursor returns to the first row before the file list is
                // refreshed, so the next apply starts at the top.
                ResetAppliedRow();

                RefreshFiles();

                ucFolderDlgSource.Focus();

                _statHolder.ApplOnFile(SelectedFile());

                SetNormalState();

                // This runs in the finally, so the apply data is marked saved even after an error.
                _needAppliedOperSave = false;

                AppCounter.Instance.ClearAppCounter();

                FreeMemory();
            }
        }

        private ConfirmType GetConfirmTypeByChildToolStrip(ToolStripMenuItem parent)
        {
            var itemChecked = parent.GetFirstChildChecked();

            // With no child item checked, DefConfirmType is stored.
            var ret = itemChecked == null ? DefConfirmType : (ConfirmType)itemChecked.Tag;
            return ret;
        }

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
            // A minimised state is saved as Normal, so the window never reopens minimised.
            Settings.Default.MainFormState = (int)(WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState);

            Settings.Default.Save();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (dgvOperation.SelectedRows.Count == 0) return;

            if (MsgBoxHelper.QuestionAreYouReallyYesNo("удалить выбранные команды") == DialogResult.No) return;

            foreach (DataGridViewRow row in dgvOperation.SelectedRows)
            {
                dgvOperation.Rows.Remove(row);
            }
        }

        private void dgvOperation_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            _operHandler.Handle(e);
        }
        private AK.WinForms.Utility.UserControls.AutoCompleteProvider GetAutoComplete()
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

        private static void GetAutoCompleteMode(object sender, GetAutoCompleteModeEventArgs e)
        {
            e.AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        /// <summary>
        /// The replacer is created on first use and then reused.
        /// </summary>
        private FilePageNavigator.Utils.FolderPathReplacer PathReplacer => 

                            _pathReplacer ?? (_pathReplacer = new FilePageNavigator.Utils.FolderPathReplacer());
    }
}
