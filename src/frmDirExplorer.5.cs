using System;
using System.Windows.Forms;
using System.Diagnostics;
using AK.WinForms.Messages;
using AK.Utility;
using System.IO;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        private void toolStripButtonExplore_Click(object sender, EventArgs e)
        {
            try
            {
                // PrevPath of the source folder control is the folder that gets opened or
                // reported; when it is absent, the user is warned instead of Process.Start
                // failing.
                string sPath = ucFolderDlgSource.PrevPath;
                if (Directory.Exists(sPath))
                {
                    // Passing a directory path to Process.Start opens it in the system file
                    // browser.
                    Process.Start(sPath);
                }
                else
                {
                    MsgBoxHelper.MsgExclam(String.Format("Директория {0} не существует!", sPath));
                }
            }
            catch (Exception)
            {

            }
        }

        private async void toolStripButtonShowStatFilter_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form releases its own handles after the designer components are disposed.
            base.Dispose(disposing);
        }
    }
}
