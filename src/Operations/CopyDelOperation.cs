using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FilePageNavigator.Operations {
    /// <summary>
    /// Операция копирования в несколько папок с последующим их извлечением
    /// из исходной папки
    /// </summary>
    class CopyDelOperation : CopyMoveOperation {

        /// <summary>
        /// создание операции копирования в несколько папок с последующим их извлечением
        /// из исходной папки
        /// </summary>
        /// <param name="dirName">Имя папки, из которой извлекаются данные</param>
        /// <param name="confType">Вариант обработки при совпадении имен
        /// файлов при копировании</param>
        public CopyDelOperation(string dirName, ConfirmType confType) 
                : base(dirName, confType) {
            _baseName = "Копировать и удалить, при совпадении";
            // Name becomes _baseName plus the ConfirmType description. The constructor in the base
            // class did not rename.
            ChangeName(confType);
        }

        /// <summary>
        /// Does nothing silently when files or target folders are missing. Results are copied in
        /// finally, so a cancel or other exception still leaves the partial logs, sorted by file
        /// name, and the messages. ExcludeFiles is updated only after a normal finish.
        /// </summary>
        public override void Modify() {
            if (!OperDataExists()) {
                return;
            }
            var copyDel = GetCopyDeleter();
            // The operation's own exclude list is handed over, and failures are added to that same
            // list.
            copyDel.SetExcludeFiles(this.ExcludeFiles);
            try {
                copyDel.CopyDelete();
            }
            finally {
                ResultLogs = copyDel.ResultLogs.
                   OrderBy(rl => rl.File).ToList();
                ResultMsgs = copyDel.ResultMsgs;
            }
            if (copyDel.ExcludeFiles != null && copyDel.ExcludeFiles.Count > 0) {
                this.ExcludeFiles = copyDel.ExcludeFiles;
            }
        }

        /// <summary>
        /// Получение исполнителя операции для базового типа
        /// с учетом типа подтверждения типа <see cref="ConfirmType"/>
        /// </summary>
        /// <returns>Исполнитель операции</returns>
        private CopierDeleter GetCopyDeleter() {
            CopierDeleter copyDeleter = null;
            // Without confirmation files are copied over unconditionally. CheckReplace reuses the
            // same executor with a replacing single-file copier. Any other ConfirmType throws.
            if (!NeedConfirm) {
                copyDeleter = new NoCheckCopyDeleter(Name,
                    SourceFolder, FilesBefore, TargetFolders,
                    new NoCheckOneFileCopier());
            }
            else {
                switch (ConfType) {
                    case ConfirmType.CheckReplace:
                        copyDeleter = new NoCheckCopyDeleter(Name,
                            SourceFolder, FilesBefore, TargetFolders,
                            new CheckOneFileReplaceCopier());
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
            copyDeleter.AfterFileProcessed += (s, e) => {
                base.OnAfterFileProcessed(e);
            };
            copyDeleter.FilesProcessRestart += (s, e) => {
                base.OnFilesProcessRestart(e);
            };
            // The token source is shared with the operation. CopyDelete calls Cts.Token without a
            // null check, so Cts must be set before Modify.
            copyDeleter.Cts = Cts;
            return copyDeleter;
        }

        /// <summary>
        /// Исполнитель операции с учетом определения типа подтверждения <see cref="ConfirmType"/>,
        /// с возможностью просмотра разных файлов, проверкой замен файлов и проверкой
        /// наличия одинаковых файлов
        /// </summary>
        private class CheckReplaceCopyDeleter : CopierDeleter {
            public CheckReplaceCopyDeleter(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore,
                    IEnumerable<TargetFolderView> targetFolders) : base(operName,
                        sourceFolder, fileBefore, targetFolders) {
            }

            public override void CopyDelete() {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Исполнитель операции с учетом определения типа подтверждения <see cref="ConfirmType"/>,
        /// без возможности просмотра разных файлов, проверки замен файлов и проверки
        /// наличия одинаковых файлов
        /// </summary>
        private class NoCheckCopyDeleter : CopierDeleter {
            /// <summary>
            /// Сервис для копирования одного файла в одну папку в зависимости
            /// от типа подтверждения <see cref="ConfirmType"/>.
            /// </summary>
            private IOneFileCopier _oneFileCopier;

            public NoCheckCopyDeleter(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore, 
                    IEnumerable<TargetFolderView> targetFolders, 
                    IOneFileCopier oneFileCopier) : base(operName, sourceFolder,
                fileBefore, targetFolders) {
                _oneFileCopier = oneFileCopier;
            }

            /// <summary>
            /// Выполнение операции
            /// </summary>
            public override void CopyDelete() {
                // This local list holds only files whose copy threw in this run. It decides which
                // originals are kept, separate from the shared _excludeFiles.
                List<string> excludeFiles = new List<string>();
                // All target folders are filled first. Deletion starts only after every folder has
                // been processed, so a file whose copy failed anywhere is not removed.
                foreach (var targetFolder in _targetFolders) {
                    _fileInDirCount = 0;
                    OnFilesProcessRestart(targetFolder.Path);
                    // Перебор всех файлов для копирования в одну целевую папку
                    foreach (string file in _fileBefore) {
                        // Cancelling during copying throws before any original is deleted.
                        Cts.Token.ThrowIfCancellationRequested();
                        var res = _oneFileCopier.Copy(file, _sourceFolder,
                                targetFolder.Path);
                        FixOneResult(file, targetFolder, 
                            res.Item1 ? new ResultLogInfoDetailInFolder("Скопировано", file,
                                    targetFolder.Path, true) : null,
                                    res.Item2, "cкопировано {0}", 
                                    "ошибка при копировании {0}");
                        // A copy that reports no success, with or without an exception, keeps its
                        // original.
                        if (!res.Item1 || res.Item2 != null) {
                            excludeFiles.Add(file);
                        }
                    }
                    ResultMessageInfoCount resMsg = new
                        ResultMessageInfoCount(_fileInDirCount,
                            targetFolder.Alias);
                    AddMessage(resMsg);
                }
                int omittedFilesCount = 0;
                OnFilesProcessRestart(_sourceFolder);
                foreach (string file in _fileBefore) {
                    if (excludeFiles.Contains(file)) {
                        AddLog(new ResultLogWarnDetailInFolder(
                            "Пропущено при удалении после ошибки копирования",
                            file, null));
                        omittedFilesCount++;
                        OnAfterFileProcessed(string.Format("пропущено при удалении после ошибки копирования {0}", file));
                        continue;
                    }

                    // Files already on the shared exclude list, from earlier failures or earlier
                    // commands, are skipped with a warning rather than deleted. A failed delete is
                    // logged and the loop goes on.
                    var deleteResult = DelFile(file,
                        "Пропущено при удалении после успешного копирования, выполнение предыдущей команды произошло с ошибкой или удаление недопустимо",
                        "пропущено при удалении после успешного копирования из-за ошибки предыдущей команды {0}",
                        f => new ResultLogInfoDetail("Удалено", f, true));
                    if (deleteResult == DelFileResult.Omitted) {
                        omittedFilesCount++;
                    }
                }
            }
        }
    }
}
