/*
 * Resolves the object bound to a grid row and shows an error message box when no object exists for
 * that row.
 */
using AK.WinForms.Messages;
using AK.WinForms.Utility.UserControls;
using System.Windows.Forms;
using AK.Utility;

namespace FilePageNavigator.Extensions
{
    public static class SelectableGridUtil
    {
        public static T GetObjectByRowWithMsg<T>(this SelectableGridControl<T> selGrid, DataGridViewRow row) where T : class, ISelectable
        {
            T obj = selGrid.GetObjectByRow(row);
            // When a row has no bound object, an error box is shown and null is returned. Callers
            // must still check the result for null.
            if (obj == null)
            {
                MsgBoxHelper.MsgErr("Для строки не существует объекта для удаления!");
                return null;
            }

            return obj;
        }
    }
}
