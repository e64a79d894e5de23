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
}
