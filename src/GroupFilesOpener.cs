using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AK.WinForms.Messages;
using FilePageNavigator.Extensions;

namespace FilePageNavigator
{
    /// <summary>
    /// Opens files one after another with the programs the system gives them and records each
    /// opening in the statistics. The grid shows the wait cursor until the last file is opened;
    /// files that could not be opened are reported together at the end.
    /// </summary>
    public class GroupFilesOpener
    {
        private readonly StatHolder _statHolder;
        private readonly DataGridView _dataGrid;
        private readonly TaskScheduler _uiScheduler;
        private readonly Action _refresh;

        /// <summary>
        /// The after-open callbacks run on the given scheduler, the form's thread.
        /// </summary>
        public GroupFilesOpener(StatHolder statHolder, DataGridView dataGrid, TaskScheduler uiScheduler)
        {
            _statHolder = statHolder;
            _dataGrid = dataGrid;
            _uiScheduler = uiScheduler;
        }

        /// <summary>
        /// refresh runs once after all the files, so a statistics view can show the new openings.
        /// </summary>
        public GroupFilesOpener(StatHolder statHolder, DataGridView dataGrid, Action refresh)
        {
            _statHolder = statHolder;
            _dataGrid = dataGrid;
            _refresh = refresh;
        }

        public Task OpenGroupFiles(IEnumerable<string> fileNames, string dirPath)
        {
            return OpenGroupFiles(fileNames, dirPath, null);
        }

        /// <summary>
        /// afterOpen gets the file name, the opening time and the folder of each recorded opening.
        /// </summary>
        public Task OpenGroupFiles(IEnumerable<string> fileNames, string dirPath, Action<string, DateTime, string> afterOpen)
        {
            return OpenAll(fileNames.Select(f => new Tuple<string, string>(dirPath, f)).ToList(), afterOpen);
        }

        /// <summary>
        /// Each tuple is (folder, file name).
        /// </summary>
        public Task OpenGroupFiles(List<Tuple<string, string>> dirFiles)
        {
            return OpenAll(dirFiles, null);
        }

        private async Task OpenAll(List<Tuple<string, string>> dirFiles, Action<string, DateTime, string> afterOpen)
        {
            var errors = new List<Exception>();
            _dataGrid.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (var dirFile in dirFiles)
                {
                    var ex = await Path.Combine(dirFile.Item1, dirFile.Item2).OpenFile();
                    if (ex != null)
                    {
                        errors.Add(ex);
                        continue;
                    }

                    // StatHolder takes the file name first and the folder second.
                    var stat = await _statHolder.CreateStatAsync(dirFile.Item2, dirFile.Item1);
                    if (stat != null && afterOpen != null)
                    {
                        await Task.Factory.StartNew(() => afterOpen(stat.FileName, stat.OpenDate, stat.DirPath),
                            CancellationToken.None, TaskCreationOptions.None, _uiScheduler ?? TaskScheduler.Current);
                    }
                }
            }
            finally
            {
                _dataGrid.Cursor = Cursors.Default;
            }

            _refresh?.Invoke();

            if (errors.Count > 0)
            {
                new AggregateException(errors).MsgErr();
            }
        }
    }
}
