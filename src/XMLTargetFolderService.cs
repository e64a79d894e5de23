using AK.Data;
using AK.Utility;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FilePageNavigator
{
    /// <summary>
    /// Keeps target folders in a settings XML file; only the view-based members work.
    /// </summary>
    class XMLTargetFolderService : IFolderService
    {
        private string _fileName;
        public XMLTargetFolderService(string fileName)
        {
            _fileName = fileName;
        }

        private List<TargetFolderView> _tFolderSource;

        /// <summary>
        /// Every call rereads the file and replaces the list behind Store, so unsaved deletions are
        /// lost.
        /// </summary>
        public List<TargetFolderView> GetAllViews()
        {
            SettingsHelper.EnsureSettingsFolderExists();

            if (!File.Exists(GetFilePath()))
            {
                _tFolderSource = new List<TargetFolderView>();
            }
            else
            {
                // Tags is the same list object as in the loaded entity, not a copy.
                _tFolderSource = XmlSerializer<List<TargetFolder>>.DeserializeFromFile(GetFilePath())
                    .Select(tf => new TargetFolderView { Alias = tf.Alias, Path = tf.Path, Tags = tf.Tags }).ToList();
            }
            
            
            return _tFolderSource;
        }

        public List<TargetFolderView> GetAllViewsReadOnly()
        {
            SettingsHelper.EnsureSettingsFolderExists();

            if (!File.Exists(GetFilePath()))
            {
                return new List<TargetFolderView>();
            }

            return XmlSerializer<List<TargetFolder>>.DeserializeFromFile(GetFilePath()).Select(tf => new TargetFolderView { Alias = tf.Alias, Path = tf.Path, Tags = tf.Tags }).ToList();
        }

        /// <summary>
        /// Removes the given tag ids from every folder and writes the file at once. It works on a
        /// fresh read from disk and on the list behind Store, so a later SaveChanges does not write
        /// back the removed tags.
        /// </summary>
        public void DelTags(IEnumerable<int> tagsIds)      
        {
            var data = GetAllViewsReadOnly();

            bool changesExists = false;

            foreach (var tId in tagsIds)
            {
                foreach(var item in data.Concat(_tFolderSource ?? new List<TargetFolderView>()))
                {
                    // Remove drops only the first match, so a tag listed twice on one folder keeps
                    // one entry.
                    if(item.Tags.Contains(tId))
                    {
                        item.Tags.Remove(tId);
                        changesExists = true;
                    }
                }
            }

            if (changesExists) SaveChanges(data);
        }

        private void SaveChanges(List<TargetFolderView> source)
        {
            SettingsHelper.EnsureSettingsFolderExists();

            AK.Utility.XmlSerializer<List<TargetFolder>>
                                    .SerializeToFile(source
                                                .Select(tfv => 
                                                    new TargetFolder { Alias = tfv.Alias, Path = tfv.Path, Tags = tfv.Tags })
                                                .ToList(), GetFilePath());
        }
        
        private bool _firstDel = true;
        private int _delsCount = 0;
        /// <summary>
        /// The first call replaces the rows with copies, as in the tag service; a row held from the
        /// earlier list still finds its copy, since views are equal by Alias and Path. A failed
        /// Remove is ignored here, but the count still goes up.
        /// </summary>
        public int Delete(TargetFolderView item)
        {
            if (_firstDel)
            {
                // The copied rows share their Tags lists with the old rows.
                _tFolderSource = _tFolderSource.Select(tf => new TargetFolderView { Alias = tf.Alias, Path = tf.Path, Checked = tf.Checked, Tags = tf.Tags}).ToList();
                _firstDel = false;
            }

            _tFolderSource.Remove(item);
            
            return ++_delsCount ;
            
        }

        private string GetFilePath()
        {
            return SettingsHelper.GetSettingsFilePath(_fileName);
        }
        
        /// <summary>
        /// Unlike the tag service, a save error is passed on to the caller; the delete state is
        /// still reset.
        /// </summary>
        public void SaveChanges()
        {
            try
            {
                SaveChanges(_tFolderSource);
            }
            finally
            {
                if (!_firstDel)
                {
                    _firstDel = true;
                    _delsCount = 0;
                }
            }

        }

        public IEnumerable<TargetFolder> GetAll()
        {
            throw new System.NotSupportedException();
        }

        public void Update(TargetFolder item)
        {
            throw new System.NotSupportedException();
        }

        public void Add(TargetFolder item)
        {
            throw new System.NotSupportedException();
        }

        public void Delete(IEnumerable<TargetFolder> items)
        {
            throw new System.NotSupportedException();
        }

        public IList<TargetFolderView> Store {  get { return _tFolderSource; } }
    }
}
