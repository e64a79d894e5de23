/*
 * Contracts for operation results that carry a log level and a Fix step taking the source folder;
 * one variant adds a message, another a timestamped log tied to a file.
 */
namespace FilePageNavigator.Operations
{
    using System;

    public interface IResult
    {
        void Fix(string sourceFolder);

        LogLevel Level { get; } 
    }

    public interface IResultMessage : IResult
    {
        string GeMessage();
    }

    public interface IResultLog : IResult
    {
        string File { get; }

        string GetLog();

        DateTime DtLog { get; }

        string GetMessage();
    }
}
