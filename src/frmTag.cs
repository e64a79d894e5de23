using System;
using System.Windows.Forms;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    /// <summary>
    /// The name of a folder tag, new or renamed. A name other than the one it opened with must
    /// pass the caller's check.
    /// </summary>
    public partial class frmTag : Form
    {
        private string _iniName;
        private Func<string, Tuple<bool, string>> _check;

        public frmTag(string name, Func<string, Tuple<bool, string>> check)
        {
            InitializeComponent();
            _iniName = name;
            _check = check;
            txtName.Text = name;
            Text = String.IsNullOrEmpty(name) ? "Новый тег" : "Тег";
        }

        public string TagName { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == String.Empty)
            {
                MsgBoxHelper.MsgExclam("Задайте имя тега!");
                return;
            }
            if (name != _iniName)
            {
                var res = _check(name);
                if (!res.Item1)
                {
                    MsgBoxHelper.MsgExclam(res.Item2);
                    return;
                }
            }
            TagName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
