/*
 * Resolves a grid row to its item through GetObjectByRowWithMsg and passes it with the selection
 * count to the saver's DelAndSave; a null result ends the call without deleting.
 */
using AK.WinForms.Utility.UserControls;
using System.Windows.Forms;

namespace FilePageNavigator.Extensions {
    public static class LookupDelSaverExtension {
        public static void DelTargetFolderAndEmitEvents<T, V>(this LookupDelSaver<T, V> delSaver, SelectableGridControl<V> selGridControl, DataGridViewRow row, int selCount) where T : class where V : class, T, AK.Utility.ISelectable {
            var del = selGridControl.GetObjectByRowWithMsg(row);
            if(del == null) return;

            delSaver.DelAndSave(del, selCount);
        }
    }
}
