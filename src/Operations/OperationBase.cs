using System;
using System.Collections.Generic;
using System.Linq;
using AK.Utility;
using System.IO;
using System.Threading;
using AK.WinForms.Messages;

namespace FilePageNavigator.Operations {
    /// <summary>
    /// Базовый класс для операций над файлами
    /// </summary>
    public abstract class OperationBase : IEquatable<OperationBase> {
        
        /// <summary>
        /// Свойства, определяющие типы операций
        /// </summary>
        public const string CONFIRM = "c подтверждением";
        public const string NOCONFIRM = "без подтверждения";

        /// <summary>
        /// Основное имя операции
        /// </summary>
        protected string _baseName;

        /// <summary>
        /// Другая версия определения подтверждения (частичное подтверждение)
        /// </summary>
        protected ConfirmType _confType;

        /// <summary>
        /// Основное определение подтверждения операции
        /// </summary>
        protected bool _needConfirm;

        /// <summary>
        /// Событие, сигнализорующее, что была закончена обработка файла
        /// </summary>
        public EventHandler<string> AfterFileProcessed;

        /// <summary>
        /// Событие, сигнализирующее, что в процессе обработки файлов начата обработка
        /// файлов в новой папке
        /// </summary>
        public EventHandler<string> FilesProcessRestart;

        /// <summary>
        /// Список делегатов, каждый из которых проверяет существование определенного
        /// параметра определяющего операцию
        /// </summary>
        protected List<Func<Tuple<bool, string>>> _operDataExistsList;

        /// <summary>
        /// Папка в которой находятся обрабатываемые файлы
        /// </summary>
        private string _sourceFolder;

        /// <summary>
        /// Имя операции
        /// </summary>
        private string _name;

        /// <summary>
        /// Список сообщений о результате операции
        /// </summary>
        private List<IResultMessage> _resultMsgs;

        /// <summary>
        /// Список обобщений о результате операции
        /// </summary>
        private List<IResultLog> _resultLogs;

        /// <summary>
        /// Строка, представляющая целевые папки в операции
        /// </summary>
        private string _modifiersSpec;

        /// <summary>
        /// Список файлов до модификации
        /// </summary>
        private List<string> _filesBefore;

        /// <summary>
        /// Список файлов, исключенных из обработки по различным причинам
        /// </summary>
        private List<string> _excludeFiles;

        /// <summary>
        /// Список полученных файлов
        /// </summary>
        private List<string> _filesAfter;

        /// <summary>
        /// Список целевых папок
        /// </summary>
        private List<TargetFolderView> _targetFolders;

        /// <summary>
        /// Токен
        /// </summary>
        private CancellationTokenSource _cts;


        /// <summary>
        /// Registers the base data check: an operation is runnable only when FilesBefore is
        /// non-null and non-empty. Subclasses append more checks, and the label "файлы" is what
        /// OperDataExistsText reports when this one fails.
        /// </summary>
        public OperationBase(string dirName) {
            SourceFolder = dirName;
            _operDataExistsList = new List<Func<Tuple<bool, string>>>();
            _operDataExistsList.Add(() => new Tuple<bool, string>(
                FilesBefore != null && FilesBefore.Count > 0, "файлы"));
        }

        /// <summary>
        /// Папка в которой находятся обрабатываемые файлы
        /// </summary>
        public string SourceFolder {
            get { return _sourceFolder; }
            private set { _sourceFolder = value; }
        }

        /// <summary>
        /// Имя операции
        /// </summary>
        public string Name {
            get { return _name; }
            protected set { _name = value; }
        }

        /// <summary>
        /// Список сообщений о результате операции
        /// </summary>
        public List<IResultMessage> ResultMsgs {
            get { return _resultMsgs; }
            set { _resultMsgs = value; }
        }

        /// <summary>
        /// Список обобщений о результате операции
        /// </summary>
        public List<IResultLog> ResultLogs {
            get { return _resultLogs; }
            set { _resultLogs = value; }
        }

        /// <summary>
        /// Спецификация файлов до модификации
        /// </summary>
        public string FilesBeforeSpec {
            get {
                if (FilesBefore == null) {
                    return String.Empty;
                }
                else {
                    return StringHelper.GetJoinedString
                        (",", FilesBefore.ToArray());
                }
            }
        }

        /// <summary>
        /// Строка, представляющая целевые папки в операции
        /// </summary>
        public virtual string ModifiersSpec {
            get { return _modifiersSpec; }
            set { _modifiersSpec = value; }
        }

        /// <summary>
        /// Список файлов до модификации
        /// </summary>
        public List<string> FilesBefore {
            get { return _filesBefore; }
            set { _filesBefore = value; }
        }

        /// <summary>
        /// Список файлов, исключенных из обработки по различным причинам
        /// </summary>
        public List<string> ExcludeFiles {
            get { return _excludeFiles; }
            set { _excludeFiles = value; }
        }

        /// <summary>
        /// Список полученных файлов
        /// </summary>
        public List<string> FilesAfter {
            get { return _filesAfter; }
            set { _filesAfter = value; }
        }

        /// <summary>
        /// Список целевых папок
        /// </summary>
        public List<TargetFolderView> TargetFolders {
            get { return _targetFolders; }
            set { _targetFolders = value; }
        }

        /// <summary>
        /// Является ли операция операцией над папками?
        /// Переопределена в <see cref="CopyMoveOperation"/>
        /// и ее производных
        /// </summary>
        public virtual bool IsFolderOperations {
            get { return false; }
        }

        /// <summary>
        /// Признак необходимости подтверждения операции для всех файлов
        /// в группе
        /// </summary>
        public bool NeedConfirm {
            get { return _needConfirm; }
            set {
                // The name is rebuilt only on a real change, so assigning the same value leaves a
                // Name set elsewhere untouched. ChangeName runs before the field is stored, so it
                // must rely on its argument, not on _needConfirm.
                if (_needConfirm != value)
                    ChangeName(value);
                _needConfirm = value;
            }
        }

        /// <summary>
        /// Другая версия определения подтверждения (частичное подтверждение)
        /// </summary>
        public ConfirmType ConfType {
            get { return _confType; }
            set {
                // Same rule as NeedConfirm: the name is recomputed from the new value before
                // _confType is updated. Constructors that write _confType directly skip this
                // rename.
                if (_confType != value)
                    ChangeName(value);
                _confType = value;
            }
        }

        /// <summary>
        /// Токен
        /// </summary>
        public CancellationTokenSource Cts {
            protected get { return _cts; }
            set { _cts = value; }
        }

        /// <summary>
        /// Реализация функционала типа <see cref="IEquatable&lt;T&gt;"/>
        /// </summary>
        /// <param name="other">Параметр, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public bool Equals(OperationBase other) {
            // Two operations are equal when both skip confirmation, whatever their ConfType. When
            // both confirm, ConfType must also match. Type, folders and files are not compared.
            if (other == null)
                return false;
            else if (this.NeedConfirm == other.NeedConfirm) {
                if (NeedConfirm == false)
                    return true;
                else
                    return this.ConfType == other.ConfType;
            }
            else
                return false;
        }

        /// <summary>
        /// Проверка существования файлов модификации и предоставление
        /// связанного с этим сообщения
        /// </summary>
        /// <returns>Есть ли файлы и сообщения об их наличии или отсутствии</returns>
        public Tuple<bool, string> OperDataExistsText() {
            // Runs every check even after one fails, so the message lists all missing items. For
            // example, with no files and no folders the result is (false, "файлы и папки"). With
            // nothing missing the message is built from an empty list.
            bool operDataExists = true;
            List<string> operDataMsgs = new List<string>();
            bool thisCheck;
            foreach (var check in _operDataExistsList) {
                thisCheck = check().Item1;
                if (thisCheck == false) {
                    // The check delegate runs a second time here to get its label, so a check must
                    // return the same answer on repeated calls.
                    operDataMsgs.Add(check().Item2);
                }
                operDataExists &= thisCheck;
            }
            return new Tuple<bool, string>(operDataExists, 
                StringHelper.GetJoinedString(" и ", operDataMsgs.ToArray()));
        }

        /// <summary>
        /// Есть ли данные для выполнения операции?
        /// </summary>
        /// <returns>True if data exists</returns>
        protected bool OperDataExists() {
            // Stops at the first failing check. Use it where only the flag matters and no message
            // is built.
            foreach (var check in _operDataExistsList) {
                if (check().Item1 == false) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Изменение названия операции в зависимости от другой версии
        /// определения подтверждения (частичное подтверждение)
        /// </summary>
        /// <param name="confType">Тип результата выполнения операции</param>
        protected void ChangeName(ConfirmType confType) {
            // Name is _baseName plus the description of the ConfirmType value. _baseName must
            // already be set, or the name starts with an empty part.
            this.Name = _baseName + " " +
                EnumHelper.GetEnumDescriptionByValue<ConfirmType>(confType);
        }

        /// <summary>
        /// Изменение названия операции в зависимости от основной версии
        /// определения подтверждения
        /// </summary>
        /// <param name="needConfirm">Нужно ли подтверждение перед удалением</param>
        protected virtual void ChangeName(bool needConfirm) {
        }

        /// <summary>
        /// Обновление строки, представляющей целевые папки в операции
        /// </summary>
        public void RefreshModifiersSpec() {
            // When TargetFolders is null, ModifiersSpec keeps its previous value instead of being
            // cleared.
            if (TargetFolders != null)
                ModifiersSpec = StringHelper.GetJoinedString
                    (",", TargetFolders.
                        Select(tf => tf.Alias).ToArray());
        }

        /// <summary>
        /// Вызывает событие, сигнализорующее, что была закончена обработка файла
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        public void OnAfterFileProcessed(string fileName) {
            if (AfterFileProcessed != null) {
                AfterFileProcessed(this, fileName);
            }
        }

        /// <summary>
        /// Вызывает событие, сигнализорующее, что началась обработка 
        /// новой папки
        /// </summary>
        /// <param name="dirPath">Полный путь к папке</param>
        public void OnFilesProcessRestart(string dirPath) {
            if (FilesProcessRestart != null) {
                FilesProcessRestart(this, dirPath);
            }
        }

        /// <summary>
        /// Возвращает строку о флаге необходимости подтверждения
        /// </summary>
        /// <param name="needConfirm">Нужно ли подтверждение для операции</param>
        /// <returns>Строка о флаге</returns>
        public static string GetConfirmText(bool needConfirm) {
            if (needConfirm) {
                return CONFIRM;
            }
            else {
                return NOCONFIRM;
            }
        }

        /// <summary>
        /// Runs the operation and fills ResultLogs, ResultMsgs and, where the subclass does so,
        /// ExcludeFiles.
        /// </summary>
        public abstract void Modify();

        /// <summary>
        /// Список тэгов, присвоенных объекту
        /// </summary>
        public List<int> Tags { get; set; }

        /// <summary>
        /// Базовый класс для обработки отдельного файла или
        /// файлов отдельного типа (операции, сводки, сообщения)
        /// </summary>
        protected abstract class Worker {

            /// <summary>
            /// Имя операции
            /// </summary>
            protected readonly string _operName;

            /// <summary>
            /// Папка, в которой находятся исходные файлы
            /// </summary>
            protected readonly string _sourceFolder;

            /// <summary>
            /// Файлы до обработки
            /// </summary>
            protected IEnumerable<string> _fileBefore;

            /// <summary>
            /// Количество файлов, которые обработаны в одной обработываемой папке
            /// </summary>
            protected int _fileInDirCount = 0;

            /// <summary>
            /// Событие, сигнализорующее, что была закончена обработка файла
            /// </summary>
            public EventHandler<string> AfterFileProcessed;

            /// <summary>
            /// Событие, сигнализирующее, что в процессе обработки файлов начата обработка
            /// файлов в новой папке
            /// </summary>
            public EventHandler<string> FilesProcessRestart;

            /// <summary>
            /// Список файлов, исключенных из обработки по различным причинам
            /// </summary>
            protected List<string> _excludeFiles;

            /// <summary>
            /// The result lists start empty, so Add never meets a null. _excludeFiles is left null
            /// here and is set by derived workers.
            /// </summary>
            public Worker(string operName, string sourceFolder, IEnumerable<string> fileBefore) {
                _operName = operName;
                _sourceFolder = sourceFolder;
                _fileBefore = fileBefore;
                ResultLogs = new List<IResultLog>();
                ResultMsgs = new List<IResultMessage>();
            }

            /// <summary>
            /// Список обобщений о результате операции
            /// </summary>
            public List<IResultLog> ResultLogs { get; set; }

            /// <summary>
            /// Список сообщений о результате операции
            /// </summary>
            public List<IResultMessage> ResultMsgs { get; set; }

            /// <summary>
            /// Токен
            /// </summary>
            public CancellationTokenSource Cts { protected get; set; }

            /// <summary>
            /// Количество файлов, которые обработаны в одной обработываемой папке
            /// </summary>
            public int FileInDirCount {
                get { return _fileInDirCount; }
            }

            /// <summary>
            /// Records one failure twice: as a log entry with the folder path and as a user message
            /// with the folder's display name. Both are fixed against the source folder.
            /// </summary>
            protected void FixError(Exception ex, string file,
                    string folderName, string folderPath) {
                ResultLogError resultLogError = new ResultLogError(_operName,
                    file, ex, folderPath);
                resultLogError.Fix(_sourceFolder);
                ResultLogs.Add(resultLogError);

                ResultMessageError resultMessageError = new
                    ResultMessageError(ex, _operName, file,
                    folderName);
                AddMessage(resultMessageError);
            }

            /// <summary>
            /// Добавление зафиксированного резултата операции
            /// </summary>
            /// <param name="resMsg">Результат операции</param>
            protected void AddMessage(IResultMessage resMsg) {
                // Every message and log is fixed against the source folder before it is stored.
                // Adding to the list directly skips this step.
                resMsg.Fix(_sourceFolder);
                ResultMsgs.Add(resMsg);
            }

            /// <summary>
            /// Добавление зафиксированного лога операции
            /// </summary>
            /// <param name="resMsg">Лог операции</param>
            protected void AddLog(IResultLog resMsg) {
                resMsg.Fix(_sourceFolder);
                ResultLogs.Add(resMsg);
            }

            /// <summary>
            /// Вызывает событие, сигнализорующее, что была закончена обработка файла
            /// </summary>
            /// <param name="fileName">Имя файла</param>
            public void OnAfterFileProcessed(string fileName) {
                if (AfterFileProcessed != null) {
                    AfterFileProcessed(this, fileName);
                }
            }

            /// <summary>
            /// Вызывает событие, сигнализорующее, что началась обработка 
            /// новой папки
            /// </summary>
            /// <param name="dirPath">Полный путь к папке</param>
            public void OnFilesProcessRestart(string dirPath) {
                if (FilesProcessRestart != null) {
                    FilesProcessRestart(this, dirPath);
                }
            }

            public enum DelFileResult {
                None,
                DelSuccess,
                DelError,
                Omitted,
            }
            /// <summary>
            /// A file on the exclude list is not deleted. It gets a warning log and a progress
            /// event, with omitEventMsg formatted with {0} as the file name. Omitted files do not
            /// raise _fileInDirCount; only successful deletes count.
            /// </summary>
            public DelFileResult DelFile(string file, string omitLogMsg, string omitEventMsg,
                    Func<string, IResultLog> resultLogFactory) {
                DelFileResult delFileResult = DelFileResult.None;
                if (_excludeFiles != null && _excludeFiles.Contains(file)) {
                    AddLog(new ResultLogWarnDetailInFolder(
                        omitLogMsg, file, null));
                    delFileResult = DelFileResult.Omitted;
                    OnAfterFileProcessed(string.Format(omitEventMsg, file));
                }
                else {
                    bool thisRes = DelFile(file, resultLogFactory);
                    if (thisRes) {
                        delFileResult = DelFileResult.DelSuccess;
                    }
                    else {
                        delFileResult = DelFileResult.DelError;
                    }
                }
                return delFileResult;
            }

            /// <summary>
            /// A failure to delete is caught and recorded, never rethrown, so a bad file does not
            /// stop a loop over the rest. The success log is built only after File.Delete returns.
            /// </summary>
            public bool DelFile(string file, Func<string, IResultLog> resultLogFactory) {
                try {
                    string fileWithPath = Path.Combine(_sourceFolder, file);
                    File.Delete(fileWithPath);
                    IResultLog resultLog =
                        resultLogFactory(file);
                    AddLog(resultLog);
                    // The counter goes up only after the delete succeeded and was logged.
                    _fileInDirCount++;
                    OnAfterFileProcessed(string.Format("удалено {0}", file));
                    return true;
                }
                catch (Exception ex) {
                    FixError(ex, file, "Исходной папке", _sourceFolder);
                    OnAfterFileProcessed(string.Format("ошибка при удалении {0}", file));
                    return false;
                }
            }
        }
    }
}
