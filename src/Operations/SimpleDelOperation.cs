/*
 * Deletes files through the shared flow of DelOperationBase with a deleter that logs each removed
 * file as "Удалено". Modify builds the deleter and runs the inherited Modify(deleter). It then
 * copies WasDeleted so callers can tell whether deletion went ahead. Per-file work goes through
 * SimpleOneFileDeleter to the worker's DelFile. A summary message is added only when Delete
 * reports that deletion happened.
 */
using System;
using System.Collections.Generic;

namespace FilePageNavigator.Operations
{
  /// <summary>
  /// Удаление файлов
  /// </summary>
  [Serializable]
  class SimpleDelOperation : DelOperationBase
  {
    /// <summary>
    /// This constructor always asks for confirmation.
    /// </summary>
    public SimpleDelOperation(string dirName) : base(dirName, true)
    { }

    public SimpleDelOperation(string dirName, bool needConfirm) : base(dirName, needConfirm)
    { }

    public override void Modify()
    {
      var deleter = new SimpleDeleter(Name, SourceFolder, FilesBefore, NeedConfirm);

      Modify(deleter);

      // Read only after Modify(deleter) returns, so an exception leaves WasDeleted unchanged.
      WasDeleted = deleter.WasDeleted;
    }

    public bool WasDeleted { get; private set; }
    
    private class SimpleDeleter : DeleterBase
    {
      public SimpleDeleter(string operName, string sourceFolder, IEnumerable<string> fileBefore, bool needConfirm) 
        : base(operName, sourceFolder, fileBefore, needConfirm)
      { }

      public override void Delete()
      {
        IOneFileDeleter fileDel = GetOneFileDeleter();
        // The inherited Delete(fileDel) decides whether files were deleted; its result decides
        // whether a summary is added.
        WasDeleted = Delete(fileDel);
        if (WasDeleted)
        {
          AddMessage(fileDel.GetResultMessage());
        }
      }

      public override IOneFileDeleter GetOneFileDeleter()
      {
        return new SimpleOneFileDeleter(this);
      }

      public bool WasDeleted { get; private set; }


      public class SimpleOneFileDeleter : IOneFileDeleter
      {
        OperationBase.Worker _worker;

        public SimpleOneFileDeleter(Worker worker)
        {
          _worker = worker;
        }

        /// <summary>
        /// Static, so every instance shares the same factory; it builds an info entry for each
        /// deleted file.
        /// </summary>
        private static Func<string, IResultLog> _log = f => new ResultLogInfoDetail("Удалено", f);

        private int _omittedFilesCount = 0;

        public bool DelFile(string file)
        {
          return _worker.DelFile(file, _log);
        }

        public IResultMessage GetResultMessage()
        {
          // The count is read from the worker when the message is built, after the loop. The
          // "пропущено" part is left out whenever its count is zero, and the folder reads
          // "исходной".
          return new ResultMessageInfoCountSubCommand(_worker.FileInDirCount,
                                                      "пропущено", _omittedFilesCount);
        }

      }
    }
  }
}
