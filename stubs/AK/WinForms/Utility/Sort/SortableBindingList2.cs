// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace AK.WinForms.Utility.Sort
{
    /// <summary>
    /// A binding list over the given list that a DataGridView sorts on a header click when it is
    /// sortable. Sorting reorders the given list itself; the order is stable. The columns are T's
    /// properties, as WinForms on Windows gives them for a list of T (Mono takes the first item's
    /// type, whose overriding properties fail on items of a sibling type).
    /// </summary>
    public class SortableBindingList2<T> : BindingList<T>, ITypedList
    {
        private readonly bool _sortable;
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList2(List<T> list, bool sortable) : base(list)
        {
            _sortable = sortable;
        }

        public StringSortType StringSortType { get; set; } = StringSortType.Windows;

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T), new Attribute[] { BrowsableAttribute.Yes });
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        protected override bool SupportsSortingCore { get { return _sortable; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var list = (List<T>)Items;
            var comparer = GetComparer(prop, direction);
            var sorted = list.OrderBy(item => item, comparer).ToList();
            list.Clear();
            list.AddRange(sorted);

            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }

        /// <summary>
        /// The order of two items by the property; a derived list may give its own.
        /// </summary>
        protected virtual IComparer<T> GetComparer(PropertyDescriptor prop, ListSortDirection direction)
        {
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            return Comparer<T>.Create((a, b) => sign * CompareValues(prop.GetValue(a), prop.GetValue(b)));
        }

        protected int CompareValues(object x, object y)
        {
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;
            var sx = x as string;
            var sy = y as string;
            if (sx != null && sy != null) return CompareStrings(sx, sy);
            var cx = x as IComparable;
            if (cx != null && x.GetType() == y.GetType()) return cx.CompareTo(y);
            return CompareStrings(x.ToString(), y.ToString());
        }

        private int CompareStrings(string x, string y)
        {
            switch (StringSortType)
            {
                case StringSortType.OrdinalIgnoreCase:
                    return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
                case StringSortType.NumberString:
                    decimal dx, dy;
                    if (decimal.TryParse(x, NumberStyles.Number, CultureInfo.CurrentCulture, out dx)
                        && decimal.TryParse(y, NumberStyles.Number, CultureInfo.CurrentCulture, out dy))
                        return dx.CompareTo(dy);
                    return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
                default:
                    return StrCmpLogicalComparerString.CompareLogical(x, y);
            }
        }
    }
}
