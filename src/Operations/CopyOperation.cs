/*
 * Copies the selected files from the source folder into every target folder, choosing how each
 * file is copied from the confirmation settings. Modify checks that both files and target folders
 * are present, builds a copier through GetCopier, runs it, and then takes over the copier's logs,
 * messages and list of files that did not reach a target. Each copier walks the target folders in
 * turn and, within each folder, every file. It reports progress through events that the operation
 * re-raises as its own, and it writes one count message per folder.
 */
using AK.Utility;
using System;
using System.Collections.Generic;
using System.IO;

namespace FilePageNavigator.Operations {
    public class CopyOperation : CopyMoveOperation {
        public CopyOperation(string dirName) : base(dirName) {
            this.Name = "Копировать";
        }

        /// <summary>
        /// The ConfirmType also goes to the base constructor, which derives NeedConfirm from it
        /// (false only for NoCheckError); the name is then rebuilt by appending the enum's
        /// description to _baseName.
        /// </summary>
        public CopyOperation(string dirName, ConfirmType confType) :
                base(dirName, confType) {
            _baseName = "Копировать, при совпадении";
            ChangeName(confType);
        }

        /// <summary>
        /// With no confirmation, every file is copied by NoCheckOneFileCopier. CheckNo uses the
        /// same per-file copier but skips targets that already exist. CheckReplace reuses
        /// NoCheckCopier with a replace-checking per-file copier. Any other ConfirmType throws
        /// NotImplementedException.
        /// </summary>
        private Copier GetCopier() {
            Copier copier = null;
            if (!NeedConfirm) {
                copier = new NoCheckCopier(Name,
                    SourceFolder, FilesBefore, TargetFolders, 
                    new NoCheckOneFileCopier());
            }
            else {
                switch (ConfType) {
                    case ConfirmType.CheckNo:
                        copier = new CheckNoCopier(Name,
                            SourceFolder, FilesBefore, TargetFolders,
                            new NoCheckOneFileCopier());
                        break;
                    case ConfirmType.CheckReplace:
                        copier = new NoCheckCopier(Name,
                            SourceFolder, FilesBefore, TargetFolders,
                            new CheckOneFileReplaceCopier());
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
            // Worker events are forwarded through the operation's own raisers, so listeners
            // subscribed to the operation receive the operation as sender.
            copier.AfterFileProcessed += (s, e) => {
                base.OnAfterFileProcessed(e);
            };
            copier.FilesProcessRestart += (s, e) => {
                base.OnFilesProcessRestart(e);
            };
            // The operation's token source is shared, so cancelling it stops the copier before the
            // next file.
            copier.Cts = Cts;
            return copier;
        }

        public override void Modify() {
            if (!OperDataExists()) {
                return;
            }
            var copier = GetCopier();
            // The finally block keeps the logs and messages gathered so far even when Copy throws,
            // for example on cancellation.
            try {
                copier.Copy();
            }
            finally {
                ResultLogs = copier.ResultLogs;
                ResultMsgs = copier.ResultMsgs;                
            }
            // The operation's ExcludeFiles is replaced only when at least one file failed or was
            // skipped; otherwise a list set earlier is left as it was. A file that failed in
            // several folders appears once per failure.
            if (copier.ExcludeFiles != null && copier.ExcludeFiles.Count > 0) {
                this.ExcludeFiles = copier.ExcludeFiles;
            }
        }

        private class CheckNoCopier : Copier {
            /// <summary>
            /// Сервис для копирования одного файла в одну папку в зависимости
            /// от типа подтверждения <see cref="ConfirmType"/>.
            /// </summary>
            IOneFileCopier _oneFileCopier;

            public CheckNoCopier(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore,
                    IEnumerable<TargetFolderView> targetFolders,
                    IOneFileCopier oneFileCopier) : base(operName, sourceFolder,
                        fileBefore, targetFolders) {
                _oneFileCopier = oneFileCopier;
            }
    
            public override void Copy() {
                string targetFile;
                int omittedFilesCount = 0;
                foreach (var targetFolder in _targetFolders) {
                    // Both counters are reset for each target folder, so each folder's message
                    // counts only its own files.
                    omittedFilesCount = 0;
                    _fileInDirCount = 0;
                    OnFilesProcessRestart(targetFolder.Path);
                    foreach (string file in _fileBefore) {
                        Cts.Token.ThrowIfCancellationRequested();
                        // Existence is checked at the path formed from the target folder and the
                        // file name; for example, a.txt and folder D:\X give D:\X\a.txt.
                        targetFile = Path.Combine(targetFolder.Path, file);
                        if (!File.Exists(targetFile)) {
                            var res = _oneFileCopier.Copy(file, _sourceFolder,
                                targetFolder.Path);
                            FixOneResult(file, targetFolder, 
                                res.Item1 ? new ResultLogInfoDetailInFolder("Скопировано", 
                                file, targetFolder.Path) : null,
                                res.Item2,
                                "cкопировано {0}", 
                                "ошибка при копировании {0}");
                        }
                        else {
                            // An existing target is not overwritten. The file is logged as a
                            // warning, counted as skipped and added to the excluded list that
                            // Modify hands back to the operation.
                            AddLog(new ResultLogWarnDetailInFolder(
                                "Пропущено при копировании, файл уже существует", file, 
                                targetFolder.Path));
                            omittedFilesCount ++;
                            _excludeFiles.Add(file);
                            OnAfterFileProcessed(
                                string.Format(
                                    "пропущено при копировании, файл уже существует {0}",
                                    file)
                                );
                        }
                    }
                    // Example: with three files, where one is already present in folder A and two
                    // copy successfully, the message for A shows 2 processed and 1 "пропущено".
                    AddMessage(new ResultMessageInfoCountSubCommand(_fileInDirCount,
                        targetFolder.Alias, "пропущено", omittedFilesCount));
                }
            }
        }
    
        private class NoCheckCopier : Copier {
            /// <summary>
            /// Сервис для копирования одного файла в одну папку в зависимости
            /// от типа подтверждения <see cref="ConfirmType"/>.
            /// </summary>
            IOneFileCopier _oneFileCopier;

            public NoCheckCopier(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore,
                    IEnumerable<TargetFolderView> targetFolders,
                    IOneFileCopier oneFileCopier) : base(operName, sourceFolder,
                        fileBefore, targetFolders) {
                _oneFileCopier = oneFileCopier;
            }
    
            /// <summary>
            /// Copies every file into every folder and leaves conflict handling to the per-file
            /// copier. Its success flag selects an info log; otherwise the returned exception is
            /// logged as an error and the file is excluded.
            /// </summary>
            public override void Copy() {
                foreach (var targetFolder in _targetFolders) {
                    _fileInDirCount = 0;
                    OnFilesProcessRestart(targetFolder.Path);
                    foreach (string file in _fileBefore) {
                        Cts.Token.ThrowIfCancellationRequested();
                        var res = _oneFileCopier.Copy(file, _sourceFolder,
                                targetFolder.Path);
                        FixOneResult(file, targetFolder, 
                            res.Item1 ? new ResultLogInfoDetailInFolder("Скопировано", 
                                file, targetFolder.Path) : null, res.Item2, 
                                    "cкопировано {0}", "ошибка при копировании {0}");
                    }
                    ResultMessageInfoCount resMsg = new
                        ResultMessageInfoCount(_fileInDirCount,
                            targetFolder.Alias);
                    AddMessage(resMsg);
                }
            }
        }
    }
}
