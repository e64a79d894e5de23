// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AK.WinForms.Utility.Extensions
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// Binds the list: each Item2 is shown, its Item1 is the value.
        /// </summary>
        public static void SetComboTupleSource<T>(this ComboBox comboBox, List<Tuple<T, string>> source)
        {
            comboBox.DisplayMember = "Item2";
            comboBox.ValueMember = "Item1";
            comboBox.DataSource = source;
        }

        /// <summary>
        /// The value of the selected item, or default(T) when none is selected.
        /// </summary>
        public static T GetSelectedValue<T>(this ComboBox comboBox)
        {
            return comboBox.SelectedValue is T value ? value : default(T);
        }

        public static void SetSelectedValue<T>(this ComboBox comboBox, T value)
        {
            comboBox.SelectedValue = value;
        }
    }
}
