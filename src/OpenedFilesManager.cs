/*
 * Tracks the last open date of each file by name and answers whether a file matches a chosen
 * open-date filter. Dates start from the given statistics views and are updated as files are
 * opened, after which the grid is asked to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FilePageNavigator
{
    public class OpenedFilesManager
    {
        public enum OpenDateType { NoMatter, Never, AnyTime, DaysDepend, Now }

        private Dictionary<string, DateTime> _openedFilesWithDates;
        public OpenedFilesManager(List<FileStatCountView> fileStatCountViews)
        {
            // ToDictionary throws ArgumentException if two views share a file name.
            _openedFilesWithDates = fileStatCountViews.ToDictionary(s => s.FileName, s => s.LastOpenDate);
        }

        public void AddToOpenedFile(string fileName, DateTime dateTime)
        {
            if (_openedFilesWithDates.ContainsKey(fileName))
                _openedFilesWithDates[fileName] = dateTime;
            else
                _openedFilesWithDates.Add(fileName, dateTime);
        }

        /// <summary>
        /// Marks the file as opened at that time and recolours the grid's rows by the chosen date
        /// filter.
        /// </summary>
        public void AddToOpenedAndRefreshGrid(DataGridPropsDepend dataGridPropsDepend, string fileName, DateTime dateTime,
            OpenedFilesDatesToTypeHolder typeHolder)
        {
            // The date is stored before the grid call, so anything that call reads from this
            // manager already sees the new open.
            AddToOpenedFile(fileName, dateTime);
            dataGridPropsDepend.OnOpenedFilesDatesType(this, typeHolder);
        }

        public bool IsMatch(string fileName, OpenDateType openDateType, int days)
        {
            switch (openDateType)
            {
                // NoMatter means no filter, so no file is reported as a match.
                case OpenDateType.NoMatter:
                    return false;
                case OpenDateType.Never:
                    return !_openedFilesWithDates.ContainsKey(fileName);
                case OpenDateType.AnyTime:
                    return _openedFilesWithDates.ContainsKey(fileName);
                case OpenDateType.DaysDepend:
                    if (!_openedFilesWithDates.ContainsKey(fileName))
                        return false;
                    var dt = _openedFilesWithDates[fileName];
                    // Only the date part counts, and the comparison is strict: with days = 3, a
                    // file last opened four days ago matches, while one opened three days ago does
                    // not.
                    return dt.Date < DateTime.Today.AddDays(-days);
                case OpenDateType.Now:
                    if (!_openedFilesWithDates.ContainsKey(fileName))
                        return false;
                    dt = _openedFilesWithDates[fileName];
                    return dt.Date == DateTime.Today;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
