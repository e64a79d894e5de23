/*
 * Pairs display text with an arbitrary value for check lists, with equality and ordering that work
 * against other items, raw values or plain strings.
 */
using System;

namespace FilePageNavigator
{
    //---------------------------------------------------------------------------
    public class DropDownCheckListItem : IComparable
    {
        private string _text;
        private object _value;

        public DropDownCheckListItem() : this(string.Empty, null) { }
        /// <summary>
        /// The text comes from value.ToString(), so value must be non-null here.
        /// </summary>
        public DropDownCheckListItem(object value) : this(value.ToString(), value) { }
        public DropDownCheckListItem(string text) : this(text, text) { }
        public DropDownCheckListItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get { return _text; } set { _text = value; } }
        public object Value { get { return _value; } set { _value = value; } }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Checks run in order: another item must match on both Text and Value, then an object
            // of Value's runtime type is compared with Value, then a string with Text; an item
            // ("Week", 7) equals 7 and "Week", and a string Value is matched before Text.
            if (obj is DropDownCheckListItem)
                return Text == ((DropDownCheckListItem)obj).Text && object.Equals(Value, ((DropDownCheckListItem)obj).Value);
            else if (Value != null && obj.GetType() == Value.GetType())
                return Value.Equals(obj);
            else if (obj is string)
                return Text.Equals(obj);
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Hashes the same Text and Value pair that item-to-item equality compares.
        /// </summary>
        public override int GetHashCode() { return new Tuple<string, object>(Text, Value).GetHashCode(); }
        public override string ToString() { return Text; }

        /// <summary>
        /// Items and strings sort by Text; any other object makes this item sort after it.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is DropDownCheckListItem || obj is string)
                return Text.CompareTo(obj is string ? (string)obj : ((DropDownCheckListItem)obj).Text);
            else
                return 1;
        }
    }
}
