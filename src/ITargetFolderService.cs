/*
 * Declares a target folder service contract that extends IServiceCrOneUpdOneDelMany with view
 * listing, view deletion and a view store.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AK.Utility;
using AK.Data;

namespace FilePageNavigator
{
    public interface ITargetFolderService : IServiceCrOneUpdOneDelMany<TargetFolder>
    {
        List<TargetFolderView> GetAllViews();

        int Delete(TargetFolderView item);

        IList<TargetFolderView> Store { get; }
    }
}
