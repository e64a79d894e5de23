/*
 * Links an operation card's confirmation controls to an OperationBase through ControllerObj and
 * checks the pair before saving. BindingsOperation maps each control to a property name with a
 * getter and a setter. ControllerOperation subscribes to the controls' change events and validates
 * in Save.
 */
using System.Windows.Forms;

using AK.WinForms.Utility.Bindings;

using FPN = FilePageNavigator;
using FilePageNavigator.Operations;

namespace FilePageNavigator
{
    class ControllerOperation : ControllerObj<OperationBase>
    {
        public ControllerOperation(BindingsOperation bh, OperationBase tf) : base(bh, tf)
        {
        }

        protected override void AddHandlers()
        {
            // В отдельном случае

            foreach (System.Collections.DictionaryEntry o in _bindings)
            {
                // Matched by type name. This control gets its own AfterChanged subscription
                // forwarded to TextChanged, and every other bound control goes through
                // AddOneHandler.
                if (o.Key.GetType().Name == typeof(ucNeedConfirmOperation).Name)
                {
                    ucNeedConfirmOperation c = (ucNeedConfirmOperation)o.Key;
                    c.AfterChanged += (s, e) => { TextChanged(s, e); };
                }
                else
                {
                    AddOneHandler(o.Key);
                }
            }
        }

        public override bool Save()
        {
            // Save fails only when confirmation is on and the type is still NoCheckError, the
            // value the binding getter returns when nothing is selected. The message asks the user
            // to choose an action for saving files.
            if (_obj.NeedConfirm && _obj.ConfType == ConfirmType.NoCheckError)
            {
                this.Errs.Add("Выберите действие при сохранении файлов!");
                return false;
            }
            else
                return true;
        }
    }

    /// <summary>
    /// The card's confirmation flag and its action on a match, bound to the command.
    /// </summary>
    class BindingsOperation : Bindings
    {
        public BindingsOperation(IOperCard card)
        {
            // These string names match the NeedConfirm and ConfType properties that Save reads
            // from _obj.
            Add(card.ucNeedConfirmOper, "NeedConfirm", () => card.ucNeedConfirmOper.NeedCheck,
                v => card.ucNeedConfirmOper.NeedCheck = (bool)v);
            // With no action chosen the command reports an error on a match.
            Add(card.cmbConfirmType, "ConfType", () => card.cmbConfirmType.SelectedValue ?? ConfirmType.NoCheckError,
                v => card.cmbConfirmType.SelectedValue = v);
        }
    }
}
