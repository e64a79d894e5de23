using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FilePageNavigator.Operations;

namespace FilePageNavigator
{
    /// <summary>
    /// The right-hand panel: shows the card that the factory gives for the selected command. One
    /// card of each type is built and kept; the others stay hidden.
    /// </summary>
    public class ucContainer : UserControl
    {
        public enum EditType
        {
            Add,
            Update,
            Delete
        }

        public class AfterChangeEventArgs : EventArgs
        {
        }

        public event EventHandler<AfterChangeEventArgs> AfterChange;
        public event EventHandler TabEvent;

        private IOperationControlFactory _factory;
        private List<Control> _cards = new List<Control>();
        private Control _shown = null;

        public ucContainer(IOperationControlFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Shows the card for the command's type, building it on first use, and fills it from the
        /// command.
        /// </summary>
        public void Activate(OperationBase operation)
        {
            Type type = _factory.GetControlType(operation);
            Control card = _cards.FirstOrDefault(c => c.GetType() == type);
            if (card == null)
            {
                card = _factory.GetControl(operation);
                IOperationActualizer actualizer = (IOperationActualizer)card;
                actualizer.AfterChange += (s, e) => OnAfterChange(new AfterChangeEventArgs());
                actualizer.TabEvent += (s, e) => OnTabEvent(e);
                _cards.Add(card);
                AddControl(card);
            }
            else
            {
                ShowOnly(card);
            }
            ((IOperationActualizer)card).Actualize(operation);
        }

        /// <summary>
        /// Hides whatever is shown and makes every card forget its command.
        /// </summary>
        public void HideAndReset()
        {
            ShowOnly(null);
            foreach (IOperationActualizer card in _cards)
            {
                card.Reset();
            }
        }

        /// <summary>
        /// Shows a control of the caller's (such as the log of a run) in place of the cards.
        /// </summary>
        public void AddControl(Control control)
        {
            if (!Controls.Contains(control))
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            ShowOnly(control);
        }

        public void HideControl(Control control)
        {
            control.Visible = false;
            if (_shown == control)
                _shown = null;
        }

        /// <summary>
        /// The card of this type, or null when none has been built.
        /// </summary>
        public T GetControl<T>() where T : Control
        {
            return _cards.OfType<T>().FirstOrDefault();
        }

        public void SetFocus()
        {
            IOperationActualizer card = _shown as IOperationActualizer;
            if (card != null)
                card.SetFocus();
        }

        public void SetEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        /// <summary>
        /// Sets the panel and every control in it.
        /// </summary>
        public void SetEnabledAll(bool enabled)
        {
            Enabled = enabled;
            foreach (Control c in Controls)
            {
                c.Enabled = enabled;
            }
        }

        /// <summary>
        /// Hands a change of a target folder made elsewhere to the cards that show such objects.
        /// </summary>
        public void EditObject(object iniObj, object curObj, EditType et)
        {
            foreach (IReInitializer card in _cards.OfType<IReInitializer>())
            {
                card.EditObject(iniObj, curObj, et);
            }
        }

        private void ShowOnly(Control control)
        {
            foreach (Control c in Controls)
            {
                c.Visible = c == control;
            }
            _shown = control;
        }

        protected virtual void OnAfterChange(AfterChangeEventArgs e)
        {
            if (AfterChange != null)
            {
                AfterChange(this, e);
            }
        }

        protected virtual void OnTabEvent(EventArgs e)
        {
            if (TabEvent != null)
            {
                TabEvent(this, e);
            }
        }
    }
}
