using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    /// <summary>
    /// Запускает прогресс форму, запускает таск с логикой, вычисляет количество обработанных объектов, 
    /// отображает таск в виде строки вместе с количеством обработанных объектов из обработанных всего и в процентном отношении.
    /// </summary>
    /// <typeparam name="T">Тип объектов обрабатываемых в таске</typeparam>
    class ProgressFormController<T>
    {
        /// <summary>
        /// Builds the Action run as the logic task; it gets the object list, this controller for
        /// Report calls, and the cancellation token.
        /// </summary>
        private Func<IEnumerable<T>, ProgressFormController<T>, CancellationToken, Action> _getprogressAction;
        private Func<IEnumerable<T>> _getprogressObjects;
        private frmCommandProgress _frmCommandProgress;
        private Task _finishTask;
        private readonly object _locker = new object();
        /// <summary>
        /// Processed objects not yet passed to the form; starts at 1 because each report counts
        /// itself.
        /// </summary>
        private int _reportDelta = 1;


        public ProgressFormController(Func<IEnumerable<T>> getprogressObjects, Func<IEnumerable<T>, ProgressFormController<T>, CancellationToken, Action> getprogressAction)
        {
            _getprogressAction = getprogressAction;
            _getprogressObjects = getprogressObjects;
        }

        /// <summary>
        /// Только один раз для одного объекта запускается, иначе менять код нужно.
        /// </summary>
        public void RunProgressForm(string formText)
        {
            //новый токен, после отмен в прошлых запусках - новый
            var cts = new CancellationTokenSource();
            //список обрабатываемых объектов передается таску "логики"
            var progressObjs = _getprogressObjects().ToList();
            //отдельный таск для запуска формы прогресса
            Task.Run(() =>
            {
                // The form is created and shown on a pool thread, so this field stays null for a
                // while; Report checks for that, and the continuation waits for it.
                _frmCommandProgress =
                        new frmCommandProgress(_locker, progressObjs.Count(), cts) { Text = formText };
                _frmCommandProgress.ShowDialog();
            });
            //запускается таск "логики"
            var tlogic = Task.Run(_getprogressAction(progressObjs, this, cts.Token), cts.Token);
            //по выполнении таска "логики"... 
            _finishTask = tlogic.ContinueWith(t =>
            {
                //в случае ошибки
                if (t.IsFaulted) MsgBoxHelper.MsgErr(t.Exception);
                //в случае отмены
                if (t.IsCanceled) MsgBoxHelper.MsgInform("Операция была отменена!");
                //так или иначе останавливается Монитор, закрывая форму прогресса.
                SpinWait.SpinUntil(() => _frmCommandProgress != null && _frmCommandProgress.IsHandleCreated);
                _frmCommandProgress.Quit();
                //диспозится токен
                try { cts.Dispose(); } catch (Exception) { }
            }
            );
        }

        /// <summary>
        /// Null until RunProgressForm has run; completes after the logic task ends and the form has
        /// been told to quit.
        /// </summary>
        public Task FinishTask
        {
            get { return _finishTask; }
        }

        public void Report(string report)
        {
            lock (_locker)
            {
                //если контрол ещё не создан - накапливается количество обработанных объектов
                if (_frmCommandProgress == null || !_frmCommandProgress.IsHandleCreated)
                {
                    // Example: three reports before the handle exists raise the count from 1 to 4,
                    // and the next delivered report passes 4, covering them and itself.
                    _reportDelta++;
                    return;
                }
                _frmCommandProgress.ReportDelta = _reportDelta;
                _reportDelta = 1;
                _frmCommandProgress.CurString = report;
                _frmCommandProgress.RefreshCancelSignal = true;

                // Pulse must run while holding _locker; it wakes a thread waiting on the same
                // object the form received.
                Monitor.Pulse(_locker);
            }
        }

    }
}
