/*
 * Writes timestamped, level-tagged lines to one log file. Its path is fixed once per process from
 * the assembly name, under the settings folder. Each write opens, writes and closes the file, so
 * no handle is held between calls. Creating a logger either keeps the existing file or truncates
 * it and writes a header line.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using AK.Utility;

namespace FilePageNavigator
{
    public class SimpleLogger
    {
        /// <summary>
        /// This format gives a 23-character stamp with milliseconds, so entries sort as text in
        /// time order.
        /// </summary>
        string DatetimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        static private string _filename;
        /// <summary>
        /// The static constructor runs before first use, so every instance shares the same file
        /// path.
        /// </summary>
        static SimpleLogger()
        {
            _filename = SettingsHelper.GetSettingsFilePath(Assembly.GetExecutingAssembly().GetName().Name + ".log");
        }

        public SimpleLogger(bool append = true )
        {
            var logHeader = _filename + " is created.";
            // The header is written with append false when the file is missing or append is false,
            // which creates or truncates the file. With append true and an existing file, nothing
            // is written.
            if (!File.Exists(_filename))
                WriteLine(DateTime.Now.ToString(DatetimeFormat) + " " + logHeader, false);
            else
            {
                if (!append)
                    WriteLine(DateTime.Now.ToString(DatetimeFormat) + " " + logHeader, false);
            }
        }

        static public string Filename
        {
            get { return _filename; }
        }

        public void Debug(string text)
        {
            WriteFormattedLog(LogLevel.DEBUG, text);
        }
        public void Error(string text)
        {
            WriteFormattedLog(LogLevel.ERROR, text);
        }
        public void Fatal(string text)
        {
            WriteFormattedLog(LogLevel.FATAL, text);
        }
        public void Info(string text)
        {
            WriteFormattedLog(LogLevel.INFO, text);
        }
        public void Trace(string text)
        {
            WriteFormattedLog(LogLevel.TRACE, text);
        }
        public void Warning(string text)
        {
            WriteFormattedLog(LogLevel.WARNING, text);
        }
        /// <summary>
        /// Level tags are padded to ten characters, for example "[INFO]    " and "[WARNING] ", so
        /// message text starts at the same column. A level outside the six handled ones gets
        /// neither timestamp nor tag.
        /// </summary>
        private void WriteFormattedLog(LogLevel level, string text)
        {
            string pretext;
            switch (level)
            {
                case LogLevel.TRACE:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [TRACE]   ";
                    break;
                case LogLevel.INFO:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [INFO]    ";
                    break;
                case LogLevel.DEBUG:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [DEBUG]   ";
                    break;
                case LogLevel.WARNING:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [WARNING] ";
                    break;
                case LogLevel.ERROR:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [ERROR]   ";
                    break;
                case LogLevel.FATAL:
                    pretext = DateTime.Now.ToString(DatetimeFormat) + " [FATAL]   ";
                    break;
                default:
                    pretext = "";
                    break;
            }
            WriteLine(pretext + text);
        }

        /// <summary>
        /// Same layout as the private overload, but the time is supplied by the caller instead of
        /// taken as now.
        /// </summary>
        public void WriteFormattedLog(DateTime dt, LogLevel level, string text)
        {
            string pretext;
            switch (level)
            {
                case LogLevel.TRACE:
                    pretext = dt.ToString(DatetimeFormat) + " [TRACE]   ";
                    break;
                case LogLevel.INFO:
                    pretext = dt.ToString(DatetimeFormat) + " [INFO]    ";
                    break;
                case LogLevel.DEBUG:
                    pretext = dt.ToString(DatetimeFormat) + " [DEBUG]   ";
                    break;
                case LogLevel.WARNING:
                    pretext = dt.ToString(DatetimeFormat) + " [WARNING] ";
                    break;
                case LogLevel.ERROR:
                    pretext = dt.ToString(DatetimeFormat) + " [ERROR]   ";
                    break;
                case LogLevel.FATAL:
                    pretext = dt.ToString(DatetimeFormat) + " [FATAL]   ";
                    break;
                default:
                    pretext = "";
                    break;
            }
            WriteLine(pretext + text);
        }
        
        /// <summary>
        /// The timestamp is joined to the text with no separator, so the caller supplies any
        /// leading space.
        /// </summary>
        public void WriteFormattedLog(DateTime dt, string text)
        {
            WriteLine(dt.ToString(DatetimeFormat) + text);
        }

        /// <summary>
        /// Each call opens a new UTF-8 StreamWriter; with append false an existing file is
        /// overwritten. Empty text writes no line, but opening with append false still empties the
        /// file.
        /// </summary>
        private void WriteLine(string text, bool append = true)
        {
            try
            {
                using (var outputFile = new StreamWriter(_filename, append, Encoding.UTF8))
                {
                    if (text!="")
                        outputFile.WriteLine(text);
                }
            }
            catch
            {
                throw;
            }
        }

        private void AppendLine(string text)
        {

            try
            {
                using (StreamWriter outputFile = File.AppendText(_filename))
                {
                    if (text != "")
                        outputFile.WriteLine(text);
                }
            }
            catch
            {
                throw;
            }
        }
    }

}
