/*
 * Lookup service for target folders that also returns view lists, held or fresh, and strips tag
 * ids from folders.
 */
using AK.Data;
using System.Collections.Generic;

namespace FilePageNavigator
{
    public interface IFolderService : ILookupService<TargetFolder, TargetFolderView>
    {
        List<TargetFolderView> GetAllViews();
        List<TargetFolderView> GetAllViewsReadOnly();
        void DelTags(IEnumerable<int> tagsIds);
    }
}
