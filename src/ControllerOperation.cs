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
                // Compared by type name, so any class with the same name also takes this branch.
                if (o.Key.GetType().Name == typeof(ucNeedConfirmOperation).Name)
                {
                    ucNeedConfirmOperation c = (ucNeedConfirmOperation)o.Key;
                    // This control reports edits through AfterChanged, so it is routed to
                    // TextChanged by hand instead of the common handler.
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
            // Asking for confirmation without choosing an action is rejected; any other
            // combination passes.
            if (_obj.NeedConfirm && _obj.ConfType == ConfirmType.NoCheckError)
            {
                this.Errs.Add("Выберите действие при сохранении файлов!");
                return false;
            }
            else
                return true;
        }
    }
}
