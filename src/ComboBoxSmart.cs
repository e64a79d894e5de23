using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AK.WinForms.Utility.Extensions;

namespace FilePageNavigator
{
    /// <summary>
    /// A combo box of pairs (value, text), such as the favourites: the text is shown and
    /// GetSelectedValue gives the value.
    /// </summary>
    public class ComboBoxSmart : ComboBox
    {
        public void SetTupleSource<T>(List<Tuple<T, string>> source)
        {
            this.SetComboTupleSource(source);
        }
    }

    /// <summary>
    /// The combo box of the opened-files date filter.
    /// </summary>
    public class ComboBoxSmart2 : ComboBox
    {
    }
}
