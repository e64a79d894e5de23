// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Collections.Generic;
using System.Windows.Forms;

namespace AK.WinForms.Utility.UserControls
{
    /// <summary>
    /// A drop-down list of texts whose first entry stands for all of them.
    /// </summary>
    public class ComboBoxExt : ComboBox
    {
        public ComboBoxExt()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Lists allText and then the texts, with allText chosen (SelectedIndex 0).
        /// </summary>
        public void SetDataSource(List<string> texts, string allText)
        {
            BeginUpdate();
            Items.Clear();
            Items.Add(allText);
            foreach (var text in texts)
                Items.Add(text);
            EndUpdate();
            SelectedIndex = 0;
        }
    }
}
