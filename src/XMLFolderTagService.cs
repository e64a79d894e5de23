/*
 * Keeps folder tags in an XML file found through an IFolderFileStore, holding a loaded list of
 * FolderTagView rows that callers edit through Store. GetAllViews reads the file into that list,
 * or starts an empty list when the file is absent. SaveChanges writes the list back as FolderTag
 * records. Delete removes rows and counts them until the next save resets the count. GetAllViews
 * must run before Store, GetNewId, Delete or SaveChanges, since they all use the list it sets.
 */
using AK.Data;
using AK.Utility;
using AK.WinForms.Messages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FilePageNavigator
{
    public class XMLFolderTagService : IFolderTagService
    {
        private IFolderFileStore _ffStore;
        public XMLFolderTagService(string fileName) 
            : this(fileName, new SettingsFolderFileStore())
        { }

        /// <summary>
        /// The store gets its file name here, before any method asks it for a path.
        /// </summary>
        public XMLFolderTagService(string fileName, IFolderFileStore ffStore)
        {
            _ffStore = ffStore;
            _ffStore.InitFileName(fileName);
        }

        /// <summary>
        /// Null until GetAllViews runs; the first Delete after a load or save swaps in a new list
        /// of copies.
        /// </summary>
        private List<FolderTagView> _tTagsSource;

        public List<FolderTagView> GetAllViews()
        {
            _ffStore.EnsureStoreFolderExists();

            if (!System.IO.File.Exists(_ffStore.GetFullFilePath()))
            {
                _tTagsSource = new List<FolderTagView>();
            }
            else
            {
               _tTagsSource = XmlSerializer<List<FolderTag>>
                                                .DeserializeFromFile(_ffStore.GetFullFilePath())
                                                .Select(ft => new FolderTagView { Id = ft.Id, Name = ft.Name })
                                                .ToList();
            }
            
            return _tTagsSource;
        }
        
        public List<FolderTagView> GetAllViewsReadOnly()
        {
            _ffStore.EnsureStoreFolderExists();

            if (!System.IO.File.Exists(_ffStore.GetFullFilePath()))
            {
                return new List<FolderTagView>();
            }

            // Builds a fresh list on each call and leaves the held list untouched.
            return XmlSerializer<List<FolderTag>>.DeserializeFromFile(_ffStore.GetFullFilePath()).Select(ft => new FolderTagView { Id = ft.Id, Name = ft.Name }).ToList();
        }

        public void SaveChanges()
        {
            try
            {
                _ffStore.EnsureStoreFolderExists();

                XmlSerializer<List<FolderTag>>
                    .SerializeToFile(_tTagsSource
                        .Select(ftv => 
                            new FolderTag { Id = ftv.Id, Name = ftv.Name })
                        .ToList()
                        , _ffStore.GetFullFilePath());
            }
            catch(Exception ex)
            {
                // The exception goes to MsgErr and is not rethrown.
                ex.MsgErr();
            }
            finally
            {
                // Runs even when the write fails, so after any Delete the next Delete copies rows
                // again and the count restarts.
                if(!_firstDel)
                {
                    _firstDel = true;
                    _delsCount = 0;
                }
            }
        }

        public int GetNewId()
        {
            // Casting to int? makes Max give null on an empty list, so the first id is 1; ids 2
            // and 7 give 8.
            return (_tTagsSource.Max(i => (int?)i.Id) ?? 0) + 1;
        }

        public IList<FolderTagView> Store
        {
            get { return _tTagsSource; }
            
        }
        
        private bool _firstDel = true;
        private int _delsCount = 0;
        /// <summary>
        /// The first Delete after a load or save swaps in copies of the rows. Rows held from the
        /// earlier list still find their copies, since views are equal by Id and Name; a row that
        /// matches nothing makes the method throw.
        /// </summary>
        public int Delete(FolderTagView item)
        {
            if (_firstDel)
            {
                _tTagsSource = _tTagsSource.Select( tf => new FolderTagView { Id = tf.Id, Name = tf.Name, Checked = tf.Checked}).ToList();
                _firstDel = false;
            }

            var res = _tTagsSource.Remove(item);

            if (!res) throw new System.ApplicationException("Строка не удалена!");

            // Returns the running count of removals since the last save, such as 1, then 2.
            return ++_delsCount;
        }

        IEnumerable<FolderTag> IRepositoryBase<FolderTag>.GetAll()
        {
            // Only the view-list members work; these FolderTag repository members throw.
            throw new NotSupportedException();
        }

        public void Update(FolderTag item)
        {
            throw new NotSupportedException();
        }

        public void Add(FolderTag item)
        {
            throw new NotSupportedException();
        }

        public void Delete(IEnumerable<FolderTag> items)
        {
            throw new NotSupportedException();
        }
    }
}
