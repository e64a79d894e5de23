/*
 * Enumerations for log severity, file size display format and sort direction.
 */
namespace FilePageNavigator
{
    /// <summary>
    /// TRACE comes first, so the underlying values rise with severity, from TRACE as 0 to FATAL as
    /// 5.
    /// </summary>
    public enum LogLevel
    {
        TRACE,
        DEBUG,
        INFO,
        WARNING,
        ERROR,
        FATAL
    }

    public enum SizeFormat
    {
        Bytes,
        Kilobytes,
        Dynamic
    }

    public enum SortDirection
    {
        Asc,
        Desc
    }
}
