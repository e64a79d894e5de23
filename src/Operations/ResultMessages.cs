/*
 * Summary messages for a whole operation, plus an error message for one file. The count messages
 * build text of the form "<count>[, <name> <n>...] в <folder>". A sub-count is written only when
 * it is greater than zero, and the folder name is "исходной" when none is given. Fix stores the
 * source folder. ResultMessageError instead puts its folder name into the exception's Data and
 * reads it from there when formatting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AK.Utility;

namespace FilePageNavigator.Operations
{
  public class ResultMessageBase
  {
    protected string _sourceFolder;

    public virtual void Fix(string sourceFolder)
    {
      _sourceFolder = sourceFolder;
    }
  }

  public class ResultMessageInfoCount : ResultMessageBase, IResultMessage
  {
    protected int _fileInDirCount;
    protected string _folderName;

    public ResultMessageInfoCount(int fileInDirCount)
      : this(fileInDirCount, "исходной")
    { }
    
    public ResultMessageInfoCount(int fileInDirCount, string folderName)
    {
      _fileInDirCount = fileInDirCount;
      _folderName = folderName;
    }
    
    /// <summary>
    /// Example: count 5 with folder "X" gives "5 в X".
    /// </summary>
    public virtual string GeMessage()
    {
      var sb = new StringBuilder();
      sb.Append(_fileInDirCount);
      sb.Append(" в ");
      sb.Append(_folderName);
      return sb.ToString();
    }

    public LogLevel Level
    {
      get { return LogLevel.INFO; }
    }
  }

  internal class ResultMessageInfoCountManySubCommands : ResultMessageInfoCount
  {
    private IEnumerable<Tuple<string, int>> _subCommandData;

    public ResultMessageInfoCountManySubCommands(int fileInDirCount,
                                                 string folderName,
                                                 IEnumerable<Tuple<string, int>> subCommandData)
      : base(fileInDirCount, folderName)
    {
      _subCommandData = subCommandData;
    }

    /// <summary>
    /// Sub-counts are written in list order, each only when positive. For example, 4 with
    /// [("заменено", 2), ("пропущено", 0)] and folder "X" gives "4, заменено 2 в X".
    /// </summary>
    public override string GeMessage()
    {
      var sb = new StringBuilder();
      sb.Append(_fileInDirCount);

      foreach (var d in _subCommandData)
      {
        if (d.Item2 > 0)
        {
          sb.Append(", ");
          sb.Append(d.Item1);
          sb.Append(" ");
          sb.Append(d.Item2);
        }
      }

      sb.Append(" в ");
      sb.Append(_folderName);


      return sb.ToString();
    }
  }

  internal class ResultMessageInfoCountSubCommand : ResultMessageInfoCount
  {
    private string _subCommandName;
    private int _subCommandCount;

    public ResultMessageInfoCountSubCommand(int fileInDirCount, string subCommandName, int subCommandCount)
      : this(fileInDirCount, "исходной", subCommandName, subCommandCount)
    { }
    
    public ResultMessageInfoCountSubCommand(int fileInDirCount, string folderName, string subCommandName, int subCommandCount)
      : base(fileInDirCount, folderName)
    {
      _subCommandName = subCommandName;
      _subCommandCount = subCommandCount;
    }

    public override string GeMessage()
    {
      var sb = new StringBuilder();
      sb.Append(_fileInDirCount);
      // With a zero sub-count the text is the same as the base form; for example, 3 with
      // ("пропущено", 0) gives "3 в исходной".
      if (_subCommandCount > 0)
      {
        sb.Append(", ");
        sb.Append(_subCommandName);
        sb.Append(" ");
        sb.Append(_subCommandCount);
      }
      sb.Append(" в ");
      sb.Append(_folderName);
      return sb.ToString();
    }
  }

  public class ResultMessageError : ResultMessageBase, IResultMessage
  {
    private Exception _exc;
    private string _folderName;
    protected string _operName;
    protected string _file;

    public ResultMessageError(Exception exc, string operName, string file, string folderName)
    {
      // Only the message is copied into a new exception, so the stored folder name goes into a
      // Data dictionary this class owns.
      _exc = new Exception(exc.Message);
      _folderName = folderName;
      _operName = operName;
      _file = file;
    }

    public override void Fix(string sourceFolder)
    {
      base.Fix(sourceFolder);
      // Call once per instance: Data.Add throws on a key that is already present.
      _exc.Data.Add("folderName", _folderName);
    }

    public string GeMessage()
    {
      // The folder comes from Data, so it appears only after Fix has run.
      return string.Format("{0}: {1} в {2} : {3}", _operName, _file, _exc.Data["folderName"], _exc.Message);
    }

    #region IResultMessage Members

    public LogLevel Level
    {
      get { return LogLevel.ERROR; }
    }

    #endregion
  }
}
