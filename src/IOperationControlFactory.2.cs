namespace FilePageNavigator
{
    using System;
    using System.Windows.Forms;

    using FilePageNavigator.Operations;

    public interface IOperationControlFactory
    {
        Control GetControl(OperationBase opBase);
        /// <summary>
        /// Returns the control's type without building it.
        /// </summary>
        Type GetControlType(OperationBase opBase);
    }
}
