/*
 * Per-file result entries, each giving a user-facing line (GetMessage) and a log line with a level
 * tag (GetLog). An entry is built with an operation name and a file. Fix then stamps it with the
 * current time and the source folder, so the source folder in the text is empty until Fix has run.
 * Info, warning and error subclasses fix the LogLevel. The in-folder variants add a destination
 * folder and the rename variant adds the new file name. Each variant builds its text with its own
 * private GetMessageCore.
 */
using System;
using AK.Utility;

namespace FilePageNavigator.Operations
{
  /// <summary>
  /// Результат выполнения для отображения пользователю
  /// </summary>
  public abstract class ResultLogBase
  {
    protected string _operName;
    protected string _file;
    protected DateTime _dtLog;
    protected string _sourceFolder;

    public ResultLogBase(string operName, string file)
    {
      _operName= operName;
      _file=file;
    }

    /// <summary>
    /// Called after the entry is created, to set when it was logged and which source folder the
    /// text refers to.
    /// </summary>
    public virtual void Fix(string sourceFolder)
    {
      _dtLog = DateTime.Now;
      _sourceFolder = sourceFolder;
    }
    
    public DateTime DtLog
    {
      get { return _dtLog; }
    }

    public string File
    {
      get { return _file; }
    }

    public abstract string GetMessage();
  }

  /// <summary>
  /// Warning-level entries; Level is a fixed value, not stored per instance.
  /// </summary>
  internal abstract class ResultLogWarnBase : ResultLogBase
  {
    public ResultLogWarnBase(string operName, string file):base(operName,file)
    { }    

    public LogLevel Level
    {
      get { return LogLevel.WARNING; }
    }
  }

  internal abstract class ResultLogInfoBase : ResultLogBase
  {
    public ResultLogInfoBase(string operName, string file)
      : base(operName, file)
    { }

    public LogLevel Level
    {
      get { return LogLevel.INFO; }
    }
  }

  /// <summary>
  /// Warning with an optional destination. When folderPath is null the text drops the "в
  /// &lt;folder&gt;" part.
  /// </summary>
  internal class ResultLogWarnDetailInFolder : ResultLogWarnBase, IResultLog, IResult
  {
    private string _folderPath;

    public ResultLogWarnDetailInFolder(string operName, string file, string folderPath)
      : base(operName, file)
    {
      _folderPath = folderPath;
    }

    public string GetLog()
    {
      // Example: " [WARNING]    <operName>: a.txt из src в dst".
      return " [WARNING]    " + string.Format("{0}: {1}", _operName, GetMessageCore());
    }

    public override string GetMessage()
    {
      return "    " + string.Format("{0}: {1}", _operName, GetMessageCore());
    }

    private string GetMessageCore()
    {
      if (_folderPath != null)
      {
        return string.Format("{0} из {1} в {2}", _file, _sourceFolder, _folderPath);
      }
      else
      {
        return string.Format("{0} из {1}", _file, _sourceFolder);
      }
    }

  }

  /// <summary>
  /// Folder-level info entry with no file. The operation name fills the subject slot of the core
  /// text and msgName comes first.
  /// </summary>
  internal class ResultLogInfoInFolder : ResultLogInfoBase, IResultLog
  {
    private string _folderPath;
    private string _msgName;

    public ResultLogInfoInFolder(string operName, string folderPath, string msgName)
      : base(operName, null)
    {
      _folderPath = folderPath;
      _msgName = msgName;
    }

    public string GetLog()
    {
      return " [INFO]    " + string.Format("{0}: {1}", _msgName, GetMessageCore());
    }

    public override string GetMessage()
    {
      return "    " + string.Format("{0}: {1}", _msgName, GetMessageCore());
    }

    private string GetMessageCore()
    {
      if (_folderPath != null)
      {
        return string.Format("{0} из {1} в {2}", _operName, _sourceFolder, _folderPath);
      }
      else
      {
        return string.Format("{0} из {1}", _operName, _sourceFolder);
      }
    }
  }

  /// <summary>
  /// Info entry for a file acted on within the source folder; includeOper adds the lowercased
  /// operation name after "успешно:".
  /// </summary>
  internal class ResultLogInfoDetail : ResultLogInfoBase, IResultLog
  {
    private bool _includeOper = false;
        
    public ResultLogInfoDetail(string operName, string file, bool includeOper)
      : base(operName,file)
    {
      _includeOper = includeOper;
    }

    public ResultLogInfoDetail(string operName, string file)
      : this(operName, file, false)
    {}
    
    public virtual string GetLog()
    {
      return " [INFO]    " + string.Format("{0}: {1} в {2}", _operName, _file, _sourceFolder);
    }

    private string GetMessageCore()
    {
      return string.Format("{0} в {1}", _file, _sourceFolder);
    }

    public override string GetMessage()
    {
      if (!_includeOper)
      {
        return "    успешно: " + GetMessageCore();
      }
      else
      {
        return "    успешно: " + _operName.ToLower() + ": " + GetMessageCore();
      }
    }
  }

  /// <summary>
  /// Info entry for a file moved from the source folder into folderPath. It keeps its own
  /// _includeOper and GetMessageCore, used by its GetMessage and GetLog overrides.
  /// </summary>
  internal class ResultLogInfoDetailInFolder : ResultLogInfoDetail, IResultLog
  {
    private string _folderPath;

    public ResultLogInfoDetailInFolder(string operName, string file, string folderPath)
      : this(operName, file, folderPath, false)
    { }

    private bool _includeOper = false;

    public ResultLogInfoDetailInFolder(string operName, string file, string folderPath, bool includeOper)
      : base(operName, file)
    {
      _folderPath = folderPath;
      _includeOper = includeOper;
    }

    public override string GetLog()
    {
      return " [INFO]    " + string.Format("{0}: {1}", _operName, GetMessageCore());
    }

    private string GetMessageCore()
    {
      return string.Format("{0} из {1} в {2}", _file, _sourceFolder, _folderPath);
    }

    public override string GetMessage()
    {
      if (!_includeOper)
      {
        return "    успешно: " + GetMessageCore();
      }
      else
      {
        return "    успешно: " + _operName.ToLower() + ": " + GetMessageCore();
      }
    }
  }

  /// <summary>
  /// Rename entry. Only GetLog is overridden, so GetLog shows the old and new names, while
  /// GetMessage still uses the base in-folder text with folderPath.
  /// </summary>
  internal class ResultLogInfoDetailInFolderRename : ResultLogInfoDetailInFolder, IResultLog
  {
    private string _newFile;
    public ResultLogInfoDetailInFolderRename(string operName, string file, string newFile, string folderPath)
      : base(operName, file, folderPath)
    {
      _newFile = newFile;
    }

    public override string GetLog()
    {
      return " [INFO]    " + string.Format("{0}: {1}", _operName, GetMessageCore());
    }

    private string GetMessageCore()
    {
      // Example: "в src из old.txt в new.txt".
      return string.Format("в {0} из {1} в {2}", _sourceFolder, _file, _newFile);
    }
  }

  internal class ResultLogError : ResultLogBase, IResultLog
  {
    private Exception _exc;
    private string _folderPath;

    /// <summary>
    /// Keeps only the exception's message text. A trailing newline is chopped so the message fits
    /// on one log line, and the stack trace and inner exception are dropped.
    /// </summary>
    public ResultLogError(string operName, string file, Exception exc, string folderPath)
      : base(operName, file)
    {

      var str = string.Empty;
      if (exc.Message.EndsWith(Environment.NewLine))
      {
        str = AK.Utility.StringHelper.Chop(exc.Message, Environment.NewLine);
      }
      else
      {
        str = exc.Message;
      }
      _exc = new Exception(str);
      _folderPath = folderPath;
    }

    public override void Fix(string sourceFolder)
    {
      base.Fix(sourceFolder);
    }

    public string GetLog()
    {
      return " [ERROR]   " + string.Format("{0}: {1}", _operName, GetMessage());
    }

    public override string GetMessage()
    {
      return "    ошибка: " + GetMessageCore();
    }

    private string GetMessageCore()
    {
      // When the failing folder is the source folder itself, the shorter "file в folder" form is
      // used; otherwise the text reads "file из src в dst : message".
      if (_folderPath == _sourceFolder)
      {
        return string.Format("{0} в {1} : {2}", _file, _folderPath, _exc.Message);
      }
      else
      {
        return string.Format("{0} из {1} в {2} : {3}", _file, _sourceFolder, _folderPath, _exc.Message);
      }
    }

    public LogLevel Level
    {
      get { return LogLevel.ERROR; }
    }
  }

}
