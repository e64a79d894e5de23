/*
 * Handles two toolbar actions on the explorer form: opening the folder picker's last path, and
 * showing or hiding the opened-files filter panel. Showing the panel builds a manager from the
 * opened-file statistics of that folder and applies the combo box's date type to the grid. Hiding
 * it drops the manager and resets the row colours.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using AK.WinForms.Messages;
using AK.Utility;
using System.IO;
using System.Drawing;
using System.Linq;
using FilePageNavigator.Extensions;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        private void toolStripButtonExplore_Click(object sender, EventArgs e)
        {
            try
            {
                string sPath = ucFolderDlgSource.PrevPath;
                // Only an existing folder reaches Process.Start; any exception, from either
                // branch, ends in an error box instead of escaping the handler.
                if (Directory.Exists(sPath))
                {
                    Process.Start(sPath);
                }
                else
                {
                    MsgBoxHelper.MsgExclam(String.Format("Директория {0} не существует!", sPath));
                }
            }
            catch (Exception ex)
            {
                ex.MsgErr();
            }
        }

        private async void toolStripButtonShowStatFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The button shows the panel of the opened-files filter; while it is shown, the files of
            // the folder that were opened are coloured by the dates chosen in it.
            pnSelGridBottom.Visible = toolStripButtonShowStatFilter.Checked;
            toolStripButtonShowStatFilter.ToolTipText = (pnSelGridBottom.Visible ? "Скрыть " : "Показать ") + OPENED_FILES_FILTER_CORE;
            if (pnSelGridBottom.Visible)
            {
                var statSource = await _statHolder.GetStatSourceAsync();
                // Statistics are matched to the folder by exact string equality of DirPath, so the
                // same folder written differently is not matched.
                var openDates = await statSource.Where(fsv => fsv.DirPath == ucFolderDlgSource.PrevPath).ToList().GroupByOpenDateAsync();
                // A fresh manager is built on every show, so dates reflect the statistics at that
                // moment.
                _openedFilesManager = new OpenedFilesManager(openDates);
                _dataGridPropsDepend.OnOpenedFilesDatesType(_openedFilesManager, OpenedFilesDatesToTypeHolder.GetFromComboBox(cmbOpenDateType));
            }
            else
            {
                _openedFilesManager = null;
                // The predicate is false for every row, so no row stays yellow and all return to
                // the default back colour.
                selGrid.DataGrid.SetRowsBackColor(row => false, selGrid.DataGrid.RowsDefaultCellStyle.BackColor, Color.Yellow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
