/*
 * Supplies IFolderService with two hard-coded folder entries, each an alias and a path. The read
 * methods build a new list on every call instead of keeping shared state, so no call order
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AK.Data;
using AK.WinForms.Utility;

namespace FilePageNavigator
{
    #region mock class services and repositories

    // mock interface implementation
    class MockTargetFolderService : IFolderService
    {
		#region mock repository database
		public void SaveChanges()
		{ throw new NotImplementedException(); }

		/// <summary>
		/// Builds a fresh two-item list on each call. It can be returned as
		/// IEnumerable&lt;TargetFolder&gt; because TargetFolderView converts to TargetFolder by
		/// reference.
		/// </summary>
		public IEnumerable<TargetFolder> GetAll()
        {
			return new List<TargetFolderView>() { new TargetFolderView() { Alias = "Книги по работе", Path = @"C:\Help\Books\" }, new TargetFolderView() { Alias = "Мое", Path = @"C:\Мое" } };
		}

        public void Update(TargetFolder item)
        { throw new NotImplementedException(); }

        public void Add(TargetFolder item)
        { throw new NotImplementedException(); }

        public void Delete(IEnumerable<TargetFolder> items)
        {
            if(items == null) return;
            throw new NotImplementedException();
        }
         #endregion

        // mock business logic layer
		public List<TargetFolderView> GetAllViews()
        {
			// Holds the same two entries as GetAll, again in a new list per call, so edits by one
			// caller never show up in the next call.
			return new List<TargetFolderView>() { new TargetFolderView() { Alias = "Книги по работе", Path = @"C:\Help\Books\" }, new TargetFolderView() { Alias = "Мое",  Path = @"C:\Мое" } };
		}

        public List<TargetFolderView> GetAllViewsReadOnly()
        {
            // Returns the same mutable List type as GetAllViews. Callers are kept apart only
            // because each call builds a new list.
            return GetAllViews();
        }

        public void DelTags(IEnumerable<int> tagsIds)
        { throw new NotImplementedException(); }

        public int Delete(TargetFolderView item)
        { throw new NotImplementedException(); }

        public IList<TargetFolderView> Store
        { get{ throw new NotImplementedException(); } }
    }
    #endregion mock class services and repositories
}
