/*
 * Contracts for a holder of one control that raises Remove, one variant also supplying a renamer
 * provider.
 */
namespace FilePageNavigator
{
    using System;

    using FilePageNavigator.Operations;

    public interface IRenameHolder : IOneControlHolder
    {
        IRenamerProvider GetRenamerProvider();
    }

    public interface IOneControlHolder
    {
        event EventHandler Remove;
    }
}
