/*
 * Renames files in place within the source folder, taking each new name from an injected
 * IOneFileRenamer. Modify needs operation data and runs RenameMovier. In a finally block it copies
 * the logs, messages and FilesAfter, so partial results survive a throw. FilesAfter has one entry
 * per input file, in input order: the new name on success and the old name on failure, so later
 * steps see the names that are actually on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FilePageNavigator.Operations
{
  /// <summary>
  /// Операция переименования файлов
  /// </summary>
  [Serializable]
  public class RenameOperation : OperationBase
  {
    IOneFileRenamer _fileRenamer;

    public RenameOperation(string dirName, IOneFileRenamer fileRenamer)
      : base(dirName)
    {
      Name = "Переименовать";
      _fileRenamer = fileRenamer;
    }

    public override void Modify()
    {
      if (!OperDataExists())
      {
        return;
      }

      // A new worker is built on each Modify call, so FilesAfter and the counts start fresh.
      var movier = new RenameMovier(Name, SourceFolder, FilesBefore, _fileRenamer);

      try
      {
        movier.Move();
      }
      finally
      {
        ResultLogs = movier.ResultLogs;
        ResultMsgs = movier.ResultMsgs;
        FilesAfter = movier.FilesAfter;
      }
    }

    private class RenameMovier : Worker
    {
      IOneFileRenamer _fileRenamer;

      public RenameMovier(string operName, string sourceFolder, IEnumerable<string> fileBefore, IOneFileRenamer fileRenamer)
        : base(operName, sourceFolder, fileBefore)
      {
        _fileRenamer = fileRenamer;        
        FilesAfter = new List<string>();        
      }

      public void Move()
      {        
        foreach (var file in _fileBefore)
        {
          try
          {
            // GetTargetFileName is called again for the log and for FilesAfter, so it must return
            // the same name each time for the records to match the renamed file.
            var fileNewPath = Path.Combine(_sourceFolder, _fileRenamer.GetTargetFileName(file));
            File.Move(Path.Combine(_sourceFolder, file), fileNewPath);
            _fileInDirCount++;
            var resFile = new ResultLogInfoDetailInFolderRename("Переименовано - " + _fileRenamer.Name, file, _fileRenamer.GetTargetFileName(file), _sourceFolder);
            AddLog(resFile);
            FilesAfter.Add(_fileRenamer.GetTargetFileName(file));
          }
          catch (Exception exc)
          {
            // On failure the old name goes to FilesAfter, keeping the list the same length and
            // order as FilesBefore.
            FixError(exc, file, "исходная", _sourceFolder);
            FilesAfter.Add(file);
          }
        }
        // Only the count of renamed files is reported; failures appear as error logs.
        AddMessage(new ResultMessageInfoCount(_fileInDirCount));
      }

      public List<string> FilesAfter { get; private set; }
    }
  }
}
