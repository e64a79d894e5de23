using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FilePageNavigator.FileIconStores
{
    /// <summary>
    /// Keeps the files of the loaded folder as the grid shows them, so a refresh can tell what
    /// came and what went. The items are the grid's own, so ticks and images stay with them.
    /// </summary>
    public class FileIconStoreHolder
    {
        [Flags]
        public enum RefreshState
        {
            NoChange = 0,
            /// <summary>
            /// Files went or were written to: the grid takes Store anew.
            /// </summary>
            FullChanged = 1,
            /// <summary>
            /// Only new files came: the grid appends Added.
            /// </summary>
            Added = 2
        }

        public FileIconStoreHolder(FileIconStore store)
        {
            Store = store.ToList();
            Added = new List<FileIconView>();
        }

        public List<FileIconView> Store { get; private set; }

        /// <summary>
        /// The files that the last Refresh found new, in the order it was given.
        /// </summary>
        public List<FileIconView> Added { get; private set; }

        /// <summary>
        /// Compares the folder's files, in the grid's sort order, with Store. New files get their
        /// icon from the dictionary; a file whose write time changed gets the new time.
        /// </summary>
        public RefreshState Refresh(IEnumerable<FileInfo> files, ImagesConcDictionary imagesDict)
        {
            var known = Store.ToDictionary(fiv => fiv.GetFileName(), StringComparer.Ordinal);
            var fresh = new List<FileIconView>();
            var added = new List<FileIconView>();
            bool changed = false;

            foreach (var fi in files)
            {
                FileIconView fiv;
                if (known.TryGetValue(fi.Name, out fiv))
                {
                    if (fiv.LastWriteTime != fi.LastWriteTime)
                    {
                        fiv.LastWriteTime = fi.LastWriteTime;
                        changed = true;
                    }
                }
                else
                {
                    fiv = FileIconViewFactory.CreateByFileInfo(fi);
                    fiv.Image = imagesDict.GetOrAdd(fi.FullName);
                    added.Add(fiv);
                }
                fresh.Add(fiv);
            }

            // A file that went is one of Store that the folder no longer gives.
            changed |= fresh.Count - added.Count != Store.Count;

            Added = added;
            Store = fresh;

            if (changed)
                return RefreshState.FullChanged;
            return added.Count > 0 ? RefreshState.Added : RefreshState.NoChange;
        }

        public void Remove(FileIconView fiv)
        {
            Store.Remove(fiv);
        }

        /// <summary>
        /// Gives the stored item of the same file the image of the given one.
        /// </summary>
        public void UpdateImage(FileIconView fiv)
        {
            var own = Store.FirstOrDefault(f => f.GetFileName() == fiv.GetFileName());
            if (own != null && !ReferenceEquals(own, fiv))
                own.Image = fiv.Image;
        }
    }
}
