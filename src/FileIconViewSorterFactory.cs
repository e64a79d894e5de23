using System.Collections.Generic;
using System.ComponentModel;
using AK.WinForms.Utility.Sort;

namespace FilePageNavigator
{
    /// <summary>
    /// Gives the file grid the same orders as FileIconStore.GetSortedFiles: names in natural
    /// order, write times and extensions with the name as the second key.
    /// </summary>
    public class FileIconViewSorterFactory
    {
        /// <summary>
        /// Null for a column that has no order of its own here.
        /// </summary>
        public IComparer<FileIconView> GetComparer(string propertyName, ListSortDirection direction)
        {
            var names = new StrCmpLogicalComparerString(direction);
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            switch (propertyName)
            {
                case nameof(FileIconView.Name):
                    return Comparer<FileIconView>.Create((x, y) => names.Compare(x.Name, y.Name));
                case nameof(FileIconView.LastWriteTime):
                    return Comparer<FileIconView>.Create((x, y) =>
                    {
                        int cmp = sign * x.LastWriteTime.CompareTo(y.LastWriteTime);
                        return cmp != 0 ? cmp : names.Compare(x.Name, y.Name);
                    });
                case nameof(FileIconView.Ext):
                    return Comparer<FileIconView>.Create((x, y) =>
                    {
                        int cmp = names.Compare(x.Ext, y.Ext);
                        return cmp != 0 ? cmp : names.Compare(x.Name, y.Name);
                    });
                default:
                    return null;
            }
        }
    }
}
