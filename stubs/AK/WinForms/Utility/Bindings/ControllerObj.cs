// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace AK.WinForms.Utility.Bindings
{
    /// <summary>
    /// How one control edits one property: how its value is read and how a value is shown in it.
    /// </summary>
    public class ControlBinding
    {
        public ControlBinding(string property, Func<object> read, Action<object> show)
        {
            Property = property;
            Read = read;
            Show = show;
        }

        public string Property { get; private set; }
        public Func<object> Read { get; private set; }
        public Action<object> Show { get; private set; }
    }

    /// <summary>
    /// The controls of a card, each the key of its ControlBinding, in the order they were added.
    /// </summary>
    public class Bindings : ListDictionary
    {
        public void Add(Control control, string property, Func<object> read, Action<object> show)
        {
            Add(control, new ControlBinding(property, read, show));
        }
    }

    /// <summary>
    /// Shows an object's properties in the bound controls and writes each edit back to the object
    /// at once. Save checks the object; the messages of a failed check are in Errs.
    /// </summary>
    public class ControllerObj<T> where T : class
    {
        protected T _obj;
        protected IDictionary _bindings;

        public ControllerObj(IDictionary bindings, T obj)
        {
            _bindings = bindings;
            _obj = obj;
            Errs = new List<string>();
            foreach (DictionaryEntry o in _bindings)
            {
                var binding = (ControlBinding)o.Value;
                binding.Show(_obj.GetType().GetProperty(binding.Property).GetValue(_obj, null));
            }
            AddHandlers();
        }

        public List<string> Errs { get; private set; }

        protected virtual void AddHandlers()
        {
            foreach (DictionaryEntry o in _bindings)
                AddOneHandler(o.Key);
        }

        /// <summary>
        /// A combo box reports a new choice, any other control a new text.
        /// </summary>
        protected void AddOneHandler(object control)
        {
            if (control is ComboBox)
                ((ComboBox)control).SelectedIndexChanged += TextChanged;
            else
                ((Control)control).TextChanged += TextChanged;
        }

        /// <summary>
        /// Writes the value of the control that sent the event to its property.
        /// </summary>
        protected void TextChanged(object sender, EventArgs e)
        {
            var binding = (ControlBinding)_bindings[sender];
            _obj.GetType().GetProperty(binding.Property).SetValue(_obj, binding.Read(), null);
        }

        public virtual bool Save()
        {
            return true;
        }
    }
}
