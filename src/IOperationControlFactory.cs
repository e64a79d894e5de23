/*
 * Maps each file operation to the WinForms control that edits its settings, building a new control
 * on every request. The factory's constructor builds one provider per control kind. It stores a
 * pair of delegates bound to that provider under the operation's exact runtime type: one creates a
 * control and one reports the control's type. Copy, move and copy-delete operations share a single
 * target-folders provider, so all their controls are built from the same services, callbacks,
 * start sort settings and path replacer. Delete operations get a parameterless delete control.
 */
using FilePageNavigator.Operations;
using FilePageNavigator.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public interface IOperationControlFactory
    {
        /// <summary>
        /// should return a new Control element
        /// </summary>
        Control GetControl(OperationBase opBase);

        /// <summary>
        /// should return a type of return object of GetControl methos
        /// </summary>
        Type GetControlType(OperationBase opBase);
    }

    public class OperationControlFactory : IOperationControlFactory
    {
        /// <summary>
        /// Ties each provider to one control type T, so the type can be reported without
        /// constructing a control.
        /// </summary>
        public abstract class ControlProvider<T> where T : Control
        {
            public abstract Control GetControl();
            public Type GetControlType()
            {
                return typeof(T);
            }
        }

        /// <summary>
        /// Holds every constructor argument so that each GetControl call can build a fresh,
        /// independent target-folders control in operation mode.
        /// </summary>
        public class TargetFoldersControlProvider : ControlProvider<ucTargetFolders>
        {
            private Action<TargetFolderView> _whenFolderChanged;
            private Action<List<TargetFolderView>> _whenFoldersDelete;

            private IFolderService _tFolderService;
            private IFolderTagService _folderTagService;
            private string _startColName;
            private ListSortDirection _startSortDir;
            private ITextReplacer _folderPathReplacer;

            private frmDirExplorer.EventHandlersHolder _eventsHandlersHolder;

            public TargetFoldersControlProvider(IFolderService tFolderService,
                IFolderTagService folderTagService, Action<TargetFolderView> whenFolderChanged,
                Action<List<TargetFolderView>> whenFoldersDelete,
                string startColName, ListSortDirection startSortDir,
                frmDirExplorer.EventHandlersHolder eventsHandlersHolder, ITextReplacer folderPathReplacer)
            {
                _tFolderService = tFolderService;
                _folderTagService = folderTagService;
                _whenFolderChanged = whenFolderChanged;
                _whenFoldersDelete = whenFoldersDelete;
                _startColName = startColName;
                _startSortDir = startSortDir;
                _eventsHandlersHolder = eventsHandlersHolder;
                _folderPathReplacer = folderPathReplacer;
            }

            public override Control GetControl()
            {
                ucTargetFolders ucTargetFolders = new ucTargetFolders(_tFolderService, _folderTagService,
                    _whenFolderChanged, _whenFoldersDelete, _startColName, _startSortDir,
                    ucTargetFolders.Mode.Operation);
                // Each new control's request to move to the current folder path is forwarded, with
                // its sender and arguments, to the shared handler holder.
                ucTargetFolders.MoveToCurFolderPath += (s, e) =>
                {
                    _eventsHandlersHolder.MoveToCurTargetFolderPathHandler(s, e);
                };
                ucTargetFolders.FolderPathReplacer = _folderPathReplacer;
                return ucTargetFolders;
            }
        }

        public class DeleteControlProvider : ControlProvider<ucDelete>
        {
            public override Control GetControl()
            {
                return new ucDelete();
            }
        }

        /// <summary>
        /// Keyed by the exact runtime type of an operation, so an instance of a subclass of a
        /// registered operation finds no entry. Item1 builds a control and Item2 returns its type.
        /// </summary>
        private Dictionary<Type, Tuple<Func<Control>, Func<Type>>> _opDict;
        IFolderService _tFolderService;

        IFolderTagService _folderTagService;

        public OperationControlFactory(IFolderService tFolderService, IFolderTagService folderTagService,
            Action<TargetFolderView> whenFolderChanged, Action<List<TargetFolderView>> whenFoldersDelete, string startColName,
            ListSortDirection startSortDir, frmDirExplorer.EventHandlersHolder eventsHandlersHolder, ITextReplacer folderPathReplacer)
        {
            _tFolderService = tFolderService;
            _folderTagService = folderTagService;

            _opDict = new Dictionary<Type, Tuple<Func<Control>, Func<Type>>>();

            var targetFolders = new TargetFoldersControlProvider(_tFolderService, _folderTagService,
                whenFolderChanged, whenFoldersDelete, startColName, startSortDir, eventsHandlersHolder, folderPathReplacer);

            // These three entries hold delegates to the same provider instance, yet each call
            // still yields a separate control, because GetControl constructs a new one every time.
            _opDict.Add(typeof(CopyOperation), new Tuple<Func<Control>, Func<Type>>(targetFolders.GetControl, targetFolders.GetControlType));
            _opDict.Add(typeof(MoveOperation), new Tuple<Func<Control>, Func<Type>>(targetFolders.GetControl, targetFolders.GetControlType));
            _opDict.Add(typeof(CopyDelOperation), new Tuple<Func<Control>, Func<Type>>(targetFolders.GetControl, targetFolders.GetControlType));

            var delControl = new DeleteControlProvider();
            _opDict.Add(typeof(DelOperation), new Tuple<Func<Control>, Func<Type>>(delControl.GetControl, delControl.GetControlType));
        }

        public Control GetControl(OperationBase opBase)
        {
            // The dictionary indexer throws KeyNotFoundException for an operation type not
            // registered in the constructor, and GetControlType behaves the same way.
            return _opDict[opBase.GetType()].Item1();
        }

        public Type GetControlType(OperationBase opBase)
        {
            return _opDict[opBase.GetType()].Item2();
        }
    }
}
