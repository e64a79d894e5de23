/*
 * Moves the operation's files from its source folder into its first target folder using one of
 * three Movier strategies: move without checks, skip files the target already has, or replace
 * them. Modify hands files excluded by earlier operations to the movier, runs Move, and copies
 * logs and messages back even when Move throws. Each movier walks FilesBefore in order and checks
 * the shared cancellation token before each file. It catches per-file errors so the loop goes on,
 * raises AfterFileProcessed once per file and ends with one summary message. Failed or skipped
 * files collect in the movier's exclude set, which is passed on to later operations when it is not
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AK.Utility;

namespace FilePageNavigator.Operations
{
   /// <summary>
   /// Move operation whose strategy is fixed at construction by the confirmation settings read in
   /// GetMovier.
   /// </summary>
   [Serializable]
  public class MoveOperation : CopyMoveOperation
  {
    public MoveOperation(string dirName)
      : base(dirName)
    {
      // Without a confirmation type the name is fixed, and GetMovier takes the no-check path only
      // if NeedConfirm is false.
      Name = "Переместить";
    }

    public MoveOperation(string dirName, ConfirmType confType)
      : base(dirName, confType)
    {
      // Unlike the other constructor, this one does not set Name directly; it sets _baseName and
      // then calls ChangeName with the confirmation type.
      _baseName = "Переместить, при совпадении";
      ChangeName(confType);
    }

    public override void Modify()
    {
      // With no operation data, no movier is built and ResultLogs, ResultMsgs and ExcludeFiles
      // stay as they were.
      if (!OperDataExists())
      {
        return;
      }

      var movier = GetMovier();

      // Files that failed in earlier operations are handed in, so the movier leaves them in place
      // and counts them as disallowed.
      movier.SetExcludeFiles(ExcludeFiles);
      
      // The finally block keeps the logs and messages gathered so far even when Move throws, for
      // example on cancellation, which is raised outside the per-file catch.
      try
      {
        movier.Move();
      }
      finally
      {
        ResultLogs = movier.ResultLogs;
        ResultMsgs = movier.ResultMsgs;
      }

      //если операция перемещения выполнилась успешно с ошибкой для части файлов, для следующих операций надо запомнить эти файлы
      if (movier.ExcludeFiles != null && movier.ExcludeFiles.Count > 0)
        ExcludeFiles = movier.ExcludeFiles;
    }

    /// <summary>
    /// Builds the movier for this operation; only the first target folder is used, and the same
    /// arguments go to every strategy.
    /// </summary>
    private Movier GetMovier()
    {
      Movier movier = null;

      var targetFolder = TargetFolders.FirstOrDefault();

      // When confirmation is off, NoCheckMovier is chosen whatever ConfType holds.
      if (!NeedConfirm)
      {
        movier = new NoCheckMovier(Name, SourceFolder, FilesBefore, targetFolder);
      }
      else
      {
        switch (ConfType)
        {
          case ConfirmType.CheckNo:
            movier = new CheckNoMovier(Name, SourceFolder, FilesBefore, targetFolder);
            break;
          case ConfirmType.CheckReplace:
            movier = new CheckReplaceMovier(Name, SourceFolder, FilesBefore, targetFolder);
            break;
          default:
            // When confirmation is on, any ConfType other than CheckNo or CheckReplace throws
            // here, before any file is touched.
            throw new NotImplementedException();
        }
      }

      // The movier's events are passed on through the operation's own handlers; the sender is
      // dropped and only the event data goes on.
      movier.AfterFileProcessed += (s, e) => OnAfterFileProcessed(e);
      movier.FilesProcessRestart += (s, e) => OnFilesProcessRestart(e);
      // The operation's cancellation source is shared, so cancelling the operation stops the
      // movier's loop at the next file.
      movier.Cts = Cts;
      return movier;
    }

    /// <summary>
    /// Strategy that replaces files the target already holds. A replaced file is counted both as
    /// moved and as replaced.
    /// </summary>
    private class CheckReplaceMovier : Movier
    {
      public CheckReplaceMovier(string operName, string sourceFolder, IEnumerable<string> fileBefore,
                                TargetFolderView targetFolder)
        : base(operName, sourceFolder, fileBefore, targetFolder)
      { }

      public override void Move()
      {
        int replaced = 0;
        int dissalowed = 0; //недопустимо

        // Raised once with the target path before any file is processed.
        OnFilesProcessRestart(_targetFolder.Path);

        foreach (var file in _fileBefore)
        {
          // Checked outside the try, so cancellation is not logged as a per-file error; it ends
          // Move before the summary message is added.
          Cts.Token.ThrowIfCancellationRequested();
          try
          {
            // A file excluded earlier is not touched. It is logged, counted as disallowed, and
            // still reported through AfterFileProcessed.
            if (_excludeFiles.Contains(file))
            {
              AddLog(new ResultLogInfoDetailInFolder("Пропущено при перемещении, выполнение предыдущей команды произошло с ошибкой или перемещение недопустимо", file, _targetFolder.Path));
              dissalowed++;
              OnAfterFileProcessed(string.Format("пропущено при перемещении из-за ошибки предыдущей команды {0}", file));
            }
            else
            {
              // The file name is joined to the target path as it stands, so it lands under the
              // same relative name it had in the source folder.
              var fileFullDest = Path.Combine(_targetFolder.Path, file);
              // File.Move cannot overwrite, so an existing target is overwritten by a copy and the
              // source deleted after it; if the copy fails, the old target file is kept.
              if (File.Exists(fileFullDest))
              {
                File.Copy(Path.Combine(_sourceFolder, file), fileFullDest, true);
                File.Delete(Path.Combine(_sourceFolder, file));
                AddLog(new ResultLogWarnDetailInFolder("Заменен при перемещении файлом из исходной папки",
                                                        file, _targetFolder.Path));
                // A replaced file goes on to the common tail below, so it also gets the
                // "Перемещено" info log and adds to _fileInDirCount.
                replaced++;
              }
              else
              {
                File.Move(Path.Combine(_sourceFolder, file), fileFullDest);
              }
              _fileInDirCount++;
              AddLog(new ResultLogInfoDetailInFolder("Перемещено", file, _targetFolder.Path));
              OnAfterFileProcessed(string.Format("перемещено {0}", file));
            }
          }
          catch (Exception exc)
          {
            // If the copy succeeded but the delete failed, the target already has the new content
            // while the source file remains; either way the file is excluded from later
            // operations.
            FixError(file, _targetFolder, exc);
            OnAfterFileProcessed(string.Format("ошибка при перемещении {0}", file));
            _excludeFiles.Add(file);
          }
        }

        // Zero counts are left out of the text. For example, 4 moved with 2 replaced and 0 skipped
        // gives "4, заменено 2 в <alias>".
        var data = new List<Tuple<string, int>>();
        data.Add(new Tuple<string, int>("заменено", replaced));
        data.Add(new Tuple<string, int>("пропущено", dissalowed));
        AddMessage(new ResultMessageInfoCountManySubCommands(_fileInDirCount, _targetFolder.Alias, data));
      }

    }

    /// <summary>
    /// Strategy that leaves a file where it is when the target already has one of that name.
    /// </summary>
    private class CheckNoMovier : Movier
    {
      public CheckNoMovier(string operName, string sourceFolder, IEnumerable<string> fileBefore,
                                TargetFolderView targetFolder)
        : base(operName, sourceFolder, fileBefore, targetFolder)
      { }

      public override void Move()
      {
        int skippedCount = 0; //пропущено

        int dissalowed = 0; //недопустимо

        OnFilesProcessRestart(_targetFolder.Path);

        foreach (var file in _fileBefore)
        {
          Cts.Token.ThrowIfCancellationRequested();
          try
          {
            if (_excludeFiles.Contains(file))
            {
              AddLog(new ResultLogInfoDetailInFolder("Пропущено при перемещении, выполнение предыдущей команды произошло с ошибкой или перемещение недопустимо", file, _targetFolder.Path));
              dissalowed++;
              OnAfterFileProcessed(string.Format("пропущено при перемещении из-за ошибки предыдущей команды {0}", file));
            }
            else
            {
              var fileFullDest = Path.Combine(_targetFolder.Path, file);
              // The existence check and the move are separate steps; if the target file appears in
              // between, File.Move throws and the file takes the error path.
              if (!File.Exists(fileFullDest))//если файл не существует в целевой папке - то перемещаем
              {
                File.Move(Path.Combine(_sourceFolder, file), fileFullDest);
                _fileInDirCount++;
                AddLog(new ResultLogInfoDetailInFolder("Перемещено", file, _targetFolder.Path));
                OnAfterFileProcessed(string.Format("перемещено {0}", file));
              }
              else
              {
                AddLog(new ResultLogWarnDetailInFolder("Пропущено при перемещении, файл уже существует", file, _targetFolder.Path));
                skippedCount++;
                // A file skipped because it already exists is also excluded, so later operations
                // treat it the same as a failed one.
                _excludeFiles.Add(file);
                OnAfterFileProcessed(string.Format("пропущено при перемещении, файл уже существует {0}", file));
              }
            }
          }
          catch (Exception exc)
          {
            FixError(file, _targetFolder, exc);
            OnAfterFileProcessed(string.Format("ошибка при перемещении {0}", file));
            _excludeFiles.Add(file);
          }
        }

        // Example: 3 moved, 1 already present, 0 disallowed gives "3, пропущено при перемещении 1
        // в <alias>".
        var data = new List<Tuple<string, int>>();
        data.Add(new Tuple<string, int>("пропущено при перемещении", skippedCount));
        data.Add(new Tuple<string, int>("пропущено потому что недопустимо", dissalowed));
        AddMessage(new ResultMessageInfoCountManySubCommands(_fileInDirCount, _targetFolder.Alias, data));
      }
    }

    /// <summary>
    /// Strategy that moves without checking the target first.
    /// </summary>
    private class NoCheckMovier : Movier
    {

      public NoCheckMovier(string operName, string sourceFolder, IEnumerable<string> fileBefore,
                                TargetFolderView targetFolder)
        : base(operName, sourceFolder, fileBefore, targetFolder)
      { }

      public override void Move()
      {
        int dissalowed = 0; //недопустимо

        OnFilesProcessRestart(_targetFolder.Path);

        foreach (var file in _fileBefore)
        {
          Cts.Token.ThrowIfCancellationRequested();
          try
          {
            if (_excludeFiles.Contains(file))
            {
              AddLog(new ResultLogInfoDetailInFolder("Пропущено при перемещении, выполнение предыдущей команды произошло с ошибкой или перемещение недопустимо", file, _targetFolder.Path));
              dissalowed++;
              OnAfterFileProcessed(string.Format("пропущено при перемещении из-за ошибки предыдущей команды {0}", file));
            }
            else
            {
              var fileFullDest = Path.Combine(_targetFolder.Path, file);
              // File.Move does not overwrite, so an existing target file throws here and the file
              // goes through FixError and into the exclude set.
              File.Move(Path.Combine(_sourceFolder, file), fileFullDest);
              _fileInDirCount++;
              var resFile = new ResultLogInfoDetailInFolder("Перемещено", file, _targetFolder.Path);
              AddLog(resFile);

              OnAfterFileProcessed(string.Format("перемещено {0}", file));
            }
          }
          catch (Exception exc)
          {
            FixError(file, _targetFolder, exc);
            OnAfterFileProcessed(string.Format("ошибка при перемещении {0}", file));
            _excludeFiles.Add(file);
          }
        }
        // Only the disallowed count is reported, and it is left out of the text when it is zero.
        AddMessage(new ResultMessageInfoCountSubCommand(_fileInDirCount, _targetFolder.Alias, "пропущено", dissalowed));
      }
    }

  }
}
