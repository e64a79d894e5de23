/*
 * Deletes an item through a lookup service and, after each successful save, raises an event
 * carrying the service's current store and the items deleted since the last success.
 */
using System;
using System.Collections.Generic;
using Utility = AK.Utility;
using FilePageNavigator.Extensions;

namespace FilePageNavigator
{
    public class LookupDelSaver<T, V> where T : class where V : T, Utility.ISelectable
    {
        public class AfterDelAndSavedEventArgs<U> : EventArgs
        {
            public AfterDelAndSavedEventArgs(IList<U> newStore, List<U> delItems)
            {
                NewSource = newStore;
                DelItems = delItems;
            }

            public IList<U> NewSource { get; private set; }
            public List<U> DelItems { get; private set; }
        }

        // events section - begin
        public event EventHandler<AfterDelAndSavedEventArgs<V>> AfterDelAndSaved;

        // events section - end
        private ILookupService<T, V> _service;
        private List<V> _delFolders = new List<V>();

        public LookupDelSaver(ILookupService<T, V> service)
        {
            _service = service;
        }

        public void DelAndSave(V tfv, int selCount)
        {
            // The item is queued before the service call and stays queued if the save fails, so
            // after one failure and then one success the event lists both items.
            _delFolders.Add(tfv);

            var result = _service.DelAndSave(tfv, selCount);
            if (result.Item1)
            {
                OnAfterDelAndSaved(new AfterDelAndSavedEventArgs<V>(_service.Store, _delFolders));
                // Handlers get this same list instance, which is emptied right after they return,
                // so a handler that keeps it must copy it.
                _delFolders.Clear();
            }
            else
            {
                if (result.Item2 != null)
                    AK.WinForms.Messages.MsgBoxHelper.MsgErr(result.Item2);
            }
        }

        protected virtual void OnAfterDelAndSaved(AfterDelAndSavedEventArgs<V> e)
        {
            var h = AfterDelAndSaved;
            if (h != null)
                h(this, e);
        }
    }
}
