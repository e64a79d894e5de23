/*
 * A list of FileIconView items for the top-level files of one directory. Init reads the directory,
 * optionally orders the files by a column name matched against FileIconView property names, and
 * adds one view per file through FileIconViewFactory. RefreshBy replaces the contents with given
 * views, and Dispose disposes every item's Image.
 */
using AK.WinForms.Utility.Sort;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using AK.Utility.PropertyNameExtensions;
using System.IO;

namespace FilePageNavigator
{
    public class FileIconStore : List<FileIconView>, IDisposable
    {
        /// <summary>
        /// The directory is re-read on every GetFileInfos call; nothing is cached.
        /// </summary>
        private readonly string _dirPath;

        public FileIconStore(string dirPath)
        {
            _dirPath = dirPath;
        }

        /// <summary>
        /// Appends without clearing, so a second call adds every file again.
        /// </summary>
        public void Init(string colName, SortDirection direction)
        {
            IEnumerable<FileInfo> sortedFiles = GetSortedFiles(colName, direction);

            foreach (FileInfo fi in sortedFiles)
            {
                Add(FileIconViewFactory.CreateByFileInfo(fi));
            }
        }

        public IEnumerable<FileInfo> GetSortedFiles(string colName, SortDirection direction)
        {
            // fivProbe stays null. It only supplies the member expressions whose names are
            // compared with colName.
            FileIconView fivProbe = null;

            if (direction == SortDirection.Asc)
            {
                if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.Name))
                {
                    // Sorts by the name without its extension, using StrCmpLogicalComparerString
                    // in ascending mode.
                    return GetFileInfos()
                        .OrderBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Ascending));
                }
                else if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.LastWriteTime))
                {
                    // Orders by date and breaks ties by name, so files written at the same moment
                    // keep a stable, name-based order.
                    return GetFileInfos()
                        .OrderBy(fi => fi.LastWriteTime)
                        .ThenBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Ascending));
                }
                else if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.Ext))
                {
                    // Orders by extension first, then by name within each extension.
                    return GetFileInfos()
                        .OrderBy(fi => Path.GetExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Ascending))
                        .ThenBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Ascending));
                }
            }
            else
            {
                if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.Name))
                {
                    // For Name and Ext the descending order comes from the comparer's direction
                    // under a plain OrderBy, not from OrderByDescending.
                    return GetFileInfos()
                        .OrderBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Descending));
                }
                else if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.LastWriteTime))
                {
                    // The date uses OrderByDescending, and the name tie-breaker is also
                    // descending.
                    return GetFileInfos()
                        .OrderByDescending(fi => fi.LastWriteTime)
                        .ThenBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Descending));
                }
                else if (colName == PropertyNameExtensions.PropertyName<object>(this, () => fivProbe.Ext))
                {
                    return GetFileInfos()
                        .OrderBy(fi => Path.GetExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Descending))
                        .ThenBy(fi => Path.GetFileNameWithoutExtension(fi.Name), new StrCmpLogicalComparerString(ListSortDirection.Descending));
                }
            }

            // An unrecognised column name falls through to the unsorted directory enumeration.
            return GetFileInfos();
        }

        public void Init()
        {
            // GetFileInfosOrderByNameNatural returns GetFileInfos unchanged, so items arrive in
            // enumeration order.
            foreach (FileInfo fi in GetFileInfosOrderByNameNatural())
            {
                Add(FileIconViewFactory.CreateByFileInfo(fi));
            }
        }

        public IEnumerable<FileInfo> GetFileInfos()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(_dirPath);
            // EnumerateFiles with no arguments lists only the top-level files. The sequence is
            // lazy and reads the directory each time it is enumerated.
            return dirInfo.EnumerateFiles();
        }

        public IEnumerable<FileInfo> GetFileInfosOrderByNameNatural()
        {
            return GetFileInfos();
        }

        public void RefreshBy(IEnumerable<FileIconView> store)
        {
            // Clear drops the old items without disposing their images.
            Clear();

            foreach (var fiv in store)
            {
                Add(fiv);
            }
        }

        public void Dispose()
        {
            foreach (var fileIcon in this)
            {
                // Each item must have a non-null Image. The list itself is not emptied.
                fileIcon.Image.Dispose();
            }
        }

        /// <summary>
        /// Orders files by LastWriteTime, then by name without extension in ascending mode.
        /// </summary>
        class DateTimeComparerName : Comparer<FileInfo>
        {
            private readonly Comparer<string> _comparer;

            public DateTimeComparerName()
            {
                _comparer = new StrCmpLogicalComparerString(ListSortDirection.Ascending);
            }

            public override int Compare(FileInfo x, FileInfo y)
            {
                // The name is compared only when the timestamps differ in no way. For example, two
                // files written at 10:00 fall back to their names.
                if (x.LastWriteTime != y.LastWriteTime)
                    return x.LastWriteTime.CompareTo(y.LastWriteTime);
                else
                    return _comparer.Compare(Path.GetFileNameWithoutExtension(x.Name), Path.GetFileNameWithoutExtension(y.Name));
            }
        }
    }
}
