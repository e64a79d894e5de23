/*
 * Asks the user once per multi-row deletion, then applies that answer to every per-row call of the
 * same batch, counting calls against the number of rows selected when it asked.
 */
using System.Windows.Forms;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    internal class DataGridUserDelRowHandler
    {
        private string _listName;
        private DataGridView _dgv;
        private bool _opersDelNotAllowed = false;
        private int _numOfDelOpers = 0;
        private int _selRowsToDel = 0;

        //--------------------------------------------------------------------------------
        public DataGridUserDelRowHandler(DataGridView dgv, string listName)
        {
            _listName = listName;
            _dgv = dgv;
        }

        //--------------------------------------------------------------------------------
        public bool Handle(DataGridViewRowCancelEventArgs e)
        {
            bool ret = _opersDelNotAllowed;
            // The first call of a batch asks for confirmation and records the selected-row count
            // as the batch size.
            if (_numOfDelOpers == 0)
            {
                if (MsgBoxHelper.QuestionAreYouReallyYesNo(@"удалить выбранные " + _listName) == DialogResult.No)
                    ret = _opersDelNotAllowed = true;

                _selRowsToDel = _dgv.SelectedRows.Count;
            }

            _numOfDelOpers++;

            // A refused batch cancels each row's deletion and returns true; the last call clears
            // the refusal.
            if (_opersDelNotAllowed)
            {
                e.Cancel = true;

                if (_numOfDelOpers == _selRowsToDel)
                {
                    _opersDelNotAllowed = false;
                    ret = true;
                }
            }

            // Once the count reaches the batch size, the counters reset so the next deletion asks
            // again; with 3 rows selected and No answered, calls one to three all cancel.
            if (_numOfDelOpers == _selRowsToDel)
            {
                _numOfDelOpers = 0;
                _selRowsToDel = 0;
            }

            return ret;
        }
    }
}
