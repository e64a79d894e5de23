// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Collections.Generic;
using System.ComponentModel;

namespace AK.WinForms.Utility.UserControls
{
    /// <summary>
    /// Makes the binding list through which a SelectableGridControl shows and sorts a list.
    /// </summary>
    public interface IBindingListFactory<T>
    {
        BindingList<T> Create(List<T> source);
    }
}
