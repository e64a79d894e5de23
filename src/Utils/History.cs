/*
 * Keeps a back/forward history of values of T using two stacks around one current value. Assigning
 * Current pushes the old value onto the back stack and clears the forward stack. Back and Forward
 * move the current value onto the opposite stack, pop the new one, and raise an event carrying
 * both values. MoveBack and MoveForward chain several such steps and then raise one AfterMove.
 * SetPrevCurrent replaces the current value without touching either stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FilePageNavigator.Utils
{
    class History<T>
    {
        /// <summary>
        /// Both stacks are created lazily through the properties below, while Back and Forward
        /// check these fields directly, so a stack that was never created counts as empty.
        /// </summary>
        private Stack<T> FBackHistory;
        private Stack<T> FForwardHistory;
        private T FCurrent;


        /// <summary>
        /// Raised from the Current setter after the stacks have changed but before the new value is
        /// stored; it carries the outgoing value.
        /// </summary>
        public event EventHandler<BeforeSetCurrentEventArgs<T>> BeforeSetCurrent;
        public event EventHandler<AfterNavigateEventArgs<T>> AfterNavigate;
        public event EventHandler<AfterNavigateEventArgs<T>> AfterBack;
        public event EventHandler<AfterNavigateEventArgs<T>> AfterForward;
        public event EventHandler<HistoryEventArgs<T>> AfterMove;

        /// <summary>
        /// Вполне заслуживает традиционное название "future"
        /// Содержит объекты, когда нажали кнопку "Назад"
        /// Отвечает за действие кнопки "Вперед".
        /// </summary>
        private Stack<T> ForwardHistory
        {
            get
            {
                return FForwardHistory ?? (FForwardHistory = new Stack<T>());
            }
        }

        /// <summary>
        /// Содержит объекты, которые просматривались.
        /// Отвечает за действие кнопки "Назад".
        /// </summary>
        private Stack<T> BackHistory
        {
            get
            {
                return FBackHistory ?? (FBackHistory = new Stack<T>());
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when nothing lies behind, including when the back stack
        /// was never created. AfterBack receives the new current value as Value and the value just
        /// left as Target.
        /// </summary>
        public T Back()
        {
            if (FBackHistory == null || FBackHistory.Count <= 0)
                throw new InvalidOperationException();

            T target = FCurrent;
            ForwardHistory.Push(Current);
            FCurrent = FBackHistory.Pop();

            OnAfterBack(new AfterNavigateEventArgs<T>(FCurrent, target));

            return FCurrent;
        }

        /// <summary>
        /// Mirror of Back: the current value goes onto the back stack, and the forward stack's top
        /// becomes current.
        /// </summary>
        public T Forward()
        {
            if (FForwardHistory == null || FForwardHistory.Count <= 0)
                throw new InvalidOperationException();

            T target = FCurrent;
            BackHistory.Push(Current);
            FCurrent = FForwardHistory.Pop();

            OnAfterForward(new AfterNavigateEventArgs<T>(FCurrent, target));

            return FCurrent;
        }

        /// <summary>
        /// The loop runs index + 1 times, so index 0 takes one step and index 2 takes three. Each
        /// step raises AfterBack, then AfterMove follows once with the final value. A negative
        /// index takes no step but still raises AfterMove.
        /// </summary>
        public void MoveBack(int index)
        {
            while (index > -1)
            {
                this.Back();
                index--;
            }

            OnAfterMove(new HistoryEventArgs<T>(this.Current));
        }

        /// <summary>
        /// Same step counting as MoveBack: each step raises AfterForward, and AfterMove is raised
        /// once at the end.
        /// </summary>
        public void MoveForward(int index)
        {
            while (index > -1)
            {
                this.Forward();
                index--;
            }

            OnAfterMove(new HistoryEventArgs<T>(this.Current));
        }

        /// <summary>
        /// Replaces the current value without pushing it anywhere, clearing the forward stack or
        /// raising any event.
        /// </summary>
        public void SetPrevCurrent(T currentInTheFuture)
        {
            this.FCurrent = currentInTheFuture;
        }

        public T Current
        {
            get
            {
                return this.FCurrent;
            }
            // Every assignment, even of an equal value, pushes the old value and empties the
            // forward stack. The first assignment pushes default(T) unless SetPrevCurrent set a
            // value before it.
            set
            {
                BackHistory.Push(FCurrent);
                if (FForwardHistory != null)
                {
                    FForwardHistory.Clear();
                }

                OnBeforeSetCurrent(new BeforeSetCurrentEventArgs<T>(FCurrent));

                FCurrent = value;
            }
        }

        protected virtual void OnAfterForward(AfterNavigateEventArgs<T> e)
        {
            if (AfterForward != null)
            {
                AfterForward(this, e);
            }
        }

        protected virtual void OnAfterBack(AfterNavigateEventArgs<T> e)
        {
            if (AfterBack != null)
            {
                AfterBack(this, e);
            }
        }

        protected virtual void OnBeforeSetCurrent(BeforeSetCurrentEventArgs<T> e)
        {
            if (BeforeSetCurrent != null)
            {
                BeforeSetCurrent(this, e);
            }
        }

        protected virtual void OnAfterMove(HistoryEventArgs<T> e)
        {
            if (AfterMove != null)
            {
                AfterMove(this, e);
            }
        }

        public class HistoryEventArgs<T1> : EventArgs
        {
            private T1 FT;
            public HistoryEventArgs(T1 value)
            {
                this.Value = value;
            }

            public T1 Value
            {
                get { return this.FT; }
                private set { this.FT = value; }
            }
        }

        public class AfterNavigateEventArgs<T1> : HistoryEventArgs<T1>
        {
            /// <summary>
            /// Target has its own backing field, separate from the private field behind the base
            /// Value.
            /// </summary>
            private T1 FT;
            public AfterNavigateEventArgs(T1 value, T1 target) : base(value)
            {
                this.Target = target;
            }

            public T1 Target
            {
                get { return this.FT; }
                set { this.FT = value; }
            }
        }

        public class BeforeSetCurrentEventArgs<T1> : HistoryEventArgs<T1>
        {
            public BeforeSetCurrentEventArgs(T1 value) : base(value) { }
        }
    }
}
