using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator
{
    /// <summary>
    /// The name filter box over the grids. While it is empty and not focused it shows EmptyText
    /// in grey.
    /// </summary>
    public class ucCleansableFilterTextBox : ucCleansableTextBox
    {
        private readonly Label _lblEmpty;

        public ucCleansableFilterTextBox()
        {
            _lblEmpty = new Label
            {
                Dock = DockStyle.Fill,
                ForeColor = SystemColors.GrayText,
                BackColor = SystemColors.Window,
                Cursor = Cursors.IBeam,
                Name = "lblEmpty",
            };
            txtFilter.Controls.Add(_lblEmpty);

            _lblEmpty.Click += (s, e) => txtFilter.Focus();
            txtFilter.GotFocus += (s, e) => UpdateEmptyText();
            txtFilter.LostFocus += (s, e) => UpdateEmptyText();
            txtFilter.TextChanged += (s, e) => UpdateEmptyText();
        }

        public string EmptyText
        {
            get { return _lblEmpty.Text; }
            set { _lblEmpty.Text = value; }
        }

        /// <summary>
        /// Filters again by the text when active (after the list was reloaded), or shows the whole
        /// list when not.
        /// </summary>
        public Task ActivateFilter(bool active)
        {
            OnFilter(new FilterItemsArgs(active ? FilterText : string.Empty));
            return Task.CompletedTask;
        }

        private void UpdateEmptyText()
        {
            _lblEmpty.Visible = txtFilter.TextLength == 0 && !txtFilter.Focused;
        }
    }
}
