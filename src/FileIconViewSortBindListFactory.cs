/*
 * Builds the binding lists of the file grid so that a column click sorts by the sorter factory's
 * orders. Create wraps the given list in a private SortableBindingList2 subclass that keeps the
 * one factory given to the constructor. When that list sorts, it asks the factory for a comparer
 * by property name and direction. For a column the factory returns null for, the list falls back
 * to the base list's own comparer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator
{
    /// <summary>
    /// Makes the binding list of the file grid, which sorts through the sorter factory's orders.
    /// </summary>
    public class FileIconViewSortBindListFactory : IBindingListFactory<FileIconView>
    {
        private readonly FileIconViewSorterFactory _sorterFactory;

        public FileIconViewSortBindListFactory(FileIconViewSorterFactory sorterFactory)
        {
            _sorterFactory = sorterFactory;
        }

        /// <summary>
        /// Every list made here shares the same sorter factory, so all of them sort a column the
        /// same way.
        /// </summary>
        public BindingList<FileIconView> Create(List<FileIconView> source)
        {
            return new FileIconViewSortBindList(source, _sorterFactory);
        }

        private class FileIconViewSortBindList : SortableBindingList2<FileIconView>
        {
            private readonly FileIconViewSorterFactory _sorterFactory;

            public FileIconViewSortBindList(List<FileIconView> source, FileIconViewSorterFactory sorterFactory)
                : base(source, true)
            {
                _sorterFactory = sorterFactory;
            }

            protected override IComparer<FileIconView> GetComparer(PropertyDescriptor prop, ListSortDirection direction)
            {
                // For example, a click on Name gets the factory's natural-order comparer, while a
                // column outside Name, LastWriteTime and Ext gets null here and so uses the base
                // comparer.
                return _sorterFactory.GetComparer(prop.Name, direction) ?? base.GetComparer(prop, direction);
            }
        }
    }
}
