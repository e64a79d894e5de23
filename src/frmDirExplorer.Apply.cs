/*
 * Runs each command in the operation grid, in order, against the source folder. Most editing and
 * navigation controls are disabled until every command finishes or one is cancelled. Each
 * command's Modify runs on a worker task with its own cancellation source. Files excluded by copy
 * or move commands are carried forward to later delete or move commands. After the loop, errors go
 * to a message box, info texts to the status label, and result logs to the logger and TxtLog; the
 * command list is then reset or kept, depending on Settings.Default.FixCommands. The same class
 * part also places image popups and switches the file list between small and large images.
 */
using AK.Utility;
using AK.WinForms.Messages;
using AK.WinForms.Utility;
using FilePageNavigator.Extensions;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using FilePageNavigator.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Drawing;
using AK.Data;

namespace FilePageNavigator
{
  public partial class frmDirExplorer : Form
  {
    #region Private event handlers

    /// <summary>
    /// Async void handler: it awaits each command in turn, so the code between awaits runs on the
    /// UI thread while a command runs in the background.
    /// </summary>
    private async void CmdApply_Click( object sender, EventArgs e )
    {
      // Saved before anything changes; at the end only Normal maps to SW.RESTORE, and any other
      // state maps to SW.SHOWMAXIMIZED.
      FormWindowState prevWindowState = WindowState;

      if (dgvOperation.Rows.Count == 0 )
      {
        resultStatusLabel.Text = "Не задано ни одной команды";
        return; //===============================>
      }
      // Running thumbnail loads are cancelled before any command starts.
      if (IsThumbnailTaskRunning())
        CancelAllThumbnailTasks();

      resultStatusLabel.Text = string.Empty;

      var resultMsgs = new List<IResultMessage>();
      var resultTexts = new List<string>();
      List<Tuple<string, List<IResultLog>>> resultLogs = new List<Tuple<string, List<IResultLog>>>();
      List<string> missedOpers = new List<string>();
      int rowsCount = 0;
      // First pass only checks each command's data. OperDataExistsText returns a flag and the text
      // of what is missing, and rowsCount gives the 1-based position, so a third row missing data
      // is reported as the 3rd command.
      foreach (DataGridViewRow dgvRow in dgvOperation.Rows)
      {
        var curOp = (OperationBase)dgvRow.DataBoundItem;
        var operdatacheckResult = curOp.OperDataExistsText();
        rowsCount++;
        if (!operdatacheckResult.Item1)
          missedOpers.Add(string.Format("Для {0}-ой команды не заданы {1}.", rowsCount, operdatacheckResult.Item2));
      }
      if (missedOpers.Count > 0)
      {
        var warnMsg = StringHelper.GetJoinedString(Environment.NewLine, missedOpers.ToArray()) + Environment.NewLine +  "Выполнять эти команды";
        warnMsg += Environment.NewLine + "(OK - выполнять, " + Environment.NewLine + "Отмена - вернуться к списку команд и задать параметры)";
        // Choosing Cancel returns before any control is disabled, so nothing has to be restored.
        if (MsgBoxHelper.QuestionSimpleOkCancel(warnMsg) == DialogResult.Cancel)
          return; //===============================>
      }

      // Receives cancel notes and exception messages during the run, and afterwards every
      // collected result log entry.
      SimpleLogger currentLogger = new SimpleLogger(true);
      // Stays null until a copy or move command reports ExcludeFiles; after that it accumulates
      // across the following commands.
      List<string> resultExcludeFiles = null;
      // Set when a command is cancelled; it ends the loop and selects the cancel status text
      // afterwards.
      bool cancel = false;
      ucCltxtWinFilterFileName.Enabled = false;
      toolStripButtonCancel.Visible = true;
      ucFolderDlgSource.Enabled = false;
      cmdShowFavor.Enabled = false;
      dgvOperation.Enabled = false;
      _ucContainer.SetEnabled( false );
      btnRefresh.Enabled = false;
      toolStripButtonShowTargets.Enabled = false;
      toolStripDropDownButtonNewOperation.Enabled = false;
      toolStripButtonEditOper.Enabled = false;
      toolStripButtonDelete.Enabled = false;
      toolStripButtonApply.Enabled = false;
      toolStripButtonCancelThumbnail.Enabled = false;
      toolStripButtonDetail.Enabled = false;
      toolStripButtonThumbnail.Enabled = false;
      // применяются на панели быстрого доступа
      bool isFwdEnable = toolStripSplitButtonNavForward.Enabled;
      // The navigation buttons keep their prior states so the finally block can restore them
      // exactly, instead of simply enabling them.
      bool isBackEnable = toolStripSplitButtonNavBack.Enabled;
      toolStripSplitButtonNavForward.Enabled = false;
      toolStripSplitButtonNavBack.Enabled = false;
      // применяются на панели быстрого доступа - только в файловом окне
      toolStripButtonGroupOpen.Enabled = false;
      toolStripButtonGroupRename.Enabled = false;

      // File rows are greyed for the duration of the run and set back to ControlText in the
      // finally block.
      foreach (DataGridViewRow dgvRow in selGrid.DataGrid.Rows)
      {
        dgvRow.DefaultCellStyle.ForeColor = Color.LightGray;
      }
      string prevAppliedDirPath;
      // The source path at the start of the run; after the run it is compared with PrevPath to
      // tell whether the folder shown is still the one the commands ran on.
      CurSourcePath= prevAppliedDirPath = ucFolderDlgSource.PrevPath;
      List<LogLevel> includeLogLevels = new List<LogLevel>();
      includeLogLevels.Add( LogLevel.INFO );
      // The builder takes the levels it includes: the per-command status text lists the INFO
      // messages, while the ERROR messages are collected for the error box below.
      var resultMsgsBuilder = new ResultMessageTextBuilder<OperationBase>( includeLogLevels, new DefPrefixProvider() );
      // Index of the last selected file row, reused after RefreshFiles to restore the selection.
      int currLastSelectedIndexInFileGrid = selGrid.DataGrid.GetLastSelectedIndex();
      #region Apply commands
      try
      {
        // Cleared in the finally block, so it is reset even when an exception escapes the loop.
        _applyState.IsApplying = true;

        foreach (DataGridViewRow curDataGridViewRow in dgvOperation.Rows)
        {
          // Making the row current and calling the selection handler directly shows this command's
          // details while it runs.
          dgvOperation.CurrentCell = curDataGridViewRow.Cells["Name"];
          dgvOperation.CurrentRow.Selected = true;
          operStripStatusLabel.Text = (string)curDataGridViewRow.Cells["Name"].Value;
          dgvOperation_SelectionChanged( this, EventArgs.Empty );
          var curOper = (OperationBase)curDataGridViewRow.DataBoundItem;
          operFilesProgressBar.Maximum = curOper.FilesBefore.Count;
          operFilesProgressBar.Value = 0;
          // The command runs on a worker thread: its progress reaches the status bar through
          // Invoke, and its folder is kept for the cancel log; both go after the command.
          curOper.AfterFileProcessed += ApplyProgressChanged;
          curOper.FilesProcessRestart += ApplyDirPathChanged;

          // _inClearSelection is true only while ClearSelection runs.
          _inClearSelection = true;
          selGrid.DataGrid.ClearSelection();
          _inClearSelection = false;
          // Only delete and move commands receive the accumulated list, and only after an earlier
          // copy or move produced one. For example, if a copy left ExcludeFiles = [a.txt], a later
          // delete gets [a.txt].
          if ( curOper.GetType() == typeof( DelOperation ) || curOper.GetType() == typeof( MoveOperation ) )
          {
            if ( resultExcludeFiles != null )
            {
              curOper.ExcludeFiles = resultExcludeFiles;
            }
          }
          try
          {
            try
            {
              // A new source for each command, stored in _cts and also handed to the command
              // through Cts; it is disposed in the finally block below.
              _cts = new CancellationTokenSource();
              curOper.Cts = _cts;
              // Apply runs off the UI thread. The progress bar maximum is taken from
              // FilesBefore.Count.
              await Task.Run( () => curOper.Modify() );
            }
            catch ( OperationCanceledException )
            {
              if ( curOper.ResultLogs != null )
              {
                var res = new ResultLogInfoInFolder( curOper.Name,
                                                     curOper.GetType() ==
                                                     typeof(DelOperation)
                                                       ? null
                                                       : CurAppliedDirPath,
                                                     "Выполнение команды было отменено" );
                res.Fix( prevAppliedDirPath );
                curOper.ResultLogs.Add( res );
              }
              else
                currentLogger.WriteFormattedLog( DateTime.Now, LogLevel.INFO,
                                                 string.Format(
                                                   "Выполнение команды '{0}' было отменено",
                                                   curOper.Name ) );
              SetStatusBarText( string.Format( "Выполнение команды '{0}' было отменено",
                                               curOper.Name ) );
              // The loop stops only after this command's messages and logs have been collected
              // further down.
              cancel = true;
            }
            catch ( Exception ex )
            {
              // Any other exception is logged and shown, and the loop continues with the next
              // command.
              currentLogger.WriteFormattedLog( DateTime.Now, ex.Message );
              SetStatusBarText( String.Format( "Ошибка выполнения команды {0}: {1}:",
                                               curOper.Name, ex.Message ) );
            }
          }
          finally
          {
            // Runs on success, cancel and error alike, so the progress handlers are always
            // detached from the command.
            _cts.Dispose();
            curOper.AfterFileProcessed -= ApplyProgressChanged;
            curOper.FilesProcessRestart -= ApplyDirPathChanged;
          }
          // Copy and move exclusions merge into resultExcludeFiles, and Distinct drops repeats.
          // For example, [a, b] followed by [b, c] gives [a, b, c].
          if (curOper.GetType() == typeof(CopyOperation) || curOper.GetType() == typeof(MoveOperation))
          {
            if (curOper.ExcludeFiles != null)
            {
              if (resultExcludeFiles == null)
              {
                resultExcludeFiles = curOper.ExcludeFiles;
              }
              else
              {
                resultExcludeFiles.AddRange(curOper.ExcludeFiles);
                resultExcludeFiles = resultExcludeFiles.Distinct().ToList();
              }
            }
          }
          if (curOper.ResultMsgs != null
              && curOper.ResultMsgs.Count > 0)
          {
            // Only error messages are kept for the message box. A command that has info messages
            // contributes one status text built from all of its messages.
            resultMsgs.AddRange( curOper.ResultMsgs.Where( IsErrorMessage ) );
            if ( curOper.ResultMsgs.Where( IsInfoMessage ).Select( GetResultMessageText ).Count() > 0 )
            {
              var msgText = resultMsgsBuilder.GetMsgText( curOper.ResultMsgs, curOper );
              resultTexts.Add( msgText );
            }
          }
          // Logs stay grouped under the command name for the TxtLog text below.
          if ( curOper.ResultLogs != null && curOper.ResultLogs.Count > 0 )
            resultLogs.Add( new Tuple<string, List<IResultLog>>( curOper.Name, curOper.ResultLogs ) );

          if ( cancel )
            break;
        }
      }
      finally
      {
        // Runs even if a command throws past the inner handlers, so the form never stays disabled.
        toolStripButtonCancel.Visible = false;
        ucFolderDlgSource.Enabled = true;
        _ucContainer.SetEnabledAll( true );
        ucCltxtWinFilterFileName.Enabled = true;
        selGrid.Enabled = true;
        dgvOperation.Enabled = true;
        cmdShowFavor.Enabled = true;
        btnRefresh.Enabled = true;
        toolStripButtonShowTargets.Enabled = true;
        toolStripDropDownButtonNewOperation.Enabled = true;
        toolStripButtonApply.Enabled = true;
        toolStripButtonCancelThumbnail.Enabled = true;
        toolStripButtonDetail.Enabled = true;
        toolStripButtonThumbnail.Enabled = true;
        // применяются на панели быстрого доступа
        toolStripSplitButtonNavForward.Enabled = isFwdEnable;
        toolStripSplitButtonNavBack.Enabled = isBackEnable;
        // применяются на панели быстрого доступа - только в файловом окне
        toolStripButtonGroupOpen.Enabled = true;
        toolStripButtonGroupRename.Enabled = true;

        operStripStatusLabel.Text = string.Empty;
        foreach (DataGridViewRow dgvRow in selGrid.DataGrid.Rows)
        {
          dgvRow.DefaultCellStyle.ForeColor = SystemColors.ControlText;
        }
        CurSourcePath = null;
        _applyState.IsApplying = false;
        // Progress bar and operation labels are hidden once the run ends.
        operFilesProgressBar.Visible = operFilesStatusLabel.Visible = operStripStatusLabel.Visible = false;
      } //finally
      #endregion Apply commands

      if ( resultMsgs.Count > 0 )
      {
        MsgBoxHelper.MsgErr( resultMsgs.GetResultMessage() );
      }
      // Every log entry from every command, flattened into one list.
      var allLogs = resultLogs.SelectMany( t => t.Item2 ).ToList();
      // Files are refreshed only when some command produced info text and the displayed folder is
      // unchanged; otherwise the saved index would point into another folder's list.
      if (resultTexts.Count > 0)
      {
        resultStatusLabel.Text = StringHelper.GetJoinedString("; ", resultTexts.ToArray());
        // чтоб, если были перейдены в другую папку, не делать RefreshFiles() - не наш _lastSelectedFileIndexForLastPath
        if (prevAppliedDirPath == ucFolderDlgSource.PrevPath)
        {
          RefreshFiles(currLastSelectedIndexInFileGrid);
          selGrid.DataGrid.SetSelectedIndex(currLastSelectedIndexInFileGrid);
        }
      }
      else
      {
        if (cancel)
        {
          resultStatusLabel.Text = "Выполнение команд было отменено";
          // After a cancel, the files are refreshed only when more than one log entry was
          // collected across all commands.
          if (allLogs.Count > 1)
          {
            // чтоб, если были перейдены в другую папку, не делать RefreshFiles() - не наш _lastSelectedFileIndexForLastPath
            if (prevAppliedDirPath == ucFolderDlgSource.PrevPath)
            {
              RefreshFiles(currLastSelectedIndexInFileGrid);
              selGrid.DataGrid.SetSelectedIndex(currLastSelectedIndexInFileGrid);
            }
          }
        }
        else
        {
          resultStatusLabel.Text = "Не выполнено ни одной команды";
        }
      }
      if (allLogs.Count > 0)
      {
        foreach (var item in allLogs)
        {
          currentLogger.WriteFormattedLog(item.DtLog, item.GetLog());
        }
        string resultText = string.Empty;
        // TxtLog gets one block per command: its name, one line per log entry, then a blank line.
        foreach (var pair in resultLogs)
        {
          resultText += pair.Item1 + Environment.NewLine;
          resultText += StringHelper.GetJoinedString(Environment.NewLine, pair.Item2.Select(t => t.GetLog()).ToArray())
            + Environment.NewLine + Environment.NewLine;
        }
        TxtLog.Text = resultText;
      }
      // Without FixCommands, the command list is replaced by a fresh data source and the log is
      // shown. With it, the commands stay and their exclusions, logs and messages are cleared, so
      // the next run starts empty.
      if (!Settings.Default.FixCommands)
      {
        if (dgvOperation.DataSource != null)
        {
          dgvOperation.DataSource = null;
          EnsureOperationDataSourceExists();
        }
        if (_ucContainer != null)
        {
          _ucContainer.HideAndReset();
        }
        selGrid.ResetSelection(_source);
        // The refresh above greyed the files of the moves and deletes before the last command.
        ManageNotAccessableFiles();
        _ucContainer.AddControl(TxtLog);
        _afterApply = true;
      }
      else
      {
        // CurrentRow is the last row made current inside the loop, so the menu state follows the
        // last command that ran.
        var curOper = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;
        SetOperMenuEnableStateAfterOperSelection(curOper);
        foreach (var dgvRow in dgvOperation.Rows)
        {
          var oper = (OperationBase)((DataGridViewRow)dgvRow).DataBoundItem;
          oper.ExcludeFiles = null;
          oper.ResultLogs = null;
          oper.ResultMsgs = null;
        }
      }

      // A window that was minimized before the run also comes back maximized, because only Normal
      // maps to RESTORE.
      SW nextState = prevWindowState == FormWindowState.Normal ? SW.RESTORE : SW.SHOWMAXIMIZED;
      Windows.ActivateMainWindow(nextState);

    }

    /// <summary>
    /// Sets the label and position first and then awaits the image. The popup is used only if it
    /// still refers to the same file when the image arrives.
    /// </summary>
    private async Task ShowImagePopup(string text, Task<Image> imgTask, int x, int y, string fullFilePath)
    {
      HideTooltip();
      var position = new Point(x, y);
      PopupPanel.ItemLabel.Text = text;
      position = TransformPopupPosition(position, PopupPanel);
      Image img = null;
      try
      {
        // A failed image task is ignored: img stays null and the large system icon is used
        // instead.
        img = await imgTask;
      }
      catch (Exception ex)
      {

      }
      // завершилась асинхронная задача (не для всех типов файлов мы получим миниатюру - долго!); примем ее результат
      // (проверим что мы еще в этом окне)
      if (PopupPanel.FullFilePath != fullFilePath)
        return; //===========================> 

      // A null image, whether from failure or a missing thumbnail, falls back to
      // LargeSystemImageProvider.
      if (img == null)
      {
        var provider = new LargeSystemImageProvider();
        img = provider.CreateThumbnail(fullFilePath, new Size());
      }
      try
      {
        // The popup may have been disposed while the image was awaited.
        if (PopupPanel.IsDisposed || PopupPanel.Disposing)
          return; //=============================================>
        PopupPanel.SetIcon(img, PopupPanel.IconTicket);
        // The check uses the transformed popup position in screen terms against the form's
        // bounds. A popup that would fall outside the window is not shown.
        if (Form.ActiveForm == this)
        {
          // Compares the transformed position with the form's bounds. For example, with Left = 100
          // and Width = 800, a popup at X = 950 is not shown.
          if (position.X > Left && position.X < (Left + Width) && position.Y > Top && position.Y < (Top + Height))
            PopupPanel.Show(position);
        }
      }
      catch (Exception ex)
      {

      }

    }

    #endregion Private event handlers

    #region Private data and methods

    /// <summary>
    /// Switching view sets the image size of the checked button and cancels any running thumbnail
    /// loads before the files are redrawn. This is skipped while loading, or when ManageCheckedItems rejects the
    /// button.
    /// </summary>
    private async void ManageCheckedItemsAndUpdateFilesList(object sender, EventArgs e)
    {
      if (_isLoading)
        return;
      ToolStripButton cmd = (ToolStripButton)sender;
      if (!ManageCheckedItems(cmd))
        return;
      // Only the thumbnail button selects Large; any other button selects Small.
      _imageSizeMode = cmd == toolStripButtonThumbnail ? ImageSizeMode.Large : ImageSizeMode.Small;
      try
      {
        // Exceptions while cancelling are ignored, so the view switch still goes ahead.
        if (IsThumbnailTaskRunning())
          CancelAllThumbnailTasks();
      }
      catch (Exception ex)
      {

      }
      // Redraws the file list with the image size chosen above.
      await SetImagesFilesView();
    }

    #endregion Private data and methods
  }
}
