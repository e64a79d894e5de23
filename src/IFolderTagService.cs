/*
 * Contract for a lookup service over folder tags and their views, adding view listing and new id
 * allocation.
 */
namespace FilePageNavigator
{
    using System.Collections.Generic;

    public interface IFolderTagService : ILookupService<FolderTag, FolderTagView>
    {
        List<FolderTagView> GetAllViews();

        List<FolderTagView> GetAllViewsReadOnly();

        int GetNewId();
    }
}
