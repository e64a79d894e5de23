using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// Runs form code on the test thread: awaits come back through a context of that thread, which
    /// WaitUntil pumps; message boxes that come up meanwhile are closed and their texts kept.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public List<string> MessageBoxTexts { get; } = new List<string>();

        public Ui()
        {
            // Mono's WindowsFormsSynchronizationContext posts to one control made on the first thread
            // that used it, while xunit may run a later test on another thread, whose awaits would
            // then never come back. This context posts to a control of the test's thread, and the
            // controls made meanwhile do not put Mono's back.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThreadContext());
            _timer.Tick += (s, e) =>
            {
                // Under Mono a message box is a form of its own; its text is kept in msgbox_text.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var textField = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    MessageBoxTexts.Add(box.Text + ": " + textField?.GetValue(box));
                    box.Close();
                }
            };
            _timer.Start();
        }

        public static void WaitUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static IEnumerable<T> Find<T>(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t)
                    yield return t;
                foreach (var inner in Find<T>(c))
                    yield return inner;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public void Dispose()
        {
            _timer.Dispose();
            SynchronizationContext.SetSynchronizationContext(_previous);
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control _control = new Control();

            public ThreadContext()
            {
                _control.CreateControl();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _control.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _control.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
