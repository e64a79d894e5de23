using System;

namespace FilePageNavigator
{
    /// <summary>
    /// Until the main form is in the program's build, OperationControlFactory
    /// (src/IOperationControlFactory.cs, compiled into the tests) finds its EventHandlersHolder
    /// here. Drop this file and that Compile line once frmDirExplorer compiles.
    /// </summary>
    public class frmDirExplorer
    {
        public class EventHandlersHolder
        {
            public Action<object, ucTargetFolders.MoveToCurFolderPathEventArgs> MoveToCurTargetFolderPathHandler { get; private set; }
        }
    }
}
