/*
 * Loads and saves a list of T as XML in a file whose location comes from an IFolderFileStore,
 * which is a SettingsFolderFileStore unless one is passed in. GetAll and SaveAll never throw: each
 * returns a tuple of its result and an exception. SaveAll needs a file name first, given either to
 * a constructor or to InitFileName, which sets the shared _fileStoreWasInit flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using AK.Utility;


namespace FilePageNavigator.Common
{
    public class XMLFileService<T>
    {
        private IFolderFileStore _ffStore;

        public XMLFileService(string fileName) : this(fileName, new SettingsFolderFileStore())
        { }

        /// <summary>
        /// Set only by InitFileName. SaveAll checks it and GetAll does not.
        /// </summary>
        private bool _fileStoreWasInit = false;

        public XMLFileService(string fileName, IFolderFileStore ffStore)
        {
            _ffStore = ffStore;
            InitFileName(fileName);
        }

        /// <summary>
        /// Leaves the file name unset, so SaveAll fails until InitFileName is called.
        /// </summary>
        public XMLFileService(IFolderFileStore ffStore)
        {
            _ffStore = ffStore;
        }

        public XMLFileService() : this(new SettingsFolderFileStore()) { }

        public Tuple<List<T>, Exception> GetAll()
        {
            try
            {
                _ffStore.EnsureStoreFolderExists();

                // A missing file is not an error: the caller gets an empty list and a null
                // exception.
                if (!File.Exists(_ffStore.GetFullFilePath()))
                {
                    return new Tuple<List<T>, Exception>(new List<T>(), null);
                }
                var result = XmlSerializer<List<T>>.DeserializeFromFile(_ffStore.GetFullFilePath());
                // The serializer's static LastError is passed back with the result.
                return new Tuple<List<T>, Exception>(result, XmlSerializer<List<T>>.LastError);
            }
            catch (Exception ex)
            {
                // A failure in the store or the file check returns a null list with the exception.
                return new Tuple<List<T>, Exception>(null, ex);
            }
        }

        public Tuple<bool, Exception> SaveAll(List<T> source)
        {
            try
            {
                _ffStore.EnsureStoreFolderExists();
                // The folder is already ensured by this point, even when the save is refused.
                if (!_fileStoreWasInit)
                {
                    return new Tuple<bool, Exception>(false, new Exception("Не был инициализирован файл для хранилища!"));
                }
                var successful = XmlSerializer<List<T>>.SerializeToFile(source, _ffStore.GetFullFilePath());
                return new Tuple<bool, Exception>(successful, XmlSerializer<List<T>>.LastError);
            }
            catch (Exception ex)
            {
                return new Tuple<bool, Exception>(false, ex);
            }
        }

        public void InitFileName(string fileName)
        { _ffStore.InitFileName(fileName); _fileStoreWasInit = true; }
    }
}
