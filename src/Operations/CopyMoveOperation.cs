using System;
using System.Collections.Generic;
using AK.Utility;
using System.IO;

namespace FilePageNavigator.Operations {
    /// <summary>
    /// Базовый класс для операций переноса папок и файлов
    /// </summary>
    public abstract class CopyMoveOperation : OperationBase,
            IEquatable<CopyMoveOperation> {

        /// <summary>
        /// Список папок
        /// </summary>
        private List<string> _folders;

        /// <summary>
        /// With no ConfirmType given, the default is NoCheckError, which turns confirmation off.
        /// </summary>
        public CopyMoveOperation(string dirName)  : this(dirName, 
                ConfirmType.NoCheckError) {
        }
        public CopyMoveOperation(string dirName, ConfirmType confType) : 
                base (dirName) {
            // The field is written directly, bypassing the ConfType setter, so no rename happens
            // here. Derived constructors set _baseName and call ChangeName themselves.
            _confType = confType;
            // NeedConfirm is derived from the type: only NoCheckError means no confirmation. The
            // base ChangeName(bool) does nothing, so this assignment does not change Name.
            if (ConfType == ConfirmType.NoCheckError) {
                NeedConfirm = false;
            }
            else {
                NeedConfirm = true;
            }
            // Adds the second data check, so copy and move also need at least one target folder.
            // The missing label is "папки".
            _operDataExistsList.Add(() => new Tuple<bool, string>(
                TargetFolders != null && TargetFolders.Count > 0, "папки"));
            Tags = new List<int>();
        }

        /// <summary>
        /// Список папок
        /// </summary>
        public List<string> Folders {
            get { return _folders; }
            set { _folders = value; }
        }

        /// <summary>
        /// Переопределенный метод, определяющий является ли операция операцией
        /// над папками (а не над файлами)
        /// </summary>
        public override bool IsFolderOperations {
            get {
                return true;
            }
        }

        /// <summary>
        /// Функция для сравнения объекта класса с другим объектом 
        /// того же класса
        /// </summary>
        /// <param name="obj">С каким объектом производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj) {
            // Anything that is not a CopyMoveOperation is unequal. GetHashCode is not overridden
            // to match.
            CopyMoveOperation cm = obj as CopyMoveOperation;
            if (cm != null) {
                return Equals(cm);
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Функция для сравнения объекта класса с другим объектом 
        /// того же класса
        /// </summary>
        /// <param name="other">С каким объектом производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public bool Equals(CopyMoveOperation other) {
            return base.Equals(other);
        }

        /// <summary>
        /// Проверка является ли список полученных файлов действительным
        /// проинициализированным и исправление если это не так
        /// </summary>
        protected void EnsureFilesAfterExists() {
            // Предусмотреть, чтобы ссылка на операцию была 
            // проинициализирована
            if (FilesAfter == null) {
                FilesAfter = new List<string>();
            }
        }

        protected abstract class CopierMovier : Worker {
            public CopierMovier(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore) : base(operName,
                        sourceFolder, fileBefore) {
            }

            /// <summary>
            /// A non-null log means success: it is stored, the progress event fires and the
            /// per-folder count goes up. A null log means failure: ex is recorded and the file is
            /// added to _excludeFiles, which must be non-null by then.
            /// </summary>
            public virtual void FixOneResult(
                string file, TargetFolderView targetFolder,
                IResultLog log, Exception ex,
                string successFileMsgFormat, string errFileMsgFormat) {
                if (log != null) {
                    AddLog(log);
                    OnAfterFileProcessed(string.Format(successFileMsgFormat,
                        file));
                    _fileInDirCount++;
                }
                else {
                    FixError(file, targetFolder, ex);
                    OnAfterFileProcessed(string.Format(errFileMsgFormat,
                        file));
                    _excludeFiles.Add(file);
                }
            }

            protected void FixError(string file, TargetFolderView targetFolder,
                    Exception ex) {
                FixError(ex, file, targetFolder.Alias,
                            targetFolder.Path);
            }

            public virtual List<string> ExcludeFiles {
                get { return _excludeFiles; }
            }
        }

        /// <summary>
        /// Базовый класс для исполнителя операции копирования или перемещения
        /// </summary>
        protected abstract class Copier : CopierMovier {
            /// <summary>
            /// Список целевых папок операции
            /// </summary>
            protected readonly IEnumerable<TargetFolderView> _targetFolders;

            public abstract void Copy();

            public Copier(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore,
                    IEnumerable<TargetFolderView> targetFolders) : base(operName, 
                sourceFolder, fileBefore) {
                _targetFolders = targetFolders;
                // The Copier creates its own exclude list, so a failure in any target folder adds
                // the file. A file that fails in two folders is added twice.
                _excludeFiles = new List<string>();
            }
        }

        /// <summary>
        /// Класс для исполнителя операции перемещения
        /// </summary>
        protected abstract class Movier : CopierMovier {
            /// <summary>
            /// Целевая папка в которую нужно перенести файлы
            /// </summary>
            protected readonly TargetFolderView _targetFolder;

            public abstract void Move();

            public Movier(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore, TargetFolderView targetFolder)
                    : base(operName, sourceFolder, fileBefore) {
                _targetFolder = targetFolder;
            }

            /// <summary>
            /// A null list is swapped for an empty one because FixOneResult adds to it. The list
            /// given in is kept by reference, not copied, so additions show up in the caller's list
            /// too.
            /// </summary>
            public void SetExcludeFiles(List<string> excludeFiles) {
                if (excludeFiles == null) {
                    excludeFiles = new List<string>();
                }
                _excludeFiles = excludeFiles;
            }
        }

        /// <summary>
        /// Базовый класс для исполнителя операции перемещения с одновременным
        /// удалением из исходной папки
        /// </summary>
        protected abstract class CopierDeleter : CopierMovier {
            /// <summary>
            /// Список целевых папок операции
            /// </summary>
            protected readonly IEnumerable<TargetFolderView> _targetFolders;

            public abstract void CopyDelete();

            public CopierDeleter(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore,
                    IEnumerable<TargetFolderView> targetFolders) : base(operName, 
                sourceFolder, fileBefore) {
                _targetFolders = targetFolders;
            }

            /// <summary>
            /// Same rule as Movier.SetExcludeFiles. It must be called before CopyDelete, or
            /// recording a failure hits a null list.
            /// </summary>
            public void SetExcludeFiles(List<string> excludeFiles) {
                if (excludeFiles == null) {
                    excludeFiles = new List<string>();
                }
                _excludeFiles = excludeFiles;
            }
        }

    }
}
