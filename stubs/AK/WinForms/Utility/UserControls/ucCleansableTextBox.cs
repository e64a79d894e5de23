// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AK.WinForms.Utility.UserControls
{
    /// <summary>
    /// A filter box: every change of its text raises Filter, and the button at its right clears it.
    /// </summary>
    public class ucCleansableTextBox : UserControl
    {
        public class FilterItemsArgs : EventArgs
        {
            public FilterItemsArgs(string filterText)
            {
                FilterText = filterText;
            }

            public string FilterText { get; private set; }
        }

        protected readonly TextBox txtFilter;
        private readonly Button _btnClear;

        public event EventHandler<FilterItemsArgs> Filter;

        public ucCleansableTextBox()
        {
            txtFilter = new TextBox { Dock = DockStyle.Fill, Name = "txtFilter" };
            _btnClear = new Button
            {
                Dock = DockStyle.Right,
                Width = 22,
                Text = "×",
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
                Visible = false,
                Name = "btnClear",
            };
            _btnClear.FlatAppearance.BorderSize = 0;
            Controls.Add(txtFilter);
            Controls.Add(_btnClear);

            txtFilter.TextChanged += (s, e) =>
            {
                _btnClear.Visible = txtFilter.TextLength > 0;
                OnFilter(new FilterItemsArgs(txtFilter.Text));
            };
            _btnClear.Click += (s, e) =>
            {
                txtFilter.Clear();
                txtFilter.Focus();
            };
        }

        /// <summary>
        /// The colour of the filter text.
        /// </summary>
        public Color FilterForeColor
        {
            get { return txtFilter.ForeColor; }
            set { txtFilter.ForeColor = value; }
        }

        [Browsable(false)]
        public string FilterText
        {
            get { return txtFilter.Text; }
        }

        protected virtual void OnFilter(FilterItemsArgs e)
        {
            Filter?.Invoke(this, e);
        }
    }
}
