// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace AK.WinForms.Utility.Sort
{
    /// <summary>
    /// Natural order of names, as Explorer sorts them: runs of digits compare by their value, the
    /// rest of the text by culture and without case.
    /// </summary>
    public class StrCmpLogicalComparerString : Comparer<string>
    {
        private readonly int _sign;

        public StrCmpLogicalComparerString(ListSortDirection direction)
        {
            _sign = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        public override int Compare(string x, string y)
        {
            return _sign * CompareLogical(x, y);
        }

        public static int CompareLogical(string x, string y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    var dx = x.Substring(si, i - si).TrimStart('0');
                    var dy = y.Substring(sj, j - sj).TrimStart('0');
                    if (dx.Length != dy.Length) return dx.Length < dy.Length ? -1 : 1;
                    int cmp = string.CompareOrdinal(dx, dy);
                    if (cmp != 0) return cmp;
                }
                else
                {
                    int si = i, sj = j;
                    while (i < x.Length && !char.IsDigit(x[i])) i++;
                    while (j < y.Length && !char.IsDigit(y[j])) j++;
                    int cmp = string.Compare(x.Substring(si, i - si), y.Substring(sj, j - sj),
                        CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
                    if (cmp != 0) return cmp;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
