/*
 * Deletes the selected files from the source folder, optionally after asking the user.
 * DelOperation.Modify builds a DefDeleter, hands it the operation's excluded-file list and
 * progress handler, and passes it to Modify(DeleterBase). That method shares the token source,
 * runs Delete and copies back the logs and messages. DeleterBase.Delete asks for confirmation and
 * then feeds each file to an IOneFileDeleter, stopping at the first deletion error.
 * DefOneFileDeleter wraps Worker.DelFile, so excluded files are skipped and counted rather than
 * deleted.
 */
using AK.Utility;
using AK.WinForms.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator.Operations {
    /// <summary>
    /// Операция удаления одного или нескольких файлов
    /// </summary>
    class DelOperationBase : OperationBase {

        public DelOperationBase(string dirName) : this(dirName, true) {
        }
        /// <summary>
        /// _baseName is set before NeedConfirm because the NeedConfirm setter calls the virtual
        /// ChangeName(bool), which in DelOperation reads _baseName. The setter calls it only when
        /// the value differs from the initial false, so the explicit call also names operations
        /// created without confirmation.
        /// </summary>
        public DelOperationBase(string dirName, bool needConfirm)  : base(dirName) {
            this.Name = "Удалить";
            _baseName = "Удалить";

            NeedConfirm = needConfirm;
            ChangeName(NeedConfirm);
        }

        public override void Modify() {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A null deleter throws ArgumentNullException. The finally block keeps partial logs and
        /// messages if Delete throws, for example on cancellation.
        /// </summary>
        protected void Modify(DeleterBase del) {
            if (del == null) {
                throw new ArgumentNullException();
            }
            del.Cts = Cts;
            try {
                del.Delete();
            }
            finally {
                ResultLogs = del.ResultLogs;
                ResultMsgs = del.ResultMsgs;
            }
        }

        protected abstract class DeleterBase : Worker {
            protected bool _needConfirm;

            public abstract IOneFileDeleter GetOneFileDeleter();

            public DeleterBase(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore, bool needConfirm) : base(operName,
                    sourceFolder, fileBefore) {
                _needConfirm = needConfirm;
            }

            /// <summary>
            /// Any answer other than No proceeds; for example, five files in folder D produce the
            /// question "безвозвратно удалить 5 файлов из папки D". The method returns false if the
            /// user declines or a file fails to delete, and files after the failing one are not
            /// attempted.
            /// </summary>
            protected virtual bool Delete(IOneFileDeleter oneFileDeleter) {
                if (_needConfirm) {
                    string querStart = string.Format("безвозвратно удалить {0} файлов из папки {1} ",
                                _fileBefore.Count(), _sourceFolder);
                    string querEnd = string.Format("{0}Восстановление файлов будет невозможно!",
                        Environment.NewLine);
                    var delConfirm = MsgBoxHelper.QuestionAreYouReallyYesNo(querStart,
                        querEnd);
                    if (delConfirm == DialogResult.No) {
                        return false;
                    }
                }
                foreach (string file in _fileBefore) {
                    // Cancellation is checked only when a token source has been provided.
                    if (Cts != null) {
                        Cts.Token.ThrowIfCancellationRequested();
                    }
                    if (!oneFileDeleter.DelFile(file)) {
                        return false;
                    }
                }
                return true;
            }

            public virtual void Delete() {
            }

            public interface IOneFileDeleter {
                bool DelFile(string file);
                IResultMessage GetResultMessage();
            }   
        }
    }

    /// <summary>
    /// Операция удаления одного или нескольких файлов с подтверждением операции
    /// или без такового
    /// </summary>
    class DelOperation : DelOperationBase {

        public DelOperation(string dirName) : base (dirName, true) {
        }
        public DelOperation(string dirName, bool needConfirm) : base(dirName, needConfirm) {
        }

        public override void Modify() {
            if (!OperDataExists()) {
                return;
            }
            var del = new DefDeleter(Name, SourceFolder,
                FilesBefore, NeedConfirm);
            del.AfterFileProcessed += (s, e) => {
                base.OnAfterFileProcessed(e);
            };
            // Files excluded by an earlier command, such as failed copies, are skipped rather than
            // deleted; a null list means nothing is skipped.
            del.SetExcludeFiles(ExcludeFiles);
            Modify(del);
        }

        /// <summary>
        /// Example: with confirmation, the name becomes "Удалить c подтверждением".
        /// </summary>
        protected override void ChangeName(bool needConfirm) {
            this.Name = _baseName + " " +
                GetConfirmText(needConfirm);
        }

        /// <summary>
        /// Deletion has no target folders, so the target specification is always empty.
        /// </summary>
        public override string ModifiersSpec {
            get {
                return string.Empty;
            }
        }

        private class DefDeleter : DeleterBase {
            public DefDeleter(string operName, string sourceFolder,
                    IEnumerable<string> fileBefore, bool needConfirm) : base(operName,
                    sourceFolder, fileBefore, needConfirm) {
            }

            public override void Delete() {
                OnFilesProcessRestart(_sourceFolder);
                var del = GetOneFileDeleter();
                // The summary message is added only when the whole run succeeded; a declined
                // prompt or a deletion error leaves only the error entries.
                if (base.Delete(del)) {
                    AddMessage(del.GetResultMessage());
                }
            }

            public override IOneFileDeleter GetOneFileDeleter() {
                return new DefOneFileDeleter(this);
            }

            public void SetExcludeFiles(List<string> excludeFiles) {
                _excludeFiles = excludeFiles;
            }

            public class DefOneFileDeleter : IOneFileDeleter {
                private Worker _worker;
                int _omittedFilesCount = 0;


                public DefOneFileDeleter(Worker worker) {
                    _worker = worker;
                }

                /// <summary>
                /// Returns false only for a deletion error, so an omitted file lets the loop
                /// continue; each omission is counted for the summary.
                /// </summary>
                public bool DelFile(string file) {
                    var res = _worker.DelFile(file, 
                        "Пропущено при удалении, выполнение предыдущей команды произошло с ошибкой или удаление недопустимо",
                        "пропущено при удалении из-за ошибки предыдущей команды {0}", 
                        f => new ResultLogInfoDetail("Удалено", f));
                    if (res == DelFileResult.Omitted) {
                        _omittedFilesCount++;
                    }
                    return res != DelFileResult.DelError;
                }

                public IResultMessage GetResultMessage() {
                    // The processed count comes from the worker, which DelFile increments on each
                    // successful deletion; for example, 4 files with one excluded give 3 deleted
                    // and 1 "пропущено".
                    return new ResultMessageInfoCountSubCommand(_worker.FileInDirCount,
                        "пропущено", _omittedFilesCount);
                }
            }
        }
    }
}
