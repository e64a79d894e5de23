/*
 * Edits or adds a FolderTag, returning a flag paired with the resulting tag.
 */
using System;

namespace FilePageNavigator
{
    public interface IFolderTagModifier
    {
        Tuple<bool, FolderTag> Edit(FolderTag ft);
        Tuple<bool, FolderTag> Add(FolderTag ft);
    }
}
