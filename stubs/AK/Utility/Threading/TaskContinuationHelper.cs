// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace AK.Utility.Threading
{
    /// <summary>
    /// Runs work off the calling thread and hands its outcome to callbacks on the caller's
    /// synchronization context (the UI thread of a form): success, fault or cancel, then finishing.
    /// </summary>
    public class TaskContinuationHelper : IDisposable
    {
        [ThreadStatic]
        private static TaskContinuationHelper _curHelper;

        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private Action<object> _onSuccess;
        private Action<Exception> _onFault;
        private Action _onCancel;
        private Action<object> _onFinishing;

        /// <summary>
        /// The helper whose work runs on the current thread, or null.
        /// </summary>
        public static TaskContinuationHelper GetCurHelper()
        {
            return _curHelper;
        }

        public bool IsCanceled { get; private set; }

        public void Cancel()
        {
            IsCanceled = true;
            try { _cts.Cancel(); } catch (ObjectDisposedException) { }
        }

        public TaskContinuationHelper OnSuccess(Action<object> onSuccess)
        {
            _onSuccess = onSuccess;
            return this;
        }

        public TaskContinuationHelper OnFault(Action<Exception> onFault)
        {
            _onFault = onFault;
            return this;
        }

        public TaskContinuationHelper OnCancel(Action onCancel)
        {
            _onCancel = onCancel;
            return this;
        }

        public TaskContinuationHelper OnFinishing(Action<object> onFinishing)
        {
            _onFinishing = onFinishing;
            return this;
        }

        /// <summary>
        /// Runs the work on the thread pool with the callbacks set by OnSuccess, OnFault, OnCancel
        /// and OnFinishing.
        /// </summary>
        public Task Run(Action work)
        {
            return RunTask((tf, cts) => tf.StartNew(() =>
                {
                    _curHelper = this;
                    try { work(); }
                    finally { _curHelper = null; }
                }, cts.Token),
                _onSuccess == null ? (Action)null : () => _onSuccess(null),
                _onFault,
                () =>
                {
                    if (IsCanceled && _onCancel != null) _onCancel();
                    if (_onFinishing != null) _onFinishing(null);
                });
        }

        /// <summary>
        /// Starts the task that start makes and calls onSuccess, onError (with the task's exception)
        /// and onFinally after it; each of the three may be null.
        /// </summary>
        public Task RunTask(Func<TaskFactory, CancellationTokenSource, Task> start, Action onSuccess,
            Action<Exception> onError, Action onFinally)
        {
            var scheduler = SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
            Task task;
            try
            {
                task = start(new TaskFactory(TaskScheduler.Default), _cts);
            }
            catch (Exception ex)
            {
                task = Task.FromException(ex);
            }
            return task.ContinueWith(t =>
            {
                try
                {
                    if (t.IsCanceled || _cts.IsCancellationRequested)
                        IsCanceled = true;
                    else if (t.IsFaulted)
                    {
                        if (onError != null) onError(t.Exception.GetBaseException());
                    }
                    else if (onSuccess != null)
                        onSuccess();
                }
                finally
                {
                    if (onFinally != null) onFinally();
                }
            }, CancellationToken.None, TaskContinuationOptions.None, scheduler);
        }

        public void Dispose()
        {
            _cts.Dispose();
        }
    }

    public static class TaskHelper
    {
        public static Task CompletedTask()
        {
            return Task.FromResult(0);
        }
    }
}
