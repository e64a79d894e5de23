using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    /// <summary>
    /// Edits a target folder or a favourite: its alias, its path and, when a tag service is given,
    /// its tags. Alias and path go to the folder at once and IniObj keeps the values the dialog
    /// opened with; the tags are set on OK.
    /// </summary>
    public partial class frmFolder : Form, IFolderCard
    {
        private TargetFolderView _folder;
        private IFolderTagService _folderTagService;
        private ControllerTargetFolder _controller;

        public frmFolder(TargetFolderView folder, List<TargetFolderView> source, IFolderTagService folderTagService)
        {
            InitializeComponent();
            _folder = folder;
            _folderTagService = folderTagService;
            IniObj = new TargetFolderView { Alias = folder.Alias, Path = folder.Path, Tags = folder.Tags, Checked = folder.Checked };
            if (folderTagService == null)
            {
                lblTags.Visible = clbTags.Visible = false;
                Height -= clbTags.Height + 6;
            }
            else
            {
                foreach (var tag in folderTagService.GetAllViewsReadOnly())
                {
                    clbTags.Items.Add(new DropDownCheckListItem(tag.Name, tag.Id),
                        folder.Tags != null && folder.Tags.Contains(tag.Id));
                }
            }
            _controller = new ControllerTargetFolder(new BindingsTargetFolder(this), folder, source);
        }

        public TargetFolderView IniObj { get; private set; }

        TextBox IFolderCard.txtAlias { get { return txtAlias; } }

        ucFileFolderDialog IFolderCard.ucFDPath { get { return ucFDPath; } }

        public bool WasChanged()
        {
            return _folder.Alias != IniObj.Alias || _folder.Path != IniObj.Path;
        }

        /// <summary>
        /// Shows the dialog for a new folder; the folder is the second item of the result.
        /// </summary>
        public static Tuple<DialogResult, TargetFolderView> ShowDialogAddNew(List<TargetFolderView> source,
            TargetFolderView folder, Icon icon, IFolderTagService folderTagService = null)
        {
            using (var frm = new frmFolder(folder, source, folderTagService))
            {
                frm.Text = "Новая папка";
                if (icon != null)
                    frm.Icon = icon;
                return new Tuple<DialogResult, TargetFolderView>(frm.ShowDialog(), folder);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!_controller.Save())
            {
                MsgBoxHelper.MsgExclam(String.Join(Environment.NewLine, _controller.Errs));
                return;
            }
            if (_folderTagService != null)
                _folder.Tags = clbTags.CheckedItems.Cast<DropDownCheckListItem>().Select(i => (int)i.Value).ToList();
            else if (_folder.Tags == null)
                _folder.Tags = new List<int>();
            DialogResult = DialogResult.OK;
        }
    }
}
