/*
 * Card for a delete command, built on the base control's confirm-or-not choice. Actualize loads a
 * command's NeedConfirm into that choice; each later change by the user is written back to the
 * command and raised as AfterChange, until Reset drops the command. Tab is raised as TabEvent.
 */
using System;
using System.Windows.Forms;
using FilePageNavigator.Operations;

namespace FilePageNavigator
{
    /// <summary>
    /// The card of a delete command: its one setting, whether the deletion is confirmed first.
    /// </summary>
    public class ucDelete : ucNeedConfirmOperation, IOperationActualizer
    {
        public event EventHandler<ActualizerAfterChangeEventArgs> AfterChange;
        public event EventHandler TabEvent;

        private OperationBase _operation = null;
        private bool _inActualize = false;

        public ucDelete()
        {
            Controls.Find("rbNoCheck", true)[0].Text = "Удалять без подтверждения";
            Controls.Find("rbCheck", true)[0].Text = "Запрашивать подтверждение удаления";
            AfterChanged += (s, e) =>
            {
                // Changes raised while Actualize loads a value, or with no command held, are not
                // edits and are neither written nor reported.
                if (_inActualize || _operation == null)
                    return;
                _operation.NeedConfirm = NeedCheck;
                OnAfterChange(new ActualizerAfterChangeEventArgs());
            };
        }

        public void Actualize(OperationBase operation)
        {
            _operation = operation;
            _inActualize = true;
            // The finally clears the flag even if setting NeedCheck throws, so later edits are not
            // dropped.
            try
            {
                NeedCheck = operation.NeedConfirm;
            }
            finally
            {
                _inActualize = false;
            }
        }

        public void Reset()
        {
            _operation = null;
        }

        public void SetFocus()
        {
            Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true keeps Tab from moving focus inside the card; whoever handles TabEvent
            // decides where focus goes.
            if (keyData == Keys.Tab)
            {
                OnTabEvent(EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected virtual void OnAfterChange(ActualizerAfterChangeEventArgs e)
        {
            if (AfterChange != null)
                AfterChange(this, e);
        }

        protected virtual void OnTabEvent(EventArgs e)
        {
            if (TabEvent != null)
                TabEvent(this, e);
        }
    }
}
