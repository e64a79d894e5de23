/*
 * Launches an executable with its own folder as the working directory. It can be fire-and-forget,
 * block until the process exits, or return a Task that completes with the process Id once it
 * exits. Each start call builds a fresh Process through IniProc and replaces Proc, so Proc refers
 * to the latest launch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    public class ProcessHelper
    {
        private readonly string _fileName;
        private readonly bool _wait;
        private readonly EventHandler _eh;

        public Process Proc { get; private set; }

        public ProcessHelper(string fileName) : this(fileName, false, null)
        {
        }

        public ProcessHelper(string fileName, EventHandler eh) : this(fileName, false, eh)
        {
        }

        public ProcessHelper(string fileName, bool wait, EventHandler eh)
        {
            _fileName = fileName;
            _wait = wait;
            _eh = eh;
        }

        public void IniProc()
        {
            Process newProcess = new Process();
            newProcess.StartInfo.FileName = _fileName;
            // The working directory comes from the file path, so relative paths used by the
            // launched program resolve beside its executable.
            newProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(newProcess.StartInfo.FileName);
            Proc = newProcess;
        }

        /// <param name="fixId">Записывает Id процесса.</param>
        public Task<int> Start(Action<int> fixId)
        {
            // AttachedToParent ties the returned task to the enclosing task when this is called
            // from inside one.
            TaskCompletionSource<int> taskCompletionSource = new TaskCompletionSource<int>(TaskCreationOptions.AttachedToParent); // наследование
            IniProc();
            EventHandler exited = null;
            exited = (s, e) =>
            {
                // The handler removes itself first, so SetResult runs once; a second SetResult
                // would throw.
                // The process that exited is the sender; Proc may be a later one by now.
                ((Process)s).Exited -= exited;
                taskCompletionSource.SetResult(((Process)s).Id);
            };
            // EnableRaisingEvents is set before Start so that the Exited event can be raised for
            // this process.
            Proc.EnableRaisingEvents = true;
            Proc.Exited += exited;
            Proc.Start();
            if (fixId != null)
            {
                // fixId receives the Id right after launch, before the returned task completes.
                fixId(Proc.Id);
            }

            return taskCompletionSource.Task;
        }

        public void Start()
        {
            IniProc();
            if (_eh != null)
            {
                Proc.EnableRaisingEvents = true;
                Proc.Exited += _eh;
            }

            Proc.Start();
            if (_wait)
            {
                // With wait true, this call blocks the caller until the launched process exits.
                Proc.WaitForExit();
            }
        }

        public static int StartNoWait(string fileName, EventHandler eh)
        {
            ProcessHelper helper = new ProcessHelper(fileName, eh);
            helper.Start();
            // wait is false on this path, so the Id is returned while the process keeps running.
            return helper.Proc.Id;
        }
    }
}
