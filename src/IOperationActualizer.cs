namespace FilePageNavigator
{
    using System;

    using FilePageNavigator.Operations;

    public interface IOperationActualizer
    {
        event EventHandler<ActualizerAfterChangeEventArgs> AfterChange;
        /// <summary>
        /// Separate event for tab navigation, apart from AfterChange.
        /// </summary>
        event EventHandler TabEvent;

        /// <summary>
        /// Updates the editor from the given operation.
        /// </summary>
        void Actualize(OperationBase operation);

        void Reset();

        void SetFocus();
    }

    /// <summary>
    /// An edit made on a card; Reason tells the kind where the card names one.
    /// </summary>
    public class ActualizerAfterChangeEventArgs : EventArgs
    {
        public ActualizerAfterChangeEventArgs()
        {
        }

        public ActualizerAfterChangeEventArgs(int reason)
        {
            Reason = reason;
        }

        public int Reason { get; private set; }
    }
}
