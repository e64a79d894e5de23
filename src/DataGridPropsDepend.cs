/*
 * Recolors a grid's rows by testing each row's string, produced by the supplied function, against
 * the opened-file date filter held in the type holder.
 */
using System.Drawing;
using System.Windows.Forms;
using FilePageNavigator.Extensions;

namespace FilePageNavigator
{
    public class DataGridPropsDepend
    {
        private DataGridView _dataGrid;
        private Color _defaultRowBackColor;
        private Color _matchColor;
        private System.Func<DataGridViewRow, string> _func;

        public DataGridPropsDepend(DataGridView dataGrid, System.Func<DataGridViewRow, string> func, Color defaultRowBackColor, Color matchColor)
        {
            _dataGrid = dataGrid;
            _func = func;
            _defaultRowBackColor = defaultRowBackColor;
            _matchColor = matchColor;
        }

        public void OnOpenedFilesDatesType(OpenedFilesManager openedFilesManager, OpenedFilesDatesToTypeHolder typeHolder)
        {
            // Each row's string from _func goes to IsMatch with the holder's DateType and Days;
            // the predicate and both colors are handed to the SetRowsBackColor extension.
            _dataGrid.SetRowsBackColor(gridRow => openedFilesManager.IsMatch(_func(gridRow), typeHolder.DateType, typeHolder.Days),
                 _defaultRowBackColor, _matchColor);
        }
    }
}
