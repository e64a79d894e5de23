/*
 * Contracts for renaming and copying single files, with a provider that hands out a renamer.
 */
namespace FilePageNavigator.Operations
{
    using System;

    public interface IOneFileRenamer
    {
        string GetTargetFileName(string sourceFileName);
        bool IsEmpty { get; }
        string Name { get; }
    }

    public interface IRenamerProvider
    {
        IOneFileRenamer GetRenamer();
    }

    public interface IOneFileCopier
    {
        /// <summary>
        /// The result pairs a success flag with an exception, so one call returns both the outcome
        /// and its cause.
        /// </summary>
        Tuple<bool, Exception> Copy(string file, string sourceFolder, string targetFolder);
    }
}
