/*
 * Hosts one rename step: a left toolbar for choosing or changing the rename type, and a fill panel
 * holding the matching editor control. In Add mode only the add drop-down is shown. Choosing a
 * type switches the toolbar to a change drop-down with a remove button, raises AfterAdd and swaps
 * in the editor. The _mode field is shared by the constructor, Load, the drop-down clicks and the
 * control factory, and it decides both the layout and which editor is built. AfterUp and Remove
 * pass editor and button actions on to the owner.
 */
using AK.Utility;

using FilePageNavigator.Operations;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class ucToolStripRenameHolder : UserControl, IRenameHolder, IOneControlHolder
    {
        /// <summary>
        /// The Description attributes supply the text shown in the drop-down items. Add stands for
        /// "no rename type chosen yet".
        /// </summary>
        public enum Mode
        {
            [Description("Добавить переименование")]
            Add,

            [Description("Изменить начало/конец файла")]
            PrefixPostFix,

            [Description("Заменить в имени файла")]
            Replace
        }

        /// <summary>
        /// This is Add until a type is picked. GetControlByMode reads it, not its own argument.
        /// </summary>
        private Mode _mode;

        public ucToolStripRenameHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Renderers are set only in this overload. Any mode other than Add starts directly in the
        /// chosen-type layout with its editor already created.
        /// </summary>
        public ucToolStripRenameHolder(Mode mode)
            : this()
        {
            toolStrip3.Renderer = new CustomToolStripProfessionalRenderer();
            toolStripInfo.Renderer = new CustomToolStripProfessionalRenderer();
            _mode = mode;
            if (mode != Mode.Add)
            {
                toolStripDropDownButtonAddRenameType.Visible = false;
                toolStripButtonRemove.Visible = true;
                toolStripDropDownButtonChangeType.Visible = true;
                toolStripDeleteSeparator.Visible = true;
                var enumDescriptions = EnumHelper.GetEnumDescriptionsSource<Mode>();
                // This finds the pair whose first item is the current mode and uses its text and
                // value for the change button.
                var mt = enumDescriptions.Where(t => t.Item1 == _mode).FirstOrDefault();
                SetDropDownButtonChangeTypeProps(mt.Item2, mt.Item1);

                ChangeCurrentRenameControl(_mode);
            }
        }

        /// <summary>
        /// Only the drop-down visible for the current mode is filled here. When leaving Add, the
        /// change drop-down is filled by the item click.
        /// </summary>
        private void ucToolStripRenameHolder_Load(object sender, EventArgs e)
        {
            ToolStripDropDownButton dd = null;
            if (_mode == Mode.Add)
            {
                dd = this.toolStripDropDownButtonAddRenameType;
            }
            else
            {
                dd = this.toolStripDropDownButtonChangeType;
            }
            FillDropDownItemsByRenameTypes(dd);

            if (_mode == Mode.Add)
            {
                // Sizes the panel to the measured text plus two paddings. For example, a 150-pixel
                // text gives 150 + 2·15 = 180.
                pnLeft.Width = toolStripInfo.Width = GetToolStripDropDownTextWith(dd.Text, dd) + 2 * _deltaWidthForVisiibleInfo;
            }
            else
            {
                // Adds the separator and remove button widths. With the designer sizes, a
                // 120-pixel text gives 120 + 6 + 23 + 15 = 164.
                pnLeft.Width = toolStripInfo.Width = GetToolStripDropDownTextWith(dd.Text, dd) + toolStripDeleteSeparator.Width + toolStripButtonRemove.Width + _deltaWidthForVisiibleInfo;
            }
        }

        private void SetDropDownButtonChangeTypeProps(string Text, object Tag)
        {
            toolStripDropDownButtonChangeType.Text = Text;
            toolStripDropDownButtonChangeType.Tag = Tag;
        }

        private void SetDropDownButtonChangeTypeProps(ToolStripItem s)
        {
            toolStripDropDownButtonChangeType.Text = s.Text;
            toolStripDropDownButtonChangeType.Tag = s.Tag;
        }

        public event System.EventHandler AfterUp;

        #region Методы

        /// <summary>
        /// Add, or any other value, falls to the default branch, which returns an empty Label.
        /// </summary>
        private Control GetControlByMode(Mode rnType)
        {
            switch (rnType)
            {
                case Mode.Replace:
                    return new ucToolStripReplaceRenamer { };
                case Mode.PrefixPostFix:
                    {
                        var uc = new ucToolStripPrePostRenamer { };
                        // The editor's AfterUp is re-raised with this holder as the sender.
                        uc.AfterUp += (s, e) => { if (AfterUp != null) AfterUp(this, System.EventArgs.Empty); };
                        return uc;
                    }
                default:
                    return new Label { };
            }
        }

        private void FillDropDownItemsByRenameTypes(ToolStripDropDownButton tsdd)
        {
            ToolStripItem tsM;
            // Adds one item per mode except Add. Each item's Tag holds its Mode, and the click
            // handler casts it back.
            foreach (var t in EnumHelper.GetEnumDescriptionsSource<Mode>().Where(t => t.Item1 != Mode.Add))
            {
                tsM = tsdd.DropDownItems.Add(t.Item2);
                tsM.Tag = t.Item1;
                tsM.Click += (s, e) =>
                {
                    // Clicking the type already in use does nothing.
                    if ((Mode)((ToolStripItem)s).Tag != _mode)
                    {
                        if (_mode == Mode.Add)
                        {
                            this.toolStripDropDownButtonAddRenameType.Visible = false;
                            // The change drop-down is filled only at the first switch away from
                            // Add, so its items are not added a second time.
                            FillDropDownItemsByRenameTypes(this.toolStripDropDownButtonChangeType);
                            this.toolStripButtonRemove.Visible = true;
                            this.toolStripDropDownButtonChangeType.Visible = true;
                            this.toolStripDeleteSeparator.Visible = true;
                            OnAfterAdd(EventArgs.Empty);
                        }
                        // _mode must be set before ChangeCurrentRenameControl, because the editor
                        // is built from this field.
                        _mode = (Mode)((ToolStripItem)s).Tag;

                        SetDropDownButtonChangeTypeProps((ToolStripItem)s);

                        this.pnLeft.Width = GetToolStripDropDownTextWith(((ToolStripItem)s).Text, (ToolStripItem)s) + toolStripDeleteSeparator.Width + toolStripButtonRemove.Width + _deltaWidthForVisiibleInfo;

                        ChangeCurrentRenameControl(_mode);
                    }
                };
            }
        }

        private void ChangeCurrentRenameControl(Mode mode)
        {
            // The replaced control is disposed as well as removed.
            pnFill.Controls.Cast<Control>().ToList().ForEach(old => old.Dispose());
            pnFill.Controls.Clear();
            var c = GetControlByMode(_mode);
            c.Dock = DockStyle.Fill;
            pnFill.Controls.Add(c);
        }

        /// <summary>
        /// These are extra pixels added to the measured text width so the drop-down text is not
        /// clipped.
        /// </summary>
        private int _deltaWidthForVisiibleInfo = 15;

        /// <summary>
        /// Measures the text in the item's font, bounded by the item's current size, and returns
        /// only the width.
        /// </summary>
        private int GetToolStripDropDownTextWith(string text, ToolStripItem toolStripDropDownButtonRenameType)
        {
            System.Drawing.Size size = new Size(
                    toolStripDropDownButtonRenameType.Width,
                    toolStripDropDownButtonRenameType.Height);

            return TextRenderer.MeasureText(
                text,
                toolStripDropDownButtonRenameType.Font, size)
                .Width;
        }

        #endregion Методы

        #region События

        public event EventHandler Remove;

        public event EventHandler AfterAdd;

        protected virtual void OnAfterAdd(EventArgs e)
        {
            // AfterAdd is raised only when the control leaves Add mode.
            if (AfterAdd != null) AfterAdd(this, e);
        }

        protected virtual void OnRemove(EventArgs e)
        {
            if (Remove != null)
            {
                Remove(this, e);
            }
        }

        private void toolStripButtonRemove_Click(object sender, EventArgs e)
        {
            OnRemove(EventArgs.Empty);
        }

        #endregion События

        #region IRenameHolder Members

        /// <summary>
        /// The cast expects pnFill to hold an editor that implements IRenamerProvider, so it should
        /// be called only after a rename type is chosen.
        /// </summary>
        public IRenamerProvider GetRenamerProvider()
        {
            return (IRenamerProvider)this.pnFill.Controls[0];
        }

        #endregion IRenameHolder Members
    }
}
