using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator
{
    /// <summary>
    /// A combo box whose drop-down is a list of items with check boxes; the box shows the ticked
    /// items' texts.
    /// </summary>
    public class DropDownCheckList : UserControl, IPopupControlHost
    {
        public event EventHandler SelectedItemsChanged;

        private TextBox _txt;
        private Button _btn;
        private CheckedListBox _list;
        private ToolStripDropDown _popup;
        private bool _inCheckItems = false;

        public DropDownCheckList()
        {
            _list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.None };
            _list.ItemCheck += (s, e) =>
            {
                // ItemCheck comes before the tick is stored, so the change is reported afterwards.
                if (!_inCheckItems && IsHandleCreated)
                    BeginInvoke(new Action(() => { UpdateText(); OnSelectedItemsChanged(EventArgs.Empty); }));
            };
            _popup = new ToolStripDropDown { Padding = Padding.Empty };
            _popup.Items.Add(new ToolStripControlHost(_list) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });

            _txt = new TextBox { ReadOnly = true, BackColor = SystemColors.Window, Dock = DockStyle.Fill };
            _btn = new Button { Text = "▾", Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.System, TabStop = false };
            _txt.Click += (s, e) => DroppedDown = !DroppedDown;
            _btn.Click += (s, e) => DroppedDown = !DroppedDown;
            Controls.Add(_txt);
            Controls.Add(_btn);
            Size = new Size(121, 21);
        }

        public CheckedListBox.ObjectCollection Items
        {
            get { return _list.Items; }
        }

        /// <summary>
        /// The largest size the drop-down may take.
        /// </summary>
        public Size ControlSize { get; set; }

        /// <summary>
        /// The size of the drop-down; it is never narrower than the box.
        /// </summary>
        public Size DropSize { get; set; }

        public bool DroppedDown
        {
            get { return _popup.Visible; }
            set
            {
                if (value)
                    ShowDropDown();
                else
                    HideDropDown();
            }
        }

        public IEnumerable<DropDownCheckListItem> SelectedItems
        {
            get { return _list.CheckedItems.OfType<DropDownCheckListItem>(); }
        }

        public void ShowDropDown()
        {
            _list.Font = Font;
            _list.MaximumSize = ControlSize;
            _list.Size = new Size(Math.Max(Width, DropSize.Width), DropSize.Height);
            _popup.Items[0].Size = _list.Size;
            _popup.Show(this, 0, Height);
        }

        public void HideDropDown()
        {
            _popup.Close();
        }

        /// <summary>
        /// Replaces the items with the pairs (value, text), none ticked; the box's text stays.
        /// </summary>
        public void InitializeFromTuples(IEnumerable<Tuple<int, string>> items)
        {
            _list.Items.Clear();
            foreach (var t in items)
            {
                _list.Items.Add(new DropDownCheckListItem(t.Item2, t.Item1));
            }
        }

        /// <summary>
        /// Ticks the items for which check is true and unticks the rest; the box's text is redone
        /// only when updateText is set.
        /// </summary>
        public void CheckItems(Func<object, bool> check, bool updateText)
        {
            _inCheckItems = true;
            try
            {
                for (int i = 0; i < _list.Items.Count; i++)
                {
                    _list.SetItemChecked(i, check(_list.Items[i]));
                }
            }
            finally
            {
                _inCheckItems = false;
            }
            if (updateText)
                UpdateText();
            OnSelectedItemsChanged(EventArgs.Empty);
        }

        public void UpdateText()
        {
            _txt.Text = string.Join(", ", SelectedItems.Select(i => i.Text));
        }

        protected virtual void OnSelectedItemsChanged(EventArgs e)
        {
            if (SelectedItemsChanged != null)
                SelectedItemsChanged(this, e);
        }
    }
}
