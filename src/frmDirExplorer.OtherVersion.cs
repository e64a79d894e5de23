// Members of another version of the main form; this file is not built (see README).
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
        /// <summary>
        /// Loads the previous path's folder into the file grid. It re-navigates the folder control,
        /// lists the files, wraps them in a sortable binding list and makes a new refresh holder
        /// from them. It then empties the operations table and fills the grid with ticks and
        /// images. Any exception in these steps, before or after the await, is shown in a message
        /// box. Being async void, the method lets no caller wait for the fill or see its errors.
        /// </summary>
        private async void InitFileSorce(ucFileFolderDialog.ChangePathAfter mode)
        {
            var dirPath = ucFolderDlgSource.PrevPath;
            // With no previous path there is nothing to load, and the grid keeps its current rows.
            if (dirPath == null) return;

            try
            {
                ucFolderDlgSource.ReInitNavigate(dirPath, false, mode);

                // OrderBy with the default string comparer sorts the full paths
                // culture-sensitively, not in natural order: "file10" comes before "file2" because
                // '1' sorts before '2'.
                var fileList = Directory.EnumerateFiles(dirPath).OrderBy(x => x);

                // ToList runs the folder enumeration here, inside the try, so an unreadable folder
                // is reported by the catch below and does not fail later in the grid.
                _source = fileList.Select(x => FileIconView.GetInstance(x)).ToList().ToSortableBindingList();

                // The holder copies the list through ToList, so later refreshes compare the folder
                // against this load's rows.
                _fisHolder = new FileIconStoreHolder(_source);

                // The applied-operation counter and the operations table are reset for the new
                // folder.
                _operHandler.AppliedOperationNum = 0;
                (dgvOperation.DataSource as SortableBindingList<OperationBase>).Clear();

                // Awaited so that the status text below reports the count only after the grid
                // holds its rows.
                await FilePageNavigator.Extensions.SelectableGridHelper.FillDataSourceWithCheckAndImage((SelectableGridControl<FileIconView>)selGrid, _source, _bindingListFactory);

                SetStatusBarText(string.Format("{0} files were found in folder: {1}", _source.Count(), ucFolderDlgSource.PrevPath));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Error {0}", ex.Message));
            }
        }


        /// <summary>
        /// Releases the HTML image provider's memory through a continuation helper without waiting
        /// for it, then fills images by size mode. In Small mode it fills icons only when the first
        /// row has no image. In Large mode it awaits the thumbnail pass. Any other mode leaves the
        /// images as they are.
        /// </summary>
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

            // Only the first row is tested, so when that row already has an image, no row gets an
            // icon in this call.
            if ((_imageSizeMode == ImageSizeMode.Small)&&(_source.FirstOrDefault().Image == null))
            {
                foreach (var fiv in _source)
                {
                    // ExtractAssociatedIcon gives the icon that the system associates with the
                    // file's type, converted to a bitmap for the image column.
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
            // The provider mode before this run. Comparing it with the mode chosen below tells
            // whether the cached images came from another provider and must be dropped.
            var imgPrvBak = _imageProviderMode;
            // Loads the thumbnails of the source rows. It picks the provider mode, then fills
            // images first from the compact caches, then from the jpg task and the image service.
            // Afterwards it reapplies the name filter and the sort and enables operations, all
            // under FormatResultHelper's lock.
            StartLoadThumbnailToolStrip();

            try
            {
                // A fresh cancellation source for this run. The lock wait, the cache fill, the jpg
                // task and the image loop all watch it.
                _ctsRefreshFiles = new CancellationTokenSource();
                await FormatResultHelper.Instance.LockAsync(_ctsRefreshFiles.Token);
            }
            catch(OperationCanceledException)
            {
                // A cancel during the wait for the lock ends the run here, before the try whose
                // finally releases the lock, so a lock never taken is never released.
                _ucContainer.HideAndReset();
                return;
            }

            try
            {
                // The do-while(false) body runs once. Each break skips the rest of the body and
                // goes on to the finish, filter, sort and enable steps below.
                do
                {
                    if (_source == null) break;

                    var fileList = _source.Select(x => x.GetFileName()).ToList();

                    if (fileList.Count == 0) break;
                    
                    // The first file's extension alone decides the provider mode for the whole
                    // list.
                    var fivProbeExt = fileList.FirstOrDefault().GetExtIgnoreCase();

                    // NoClip applies when that extension is in the no-clip set and a draw mode
                    // other than None is chosen. In every other case the mode returns to the saved
                    // one.
                    _imageProviderMode = 
                        _noClipProviderExts.Contains(fivProbeExt) && _drawMode != ImageViewer.DrawMode.None ? 
                            ImageProviderMode.NoClip : _imageProviderModeBak;
                    // On a mode change, the extension-to-provider map is rebuilt from the render
                    // parameters of the new mode, and the cache of the saved mode is cleared,
                    // since its images came from the other provider.
                    if (imgPrvBak != _imageProviderMode)
                    {
                        FileIconView.ExtImgProviderMap = HtmlImageProviderFactory.GetExtImageProviderMap(HtmlRenderParams.GetInstance(_imageProviderMode));
                        var curImageCache = FileIconCompactCaches.Instance.CurCaches(_imageProviderModeBak);
                        if (curImageCache != null) curImageCache.Clear();
                    }


                    // The rows still without an image whose extension has no known icon. Each row
                    // is looked up again by file name through GetBy.
                    var flNoImageListToFill = fileList.
                            Where(s => (_source.GetBy(s).Image == null) &&
                                (!_knownExtIconExts.Contains(_source.GetBy(s).Ext))).
                            ToList();

                    if (flNoImageListToFill.Count == 0) break;

                    // After a mode change, the holder also drops its images for these files, so a
                    // refresh cannot bring back pictures from the old provider.
                    if (imgPrvBak != _imageProviderMode)
                    {
                        _fisHolder.ClearImage(flNoImageListToFill);
                    }

                    // Both completion flags start false. SetFilesImages loops until the jpg flag
                    // is true, and the jpg task's final step frees memory only once the html flag
                    // is true.
                    _flHtmlTaskWasFinished = _flJpgTaskWasFinished = false;

                    // The caches are initialized when the current ones are not valid for the
                    // chosen mode.
                    if (!FileIconCompactCaches.CurCachesValid(_imageProviderMode))
                    {
                        FileIconCompactCaches.Instance.InitCaches();
                    }

                    // The order matters. Cached thumbnails come first, then the jpg task starts,
                    // then the remaining images are made. The html flag is set only after
                    // SetFilesImages returns.
                    await FillImagesDict();

                    RunJpgTask();
                    // The toolbar is enabled according to whether the provider mode changed in
                    // this run.
                    ImageToolStripEnable(imgPrvBak != _imageProviderMode);

                    await SetFilesImages();
                    _flHtmlTaskWasFinished = true;
                    ImageHtmlToolStripEnable();
                    ImageToolStripEnable(imgPrvBak != _imageProviderMode); 
                   
                }
                while (false);
 
                // Reached after the single pass or after any break inside it.
                FinishLoadThumbnailToolStrip();

                // A non-null filter text is applied again. An empty text passes false, so the
                // filter is switched off, while a null text leaves the filter as it is.
                if (ucCltxtWinFilterFileName.FilterText != null)
                    await ucCltxtWinFilterFileName.ActivateFilter(!string.IsNullOrEmpty(ucCltxtWinFilterFileName.FilterText));

                // The images are now in place, so the current sort is run again over the rows.
                selGrid.SortCurrent();

                EnableOperation();
            }
            finally
            {
                // The nested finally releases the lock even when disposing the caches or hiding
                // the container throws.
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


        /// <summary>
        /// Loads thumbnails through an MdHelper. The helper gets the file names, finds the row of
        /// each name and stores each thumbnail both in the row and in the holder. The service is
        /// given the first provider in the TasksJpeg and TasksPng modes and the second provider in
        /// every other mode.
        /// </summary>
        private async System.Threading.Tasks.Task FillThumbnails2()
        {
            var fileList = _source.Select(x => x.GetFileName()).ToList();

            if (fileList.Count == 0) return;

            // Both sizes are eight times the HtmlImageHeight setting: a setting of 32 gives 256 by
            // 256.
            var htmlRenderParams = new HtmlRenderParams(0, Settings.Default.HtmlImageHeight * 8, Settings.Default.HtmlImageHeight * 8);

            var mdHelper = new FilePageNavigator.Wrappers.MdHelper()
            {
                FileList = fileList,
                RowKeyFunc = x => _source.GetBy(x),
                ThumbnailSetter = (rowKey, image) =>
                                                {
                                                    rowKey.Image = image;
                                                    // The holder's own item for the same file gets the
                                                    // image too, so a refresh that keeps the holder's
                                                    // items keeps the thumbnail.
                                                    _fisHolder.UpdateImage(rowKey);
                                                }
            };

            mdHelper.SetDrawMode(_drawMode);

            var syncOpImageProvider = new ImageProvider2(htmlRenderParams);
            var syncOpImageProviderNoClip = new ImageProvider2(htmlRenderParams);

            var mdServ = TaskMdHelperService.GetMdHelperService<bool>(_imageProviderMode == ImageProviderMode.TasksJpeg ||
                                                                      _imageProviderMode == ImageProviderMode.TasksPng ? syncOpImageProvider : syncOpImageProviderNoClip);

            StartLoadThumbnailToolStrip();
            // The load toolbar finishes only after the service has made every thumbnail.
            await mdServ.CreateAsync(mdHelper);
            FinishLoadThumbnailToolStrip();
        }


        /// <summary>
        /// Cancels the earlier jpg tasks and queues a new helper, whose task and continuations
        /// report the thumbnail status. The helper's final step frees memory only when the html
        /// pass has finished and this helper is still the last one queued. That way a newer run
        /// keeps its memory.
        /// </summary>
        private void RunJpgTask()
        {
            TaskContinuationHelper jpgTaskHelper = null;

            // Earlier helpers are cancelled before the new one is queued, so only the newest
            // helper should report.
            CancelJpgTasks();
           
            jpgTaskHelper = new TaskContinuationHelper();
            _jpgTaskHelperQueue.Enqueue(jpgTaskHelper);

            // Cleared again here because this method can run on its own as well as from
            // FillThumbnails.
            _flJpgTaskWasFinished = false;

            jpgTaskHelper.RunTask(
              (tf, ct) =>
              {
                  return tf.StartNew<string>(
                      (state) =>
                      {
                          // When the refresh was cancelled, the task frees this helper's memory
                          // and cancels its own token source.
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
                      // An empty result is reported as no matching image, and nothing further is
                      // shown.
                      if (string.IsNullOrEmpty(res))
                      {
                          toolStripStatusLabel1.Text = "No matching image found";
                          return;
                      }

                      const String doneMessage = "Thumbnails loading is done";
                      const String abortMessage = "Thumbnails loading is not done";

                      // The status reads done or not done according to whether the refresh's
                      // source was cancelled.
                      toolStripStatusLabel1.Text = (_ctsRefreshFiles != null && _ctsRefreshFiles.IsCancellationRequested) ? abortMessage : doneMessage;

                  }
                  finally
                  {
                      // Set in finally, so the flag becomes true even after the early return
                      // above. The image loop in SetFilesImages waits on this flag.
                      _flJpgTaskWasFinished = true;
                  }

                  jpgTaskHelper.Cancel();
              },
              (exceptionOfBadTasks) =>
              {
                  // A failed task puts its formatted messages and its text in the status bar.
                  FormatExceptoonMessages(exceptionOfBadTasks);
                  toolStripStatusLabel1.Text = exceptionOfBadTasks.ToString();
              },
              () =>
              {
                  try
                  {
                      // The last step keeps the current status unless the helper was cancelled.
                      toolStripStatusLabel1.Text = jpgTaskHelper.IsCanceled ? "Thumbnails loading is not done" : toolStripStatusLabel1.Text;

                      // Memory is freed only when the html pass is over and no newer helper has
                      // been queued since.
                      if (_flHtmlTaskWasFinished && jpgTaskHelper == _jpgTaskHelperQueue.LastOrDefault())
                      {
                          FreeMemory(jpgTaskHelper);
                      }
                  }
                  finally
                  {
                      // As above, the flag becomes true even when freeing memory throws.
                      _flJpgTaskWasFinished = true;
                  }
              });
        }

        /// <summary>
        /// Loads thumbnails that the compact cache already holds. It picks the rows without an
        /// image, or without a cache entry for the current mode, and clears their images. It then
        /// asks the service to fill each one from the cache and sets the row's image on success.
        /// Cancellation is checked after each cleared row and after each image set.
        /// </summary>
        private async System.Threading.Tasks.Task FillImagesDict()
        {
            SetStatusBarText("Start loading cached thumbnails");

            var curNeedFillImCachesFileNameIndex = new Dictionary<string, int>();
            // The mode is captured once, so every row in the query below is tested against the
            // same mode.
            var curNeedFillImCachesImageProviderMode = _imageProviderMode;
            // Where is lazy. The dictionary is filled only while the foreach below enumerates the
            // query, so that loop must run before the dictionary is read.
            var rowNeedFillImCaches = _source.Where((x, index) =>
                 {
                     var needImCache = !x.HasImage() ||
                                       !FileIconCompactCaches.Instance.IsCached(curNeedFillImCachesImageProviderMode, x.GetFileName()); 
                     if (!needImCache) return false;

                     // The file name maps to the row's position in the source. A repeated name
                     // keeps its later position.
                     curNeedFillImCachesFileNameIndex[x.GetFileName()] = index;

                     return needImCache;
                 });
            foreach (var fileIconView in rowNeedFillImCaches)
            {
                // The chosen rows lose their current images before the cache fill, so no row keeps
                // an old picture.
                fileIconView.ClearImage(true);

                if (_ctsRefreshFiles.IsCancellationRequested)
                {
                    // A cancel returns at once with the dictionary emptied, and no image is filled
                    // from the cache.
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
                // A null result means the cache had no thumbnail for this file. That row keeps no
                // image and the loop goes on.
                if (await mdServ.FillCacheAsync(item.Key, _imageProviderMode) != null)
                {
                    // The stored index is the row's position when the query ran, so this relies on
                    // the source keeping its order across the awaits.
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

        /// <summary>
        /// Makes images for rows that have none and whose file is not in the known-extension cache.
        /// Passes repeat until the jpg task reports it has finished or the refresh is cancelled.
        /// The loop also stops after a pass once the compact cache has any used entry. At the end
        /// the HTML provider's memory is released.
        /// </summary>
        private async System.Threading.Tasks.Task SetFilesImages()
        {
            SetStatusBarText("Start loading untapped thumbnails");

            var syncOpImageProvider = new ImageProvider2(null);
            var syncOpImageProviderNoClip = new ImageProvider2(null);
            var mdServ = TaskMdHelperService.GetMdHelperService<bool>(_imageProviderMode == ImageProviderMode.TasksJpeg ||
                                                                      _imageProviderMode == ImageProviderMode.TasksPng ? syncOpImageProvider : syncOpImageProviderNoClip
                                                                      );

            // Volatile.Read, because the flag is written by the jpg task's continuations, so each
            // pass must see the latest value.
            while (!Volatile.Read(ref _flJpgTaskWasFinished) &&
                  !_ctsRefreshFiles.IsCancellationRequested)
            {
                // The query is lazy and runs again on each pass, so rows that got an image in an
                // earlier pass drop out.
                var needFillImageFileData = from fiv in _source
                                       where !fiv.HasImage() &&
                                             !_knownExtCache.ContainsKey(fiv.GetFileName())
                                       select new
                                       {
                                           rowKey = fiv,
                                           fileName = fiv.GetFileName()
                                       };

                // The draw mode's numeric value is the lowest delay, in milliseconds, that this
                // loop will wait between images.
                var maxTest = (int)_drawMode;
                int curTestEnd = 0;

                foreach (var item in needFillImageFileData)
                {
                    // Each image is awaited in turn, so files are done one at a time and in the
                    // order of the source.
                    var image = await mdServ.FillImageAsync(item.fileName, _drawMode);

                    item.rowKey.ClearImage();
                    // The row's old image is cleared, the new one is set for the draw mode, and
                    // the holder's item of the same file gets it as well.
                    item.rowKey.SetImage(image, _drawMode);

                    item.rowKey.Image = image;
                    _fisHolder.UpdateImage(item.rowKey);

                    if (_ctsRefreshFiles.IsCancellationRequested)
                    {
                        return;
                    }

                    if (curTestEnd <= 0)
                    {
                        // For example, a TimeLoad of 600 gives 600/20 - 600/30 = 30 - 20 = 10 ms
                        // of wait. The wait happens only when it is at least the draw mode's
                        // value. curTestEnd is zero on both paths, so this test runs after every
                        // image.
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

                // Once the compact cache reports a used entry, no further pass runs.
                if (FileIconCompactCaches.Instance.CacheUsed.Count > 0) break;
            }

            SetStatusBarText("End loading untapped thumbnails");

            HtmlImageProvider.MinimizeRelease();
        }


        /// <summary>
        /// The position in AppliedFileRows of the row now being applied. The apply loop counts -1
        /// as none.
        /// </summary>
        private int CurAppliedFileRowIndex
        {
            get { return _curAppliedFileRowIndex; }
            set
            {
                _curAppliedFileRowIndex = value;
            }
        }


        private List<DataGridViewRow> AppliedFileRows
        {
            get { return _appliedFileRows; }
            set { _appliedFileRows = value; }
        }


        /// <summary>
        /// Moves the selection one row down the applied rows. At the last row the selection stays
        /// where it is.
        /// </summary>
        private void SelectNextAppliedRow()
        {
            if (CurAppliedFileRowIndex == AppliedFileRows.Count - 1)
            {

            }
            else
            {
                AppliedFileRows[CurAppliedFileRowIndex].Selected = false;
                // The pre-increment moves the index first, so the row after the old one becomes
                // selected.
                AppliedFileRows[++CurAppliedFileRowIndex].Selected = true;
            }
        }


        /// <summary>
        /// Puts the selection back on the first applied row. This needs at least one applied row
        /// and a valid current index.
        /// </summary>
        private void ResetAppliedRow()
        {
            AppliedFileRows[CurAppliedFileRowIndex].Selected = false;

            CurAppliedFileRowIndex = 0;

            AppliedFileRows[CurAppliedFileRowIndex].Selected = true;
        }

        /// <summary>
        /// Applies the operations table to the ticked files. With no ticked file, it instead clones
        /// the source folder to the CloneTo folder, makes the clone the source and ticks every
        /// file. Otherwise it applies the current operation per ticked file, records the ticks each
        /// file took and steps through the applied rows. It then reports percentages or the error,
        /// shows the protocol and refreshes the files.
        /// </summary>
        private async void toolStripButtonApply_Click(object sender, EventArgs e)
        {
            // Nothing is applied while the table is empty or the first-operation flag is set.
            if (dgvOperation.Rows.Count == 0 || _isFirstOper)
            {
                MsgBoxHelper.ShowWarning("Нет текущих операций применения");
                return;
            }

            if (selGrid.GetCountSel() == 0)
            {
                // With ConfirmCloneTo set, the saved CloneTo folder is used without asking.
                // Otherwise the user chooses, and an empty choice cancels.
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
                    // Both paths are validated first, and the path dictionary is built from the
                    // validated path before any file is copied.
                    if (!ValidatePaths(ucFolderDlgSource.CloneTo, secondArg: ucFolderDlgSource.PrevPath, operType: OperBaseType.FolderToFolder))
                        return;

                    // InitDic returns an empty string on success. Any other text stops the clone.
                    if (PathReplacer.InitDic(_validatedPath, ucFolderDlgSource.PrevPath, ucFolderDlgSource.CloneTo) != String.Empty) return;
                }

                await FileSystemCopy.DirClone(ucFolderDlgSource.PrevPath, ucFolderDlgSource.CloneTo);

                // The clone becomes the source folder, and all of its files are ticked for the
                // next apply.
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

            // Applying needs the current operation to be the last one in the table.
            if(!_isLastOper)
            {
                MsgBoxHelper.ShowWarning("В таблице операций выбрана текущая операция не последняя");
                return;
            }

            SaveAppliedOperData(ucFolderDlgSource.PrevPath);
            
            // While a row is being applied, the name spans from the first operation to the current
            // one. Otherwise it names the current operation alone.
            String operName = (CurAppliedFileRowIndex > -1) ?
                                    String.Format("Операции: <{0}> - <{1}>", dgvOperation.Rows[0].Cells[Lambda.Property(() => _novice.Name)].Value, dgvOperation.CurrentRow.Cells[Lambda.Property(() => _novice.Name)].Value) :
                                    String.Format("Операция: <{0}>", dgvOperation.CurrentRow.Cells[Lambda.Property(() => _novice.Name)].Value);

            // The file name mapped to the ticks that its pass took. The finish step sums these
            // ticks when no estimate was awaited.
            var selStatistics = new Dictionary<String, Int64>();
            
            // The estimate at the start. The finish step reads it again to compare.
            var startPodium = Podium.Instance[StatType.Estim];
            var selRows = selGrid.GetSelItems<FileIconView>().ToList();

            toolStripStatusLabel1.Text = "Progress: 0";

            operFilesStatusLabel.Text = String.Empty;
            operFilesProgressBar.Value = 0;
            // For example, 5 ticked files with the index at 2 give a maximum of 5 × 3 = 15 steps.
            operFilesProgressBar.Maximum = selRows.Count * (CurAppliedFileRowIndex + 1);
            operExecuteProgressBar.Value = 0;
            operExecuteProgressBar.Maximum = selRows.Count * (CurAppliedFileRowIndex + 1);

            resultStatusLabel.Text = operName;

            String isError = String.Empty,
                   newPath = String.Empty;

            var operFiles = true;   //показывает что файлы отображаются на стадии удаления операторов и раздробления на квансы (при true), нет - на финальной стадии аппликации
            try
            {
                AppCounter.Instance.ResetAppCounter();

                // The loop runs once per ticked file and stops early when the applied index falls
                // below zero.
                for (int r = 0; (r < selRows.Count) && (CurAppliedFileRowIndex > -1); r++)
                {
                    TxtLog.Clear();
                    SetStatusBarText("Applying next quant... Please wait");
                    var statStart = DateTime.Now.Ticks;

                    // A new result per file. It is disposed when the pass ends, so its temp files
                    // belong to this pass only.
                    using (ResultQuants = new OperationResult(_pathReplacer.PathReplaceInfo))
                    {
                        // The do-while(false) runs once. Its break, on a skip, jumps past the
                        // apply to the end of the using.
                        do
                        {
                            if (CurAppliedFileRowIndex > 0)
                            {
                                var prevOper = (OperationBase)dgvOperation.Rows[CurAppliedFileRowIndex - 1].DataBoundItem;
                                var curOper = (OperationBase)dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem;

                                String actStateErrMessage = String.Empty;
                                // A true result from CheckBeforeAct means skip. The current
                                // operation's before and after lists both become the previous
                                // operation's after list, so the files pass through unchanged to
                                // the next operation.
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

                            // A delete that uses its own source list takes those files instead of
                            // the chain's, once the paths are mapped to the validated folder.
                            if ((CurAppliedFileRowIndex > 0) && 
                                    ((dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem as DelOperation)?.UseSourceFilesBefore == true))
                            {
                                var operDel = (dgvOperation.Rows[CurAppliedFileRowIndex].DataBoundItem as DelOperation);

                                if (PathReplacer.PathReplaceInfo != null)
                                {
                                    PathReplacer.FolderPathReplaceInFiles(operDel.SourceFilesBefore, _validatedPath);
                                }

                                inFilesToApply = operDel.SourceFilesBefore.ToArray();

                                // The source folder is taken from the first file, so the list must
                                // hold at least one file.
                                sourcePath = Path.GetDirectoryName(inFilesToApply[0]);

                                if (PathReplacer.PathReplaceInfo != null)
                                {
                                    // The paths are mapped back after the copy, so the operation's
                                    // stored list keeps its original form.
                                    PathReplacer.FolderPathReplaceInFiles(inFilesToApply, false);
                                }
                            }
                            else
                            {
                                // In the file stage the inputs are the names recorded so far with
                                // the source folder. In the exec stage they are the previous
                                // result's files in its temp folder.
                                inFilesToApply = operFiles ? selStatistics.Keys.ToArray() : ResultQuants.ResultFilesName.ToArray();

                                sourcePath = operFiles ? ucFolderDlgSource.PrevPath : ResultQuants.TempPath;
                            }

                            ((OperationBase)dgvOperation.CurrentRow.DataBoundItem).InitOperBase(CurSourcePath = sourcePath,
                                                                                                          certainSource: inFilesToApply);
                            // In the file stage, the paths are mapped to the validated folder
                            // around Apply and back afterwards. The exec stage calls ApplyExec
                            // with no mapping.
                            if (operFiles)
                            {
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
                    
                    // Both stages record the grid's currently selected file with the ticks it
                    // took. A name already recorded makes Add throw, and the catch below reports
                    // it.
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

                    // In the file stage, a result with no files ends the loop: there is nothing
                    // left to pass on.
                    if ((ResultQuants.ResultFilesName.Count == 0) && operFiles) break;

                    SelectNextAppliedRow();
                    operFilesProgressBar.Value += 1;

                    // CompareExchange with 0 and 0 never changes AllQuant. It serves as an atomic
                    // read of the count.
                    SetStatusBarText(String.Format("Completed {0} quants from {1}", Interlocked.CompareExchange(ref AppCounter.Instance.AllQuant, 0, 0),
                                                                                    selRows.Count));

                    // Reaching the last applied row switches to the exec stage, and a return to
                    // the first row switches back to the file stage.
                    if (CurAppliedFileRowIndex == AppliedFileRows.Count - 1) operFiles = false;

                    if (CurAppliedFileRowIndex == 0) operFiles = true;
                }
            }
            catch (Exception exp)
            {
                // The error text is kept for the finish step, and the progress display is cleared.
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
                // When every operation was skipped, only that is reported, and no statistics are
                // shown.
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
                    // The estimated milliseconds: the fast average for the bound operations and
                    // the apply speeds of plain, miniature and video files at the current data
                    // count.
                    var calcListMilliseconds = new Single[]
                                               {
                                                   Podium.Instance[StatType.FastAppAverage, OperationEstimator.Instance[_operHandler.GetOperBoundList()]],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.PlainFileTypes.LargeNoSpecific, CQuants.Instance.DataCount],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.MiniatureFileTypes.LargeNoSpecific, CQuants.Instance.DataCount],
                                                   ApplySpeed.Instance[(int)ApplySpeedWrapper.VideoFileTypes.LargeNoSpecific,CQuants.Instance.DataCount]
                                               };
                    // The sum of the estimates is used when the estimator was awaited. Otherwise
                    // the measured ticks become milliseconds: 30,000,000 ticks divided by 10,000
                    // ticks per millisecond gives 3000.
                    if (OperationEstimator.TaskWasAwaited())
                    {
                        pTicksSum = calcListMilliseconds.Sum();
                    }
                    else
                    {
                        pTicksSum = ((Single)selStatistics.Sum(rec => rec.Value)) / (Single)TimeSpan.TicksPerMillisecond;
                    }
                    {
                        Int32 i = 0;
                        foreach (var calcMark in calcListMilliseconds)
                        {
                            if (pTicksSum == 0)
                            {
                                percents[i] = 0;
                            }
                            else
                            { 
                                // Each estimate becomes a whole-number share of the total. With
                                // 750 out of 3000, Floor(750 × 100 / 3000) gives 25. A zero total
                                // gives 0, so nothing is divided by zero.
                                percents[i] = (Int64)Math.Floor((calcMark * 100) / pTicksSum);
                            }

                            i += 1;
                        }
                    }

                    Func<Int64, String> convertTicksToString = x => (x > 0) ? PodiumHelper.TicksToString(x) : "No statistics";

                    // The window title shows the first estimate and the first three shares. Zeros
                    // are shown when no file was recorded.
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

                // When the protocol button is off, it is checked and clicked, so its click handler
                // runs and the protocol shows.
                if (toolStripButtonProtocol.Checked == false)
                {
                    toolStripButtonProtocol.Checked = true;
                    toolStripButtonProtocol.PerformClick();
                }

                if (TxtLog.Text.Length == 0)
                {
                    TxtLog.AppendText("Operation statistics protocol");
                }

                // The finish runs on both success and error. The selection returns to the first
                // row and the files are reloaded. Open statistics are updated for the selected
                // file. The form returns to its normal state, and the counters and memory are
                // released.
                ResetAppliedRow();

                RefreshFiles();

                ucFolderDlgSource.Focus();

                _statHolder.ApplOnFile(SelectedFile());

                SetNormalState();

                _needAppliedOperSave = false;

                AppCounter.Instance.ClearAppCounter();

                FreeMemory();
            }
        }


		/// <summary>
		/// Switches to the detailed view. It writes and reloads the view statistics and counts one
		/// more detailed view. It then waits for a running thumbnail task and refreshes the image
		/// file list. The statistics run before ManageCheckedItems, so they are counted even when
		/// that call stops the switch.
		/// </summary>
		private async void toolStripButtonDetail_CheckedChanged(object sender, EventArgs e)
		{
			_detailWideStatholder?.WriteStat();
			_globalViewStatHolder?.WriteStat();
			// Прочитать предыдущую статистику
			_detailWideStatholder = StatHolder.Create(this.PropertyName(() => _detailWideStatholder));
			_globalViewStatHolder = StatHolder.Create(this.PropertyName(() => _globalViewStatHolder));
			this._globalViewStatHolder.ViewTypeCounter.Detailed++;
			this.globalViewStatToolTipText.Text = _globalViewStatHolder.ToStringShort();

			if (!this.ManageCheckedItems((ToolStripButton)sender))
			{
				return;
			}

			// Include (0, 2)
			const int maxTryCounter = 3;
			const int waiterValue = 500;
			// The waits shrink: from 0, the tries wait (500 / 3) × 3 = 498, then 332, then 166 ms,
			// at most 996 ms in all. With no image names yet, the count starts at 2, so there is
			// one 166 ms wait.
			int tryCounter = _imageFileNames == null ? 2 : 0;
			while (IsThumbnailTaskRunning() &&
				tryCounter < maxTryCounter)
			{
				await Task.Delay((waiterValue / maxTryCounter) * (maxTryCounter - tryCounter));
				tryCounter++;
			}

			// The view is marked detailed even when the thumbnail task is still running after the
			// last wait.
			_detailMode = true;
			await SetImagesFilesView();
		}

		/// <summary>
		/// Switches to the thumbnail view. After the same statistics and waiting as the detailed
		/// view, it either loads missing thumbnails or runs the cache lookup, depending on the
		/// lookup state.
		/// </summary>
		private async void toolStripButtonThumbnail_CheckedChanged(object sender, EventArgs e)
		{
			_thumbnailStatHolder?.WriteStat();
			_globalViewStatHolder?.WriteStat();
			// Прочитать предыдущую статистику
			_thumbnailStatHolder = StatHolder.Create(this.PropertyName(() => _thumbnailStatHolder));
			_globalViewStatHolder = StatHolder.Create(this.PropertyName(() => _globalViewStatHolder));
			this._globalViewStatHolder.ViewTypeCounter.Thumbnail++;
			this.globalViewStatToolTipText.Text = _globalViewStatHolder.ToStringShort();
			if (!this.ManageCheckedItems((ToolStripButton)sender))
			{
				return;
			}
			// подавляем предупрждение сл. условия «Получившееся выражение всегда имеет одно и то же значение», который компилятор считает неправильным
			#pragma warning disable CS0162

			// Include (0, 2)
			const int maxTryCounter = 3;
			const int waiterValue = 500;
			int tryCounter = _imageFileNames == null ? 2 : 0;
			while (IsThumbnailTaskRunning() &&
				tryCounter < maxTryCounter)
			{
				await Task.Delay((waiterValue / maxTryCounter) * (maxTryCounter - tryCounter));
				tryCounter++;

			}

			// Missing thumbnails are loaded when the lookup state says there is no cache, when an
			// empty cache is always rebuilt, or when the last lookup was cancelled or failed.
			if (CacheThumbnailLookup == CacheLookupState.Nonexist
				|| (CacheThumbnailLookup == CacheLookupState.Empty && !ByThumbLookup.AlwaysConstruct)
				|| CacheThumbnailLookup == CacheLookupState.CanceledOrError) // Переходим к миниатюрам, если НЕ было предыдущего просмотра во вью Thumbnail
			{
				_thumbnailMode = true;
				this.loadMissingThumbnailsProgressBar.Style = ProgressBarStyle.Marquee;
				this.loadMissingThumbnailsProgressBar.Update();
				this.miniImageLoadProgressBar.Visible = true;
				await SetImagesFilesView(); // Меняем вид файлов
				// The progress bar returns to blocks once the view has changed. The thumbnail
				// refresh then gets a new cancellation source and reports through the mini-image
				// bar and the state label.
				this.loadMissingThumbnailsProgressBar.Style = ProgressBarStyle.Blocks;  // После при переключении вид возвращаем в исходное состояние
				_ctsRefreshFiles = new CancellationTokenSource();
				await ThumbnailService.RefreshThumbnailFilesAsync(_pathThumbnailFolder,
					this.miniImageLoadProgressBar, stateLabel, _ctsRefreshFiles.Token);
			}
			else
			{
				_thumbnailMode = true;
				this.loadMissingThumbnailsProgressBar.Style = ProgressBarStyle.Marquee;
				this.loadMissingThumbnailsProgressBar.Update();
				this.miniImageLoadProgressBar.Visible = true;
				await SetImagesFilesView();
				this.loadMissingThumbnailsProgressBar.Style = ProgressBarStyle.Blocks;

				// Only an empty cache starts the lookup here. Any other state shows the view with
				// the thumbnails it already has.
				if (CacheThumbnailLookup == CacheLookupState.Empty)
				{
					var tasks = new List<Task>();
					var task = ThumbnailService.AsyncCacheThumbnailLookup();

					tasks.Add(task);
					// When the lookup ends, the continuation copies the service's lookup state to
					// the form.
					task.ContinueWith(t => CacheThumbnailLookup = ThumbnailService.CacheThumbnailLookup);

					this.labelPrepareContinue.Visible = true;

					// The list holds the single lookup task, so the loop ends, and the label is
					// hidden, as soon as that task completes.
					while (tasks.Count > 0)
					{
						// Идентифицируем и удаляем завершённую задачу.
						Task finishedTask = await Task.WhenAny(tasks);
						tasks.Remove(finishedTask);

						// Write data on UI.
						this.labelPrepareContinue.Visible = false;
					}
				}
			}
#pragma warning restore CS0162
		}

		/// <summary>
		/// Builds the image file list for the current folder. It takes files with the image
		/// extensions, plus the mini thumbnails from the thumbnail cache folder, and gathers their
		/// names. An empty result switches back to the detailed view.
		/// </summary>
		private async Task SetImagesFilesView()
		{
			var imageFiles = new List<string>();

			// The listing runs on a pool thread, so reading the folders does not block the form.
			// The awaited result comes back on the form's thread.
			await Task.Run(() =>
			{
				ucFiles.CreateListControlWithoutDataForFileExtension(ImageService.Exts.Select(ext => "*" + ext).ToArray());
				// Это нужно для того, чтобы отображались также *.Thumbnails/.Mini
				ucFiles.AddfFilesFromDir(ucFolderDlgSource.PrevPath.GetDirPathForThumbnail(Settings.Default.ParentCacheThumnailDir), ImageService.ThumbnailsExts[ThumbnailType.Mini]);
				imageFiles = ucFiles.FilesAndName.Values.ToList();
			});

			if (imageFiles.Count == 0)
			{
				// Checking the detailed button raises its CheckedChanged handler, so the detailed
				// view takes over when the folder has no images.
				this.toolStripButtonDetail.Checked = true;
				return;
			}

			// The list is kept only when it holds files. The detailed handler's wait reads whether
			// it is set.
			_imageFileNames = imageFiles;

			this.SetFileGridFocus();
		}


        // The static thread helpers; frmDirExplorer.Thumbnails.cs holds those that fit the main fields.
        /// <summary>
        /// Runs func on a new STA thread, because the shell thumbnail COM objects need a
        /// single-threaded apartment. Cancellation is checked only after func returns. A cancelled
        /// call still does the full work and then drops its result.
        /// </summary>
        public Task<Image> StartSTATask2(Func<Image> func, CancellationTokenSource curCts)
        {
            TaskCompletionSource<Image> tcs = new TaskCompletionSource<Image>();
            // Each call starts a new thread. The task completes from that thread, so continuations
            // that are not awaited on the form run off the form's thread.
            Thread thread = new Thread(() =>
            {
                try
                {
                    Image image = func();
                    if (curCts.IsCancellationRequested)
                    {
                        // The token is read only once func has returned. A cancel makes the task
                        // cancelled, and the image that was made is not handed on.
                        tcs.SetCanceled();
                    }
                    else
                    {
                        tcs.SetResult(image);
                    }
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            // The apartment state must be set before Start. Setting it later throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// The static form, shared by code that has no form instance. It behaves like the method
        /// above.
        /// </summary>
        public static Task<Image> StartSTATask(Func<Image> func, CancellationTokenSource curCts)
        {
            TaskCompletionSource<Image> tcs = new TaskCompletionSource<Image>();
            Thread thread = new Thread(() =>
            {
                try
                {
                    Image image = func();
                    if (curCts.IsCancellationRequested)
                    {
                        tcs.SetCanceled();
                    }
                    else
                    {
                        tcs.SetResult(image);
                    }
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Has no cancellation: the task always ends with func's image or its exception.
        /// </summary>
        public static Task<Image> StartSTATask(Func<Image> func)
        {
            TaskCompletionSource<Image> tcs = new TaskCompletionSource<Image>();
            Thread thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// The sequence is returned as func gives it. When it is lazy, its items are made later by
        /// whoever enumerates it, on that caller's thread and not on the STA thread.
        /// </summary>
        public static Task<IEnumerable<Image>> StartSTATask(Func<IEnumerable<Image>> func)
        {
            TaskCompletionSource<IEnumerable<Image>> tcs = new TaskCompletionSource<IEnumerable<Image>>();
            Thread thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

    }
}
