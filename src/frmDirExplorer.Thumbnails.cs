/*
 * Shows file-type icons and thumbnails in the folder grid, built from a FileIconStore that
 * ReInitFilesSource rebuilds on each folder change. ReInitFilesSource sorts the store off the UI
 * thread, rebinds the grid, then FillAndSetImages fills the icon cache, assigns icons and, in
 * large mode, starts FillThumbnails. FillThumbnails renders HTML thumbnails one at a time on STA
 * threads while RunJpgTask loads JPEG images in a separate helper task. The two passes share
 * _ctsRefreshFiles, _allTaskImageWasIni, _signal and the two finished flags, and the cancel button
 * is hidden only once both flags are true.
 */
using AK.Utility;
using AK.Utility.Threading;
using AK.WinForms.Utility.Extensions;
using FilePageNavigator.Extensions;
using FilePageNavigator.FileIconStores;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Operations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        public enum ImageSizeMode
        {
            Small,
            Large
        }

        /// <summary>
        /// Refresh stays disabled until the whole sequence, including thumbnail start-up, has run;
        /// sorting and image errors are swallowed, so the button is re-enabled even when they fail.
        /// </summary>
        private async void ReInitFilesSource(ucFileFolderDialog.ChangePathAfter mode)
        {
            btnRefresh.Enabled = false;
            _source = new FileIconStore(ucFolderDlgSource.Path);

            string fileSortCol = string.Empty;
            SortDirection fileSortDir = SortDirection.Asc;
            Action sortInitAction = () =>
            {
                _source.Init(fileSortCol, fileSortDir);
            };

            try
            {
                // The first load takes its sort from saved settings; later loads keep whatever
                // column and direction the grid shows now.
                if (_firstInitFileSorce)
                {
                    fileSortCol = Properties.Settings.Default.FilesSortColumn;
                    fileSortDir = (SortDirection)Properties.Settings.Default.FilesSortDirection;
                }
                else
                {
                    var sortedColAndOrder = GetSortedColNameAndOrder();
                    fileSortCol = sortedColAndOrder.Item1;
                    fileSortDir = sortedColAndOrder.Item2;
                }

                // Sorting runs on the thread pool; the sort values are read by the closure only
                // here, after they have been set above.
                await Task.Run(sortInitAction);
            }
            catch
            {
            }

            SetRowHeight();

            if (!_firstInitFileSorce)
            {
                // Only the first load passes the sort to ReInitSource and clears the flag, so the
                // saved sort is applied once per form.
                ReInitFilesGridSource();
            }
            else
            {
                // SortDirection is cast by numeric value, so its members must line up with
                // ListSortDirection's Ascending and Descending.
                selGrid.ReInitSource(_source, fileSortCol, (ListSortDirection)fileSortDir, _bindingListFactory);
                _firstInitFileSorce = false;
            }

            IniFileImageColumnLayout();
            IniFileSourceLayout();

            try
            {
                await FillAndSetImages();
            }
            catch
            {
            }

            selGrid.DataGrid.Refresh();
            // Runs on the thread pool and is awaited before Refresh is re-enabled.
            if (_fisHolder == null)
            {
                // Created whenever it is null; each folder change clears it.
                await Task.Run<FileIconStoreHolder>(CreateFileIconStoreHolder);
            }

            btnRefresh.Enabled = true;
            // With Ready, focus goes to the grid when the folder has rows, otherwise back to the
            // path box.
            if (mode == ucFileFolderDialog.ChangePathAfter.Ready)
            {
                if (selGrid.DataGrid.Rows.Count > 0)
                {
                    SetFileGridFocus();
                }
                else
                {
                    ucFolderDlgSource.SelectPath();
                }
            }
        }

        /// <summary>
        /// Exceptions from the cache fill or icon load come back through the returned task to the
        /// caller's empty catch.
        /// </summary>
        private async Task FillAndSetImages()
        {
            // The image list for the current dictionary is filled only once; _dictHolder remembers
            // which dictionaries are already done.
            if (!_dictHolder.IsDictFilled(_curImagesDict)) {
                FillCurrentImgList();
                _dictHolder.MarkAsFilled(_curImagesDict);
            }

            await LoadFileIcons();

            if (_imageSizeMode == ImageSizeMode.Large)
            {
                // Not awaited: it runs synchronously up to its first await, and the rest goes on
                // after this method's task has completed.
                FillThumbnails();
            }
        }

        private async Task FillThumbnails()
        {
            toolStripButtonCancelThumbnail.Visible = true;
            // A fresh source marks this run; a later run replaces the field, which the loop below
            // uses to notice it is stale.
            _ctsRefreshFiles = new CancellationTokenSource();
            // The HTML files are rendered one after another here, so the first thread may take its
            // turn at once and nothing waits for the others to be queued, the JPEG loop included.
            _signal = true;
            _allTaskImageWasIni.Set();
            RunJpgTask();

            var imProv = new HtmlImageProvider(1, new Size(800, 600));

            _flHtmlTaskWasFinished = false;

            int count = 0;

            TaskContinuationHelper cleaningTask = new TaskContinuationHelper();
            foreach (var fiv in _source.Where(fiv => ImageProviderFactory.GetProviderType(fiv.Ext.ToLower().ClipToLastString(".")) == ImageProviderFactory.ProviderType.Html))
            {
                // Memory is freed every 100 HTML files; with 250 files the calls come at 100 and
                // 200, and the leftover count of 50 triggers the final call after the loop.
                if ((++count) == 100 )
                {
                    FreeMemory(cleaningTask);
                    count = 0;
                }
                var tmpFilePath = fiv.GetFullFileName(ucFolderDlgSource.PrevPath);
                var thumbnailFunc = new Func<Image>(() => imProv.CreateThumbnail(tmpFilePath, new Size(96 , 96)));

                CancellationTokenSource ct = _ctsRefreshFiles;
                Image image = null;

                try
                {
                    // Each thumbnail is awaited before the next thread is started, so the HTML
                    // files are done strictly in order; a failed render leaves image null and the
                    // file keeps its icon.
                    image = await StartSTATask(thumbnailFunc, ct);
                }
                catch
                {
                }

                // A different source means a newer run has started; this loop stops without
                // touching the flags, the button or the newer source, disposing its own source
                // only if it was canceled.
                if (!ct.Equals(_ctsRefreshFiles))
                {
                    if (ct.Token.IsCancellationRequested)
                    {
                        ct.Dispose();
                    }
                    return;
                }

                // Token throws once the source has been disposed; the catch lets the loop go on in
                // that case.
                try
                {
                    if (ct.Token.IsCancellationRequested)
                    {
                        ct.Dispose();
                        break;
                    }
                }
                catch
                {
                }

                if (image != null)
                {
                    fiv.Image = image;
                    selGrid.DataGrid.Refresh();
                }
            }

            // If the JPEG pass is still running, its completion callbacks hide the cancel button
            // instead.
            _flHtmlTaskWasFinished = true;
            if (_flJpgTaskWasFinished)
            {
                toolStripButtonCancelThumbnail.Visible = false;
            }

            if (count > 0)
            {
                FreeMemory();
            }

            _ctsRefreshFiles.Dispose();
            _ctsRefreshFiles = null;
        }

        /// <summary>
        /// Starts every HTML thumbnail thread at once, with no turn-taking gate, and sets each
        /// image in a continuation on the UI context, so it must be called from the UI thread.
        /// </summary>
        private async Task FillThumbnails2()
        {
            toolStripButtonCancelThumbnail.Visible = true;
            _ctsRefreshFiles = new CancellationTokenSource();
            RunJpgTask();

            var imProv = new HtmlImageProvider(1, new Size(800, 600));

            _flHtmlTaskWasFinished = false;

            _signal = true;

            var taskList = new List<Task>();

            // Инициализация списка задач формированием Thumbnail -а в отдельных потоках с их одновременным запуском.
            foreach (var fiv in _source.Where(fiv => ImageProviderFactory.GetProviderType(fiv.Ext.ToLower().ClipToLastString(".")) == ImageProviderFactory.ProviderType.Html))
            {
                var tmpFilePath = fiv.GetFullFileName(ucFolderDlgSource.PrevPath);
                var thumbnailFunc = new Func<Image>(() => imProv.CreateThumbnail(tmpFilePath, new Size(96, 96)));

                // A faulted thumbnail task makes t.Result throw in its continuation, so that
                // continuation faults and Task.WhenAll rethrows.
                taskList.Add(StartSTATask2(thumbnailFunc, _ctsRefreshFiles).ContinueWith(
                    (t) =>
                    {
                        _allTaskImageWasIni.Wait();
                        fiv.Image = t.Result;
                        selGrid.DataGrid.Refresh();
                    },
                    CancellationToken.None,
                    TaskContinuationOptions.None,
                    TaskScheduler.FromCurrentSynchronizationContext()));
            }
            // Set only after all threads are queued; the JPEG loop and the continuations wait on
            // it.
            _allTaskImageWasIni.Set();

            await Task.WhenAll(taskList.ToArray());

            _signal = false;

            _flHtmlTaskWasFinished = true;
            if (_flJpgTaskWasFinished)
            {
                toolStripButtonCancelThumbnail.Visible = false;
            }
 
            _ctsRefreshFiles.Dispose();
            _ctsRefreshFiles = null;
        }

        /// <summary>
        /// Every thread made here first takes its turn under _locker: it waits until _signal is
        /// true, then sets it false, and the finally block sets it back and pulses one waiter, so
        /// only one thumbnail is rendered at a time.
        /// </summary>
        private Task<Image> StartSTATask(Func<Image> func, CancellationTokenSource cts)
        {
            var tcs = new TaskCompletionSource<Image>();
            var thread = new Thread(() =>
            {
                try
                {
                    lock (_locker)
                    {
                        while (!_signal)
                        {
                            Monitor.Wait(_locker);
                        }
                        _signal = false;
                    }
                    // A canceled run still yields null instead of an exception, and the finally
                    // still passes the turn on.
                    if (cts.IsCancellationRequested)
                    {
                        tcs.TrySetResult(null);
                        return;
                    }
                    _allTaskImageWasIni.Wait();
                    var image = func();

                    tcs.SetResult(image);
                }
                catch (OperationCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    // SetException is used because nothing else completes this source before it.
                    tcs.SetException(ex);
                }
                finally
                {
                    lock (_locker)
                    {
                        _signal = true;
                        Monitor.Pulse(_locker);
                    }
                }
            });
            thread.IsBackground = true;
            // Each call gets its own background STA thread, so a pending thumbnail never keeps the
            // process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Cancellation is checked before and after rendering, so an image finished after a cancel
        /// is dropped and the task yields null.
        /// </summary>
        private Task<Image> StartSTATask2(Func<Image> func, CancellationTokenSource curCts)
        {
            var tcs = new TaskCompletionSource<Image>();
            var thread = new Thread(() =>
            {
                try
                {
                    if (curCts.IsCancellationRequested)
                    {
                        tcs.SetResult(null);
                        return;
                    }
                    var image = func();
                    if (curCts.IsCancellationRequested)
                    {
                        tcs.SetResult(null);
                        return;
                    }
                    tcs.SetResult(image);
                }
                catch (OperationCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Same STA thread wrapper without a gate or cancellation; the result or exception is
        /// passed straight into the task.
        /// </summary>
        private Task<Image> StartSTATask(Func<Image> func)
        {
            var tcs = new TaskCompletionSource<Image>();
            var thread = new Thread(() =>
            {
                try
                {
                    var image = func();
                    tcs.SetResult(image);
                }
                catch (OperationCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Variant that returns a whole sequence of images from one STA thread.
        /// </summary>
        private Task<IEnumerable<Image>> StartSTATask(Func<IEnumerable<Image>> func)
        {
            var tcs = new TaskCompletionSource<IEnumerable<Image>>();
            var thread = new Thread(() =>
            {
                try
                {
                    var images = func();
                    tcs.SetResult(images);
                }
                catch (OperationCanceledException)
                {
                    tcs.TrySetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Every completion path disposes the helper, sets the JPEG-finished flag and frees memory.
        /// </summary>
        private void RunJpgTask()
        {
            var jpgTaskHelper = new TaskContinuationHelper();
            // Queued so that CancelJpgTasks reaches it; the cancel button hides once it finishes.
            _jpgTaskHelperQueue.Enqueue(jpgTaskHelper);
            _flJpgTaskWasFinished = false;
            jpgTaskHelper.OnSuccess((s) =>
            {
                jpgTaskHelper.Dispose();
                _flJpgTaskWasFinished = true;
                selGrid.DataGrid.Refresh();
                // Only the last pass to finish hides the cancel button, checked through the other
                // pass's flag.
                if (_flHtmlTaskWasFinished)
                {
                    toolStripButtonCancelThumbnail.Visible = false;
                }
                FreeMemory();
            }).OnFault((ex) =>
            {
                jpgTaskHelper.Dispose();
                _flJpgTaskWasFinished = true;
                if (_flHtmlTaskWasFinished)
                {
                    toolStripButtonCancelThumbnail.Visible = false;
                }
                FreeMemory();
            }).OnCancel(() =>
            {
                jpgTaskHelper.Dispose();
                _flJpgTaskWasFinished = true;
                // On cancel the grid is refreshed only for a hand cancel, and that flag is reset;
                // the button is left for the cancel handler.
                if (_cancelThumbnailByHand)
                {
                    selGrid.DataGrid.Refresh();
                    _cancelThumbnailByHand = false;
                }
                FreeMemory();
            }).OnFinishing((s) =>
            {
            }).Run(() =>
            {
                int count = 0;
                // Waits until the HTML pass has signalled its start before touching images.
                _allTaskImageWasIni.Wait();
                foreach (var fiv in _source.Where(fiv => ImageProviderFactory.GetProviderType(fiv.Ext.ToLower().ClipToLastString(".")) == ImageProviderFactory.ProviderType.Jpeg))
                {
                    // CancelAllThumbnailTasks cancels this helper, so the cancel button, or a new
                    // folder, stops the loop between files; the HTML loop may have cleared
                    // _ctsRefreshFiles long before.
                    if (jpgTaskHelper.IsCanceled)
                    {
                        break;
                    }
                    fiv.SetImageFromFile(ucFolderDlgSource.PrevPath);
                    // As in the HTML pass, memory is freed after every 100 files, here through the
                    // helper that is current for this task.
                    if ((++count) == 100)
                    {
                        FreeMemory(TaskContinuationHelper.GetCurHelper());
                        count = 0;
                    }
                }
            });
        }

        async Task LoadFileIcons()
        {
            // Both sizes are set by the switch; the default throws, so the MinValue starting
            // values are never used.
            int iconWidth = int.MinValue;
            int iconHeight = int.MinValue;
            switch(_imageSizeMode)
            {
                case ImageSizeMode.Small:
                    iconWidth = 16;
                    iconHeight = 16;
                    break;
                case ImageSizeMode.Large:
                    iconWidth = 32;
                    iconHeight = 32;
                    break;
                default:
                    // Thrown before Task.Run, so in this async method it faults the returned task
                    // instead of running the loops.
                    throw new NotImplementedException();

            }
            await Task.Run(() => {
                try
                {
                    // Every other file gets the cached image for its extension; a missing key
                    // throws, and the catch then ends both loops, so later files keep whatever
                    // Image they had.
                    foreach (var fiv in _source.Where(fiv => !fiv.Ext.Equals(".ico", StringComparison.OrdinalIgnoreCase)))
                    {
                        fiv.Image = _curImagesDict[fiv.Ext];
                    }

                    // Icon files, in any case, are drawn from their own associated icon rather than
                    // the cache, scaled to the size chosen above.
                    foreach (var fiv in _source.Where(fiv => fiv.Ext.Equals(".ico", StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var icon = Icon.ExtractAssociatedIcon(fiv.GetFullFileName(ucFolderDlgSource.PrevPath)))
                        using (var bitmap = icon.ToBitmap())
                            fiv.Image = bitmap.ResizeImage(iconWidth, iconHeight);
                    }

                }
                catch (Exception excF)
                {
                    
                    
                }
            });
        }
    }
}
