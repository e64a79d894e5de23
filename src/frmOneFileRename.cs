using System;
using System.IO;
using System.Windows.Forms;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    /// <summary>
    /// Renames one file of the folder: the name and the extension (with its dot) are edited
    /// apart. "Переименовать" renames the file on disk and closes with OK; when the rename fails
    /// the error is shown and the dialog stays.
    /// </summary>
    public partial class frmOneFileRename : Form
    {
        private readonly string _dirPath;
        private readonly string _sourceFileName;

        public frmOneFileRename(string dirPath, string name, string ext)
        {
            InitializeComponent();

            _dirPath = dirPath;
            _sourceFileName = name + ext;
            txtName.Text = name;
            txtExt.Text = ext;
        }

        public string GetTargetFileName()
        {
            return txtName.Text + txtExt.Text;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MsgBoxHelper.MsgExclam("Введите имя файла!");
                return;
            }

            try
            {
                if (GetTargetFileName() != _sourceFileName)
                {
                    File.Move(Path.Combine(_dirPath, _sourceFileName), Path.Combine(_dirPath, GetTargetFileName()));
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBoxHelper.MsgErr(ex);
            }
        }
    }
}
