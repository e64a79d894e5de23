using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AK.Utility;
using AK.WinForms.Messages;
using AK.WinForms.Utility.Extensions;
using FilePageNavigator.Operations;

namespace FilePageNavigator
{
    /// <summary>
    /// Edits a copy or move command: whether files already in a target folder are checked for,
    /// and what is done with them. Edits go to the command at once; IniObj keeps the values the
    /// dialog opened with.
    /// </summary>
    public partial class frmOperation : Form, IOperCard
    {
        private OperationBase _operation;
        private ControllerOperation _controller;

        /// <summary>
        /// confirmTypes lists the actions offered on a match; null offers every one.
        /// </summary>
        public frmOperation(OperationBase operation, List<ConfirmType> confirmTypes)
        {
            InitializeComponent();
            _operation = operation;
            IniObj = (OperationBase)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(operation, null);
            Text = operation.Name;
            var types = confirmTypes ?? EnumHelper.GetEnumDescriptionsSource<ConfirmType>()
                .Where(t => t.Item2 != String.Empty && t.Item1 != ConfirmType.NoCheckError).Select(t => t.Item1).ToList();
            cmbConfirmType.SetComboTupleSource(types.Select(t => Tuple.Create(t, EnumHelper.GetEnumDescriptionByValue(t))).ToList());
            ucNeedConfirmOper.AfterChanged += (s, e) => SetConfirmTypeEnabled();
            _controller = new ControllerOperation(new BindingsOperation(this), operation);
            SetConfirmTypeEnabled();
        }

        public OperationBase IniObj { get; private set; }

        ucNeedConfirmOperation IOperCard.ucNeedConfirmOper { get { return ucNeedConfirmOper; } }

        ComboBox IOperCard.cmbConfirmType { get { return cmbConfirmType; } }

        public bool WasChanged()
        {
            return _operation.NeedConfirm != IniObj.NeedConfirm || _operation.ConfType != IniObj.ConfType;
        }

        /// <summary>
        /// The action is chosen only when files are checked for; without the check none is set.
        /// </summary>
        private void SetConfirmTypeEnabled()
        {
            cmbConfirmType.Enabled = ucNeedConfirmOper.NeedCheck;
            if (!ucNeedConfirmOper.NeedCheck)
                cmbConfirmType.SelectedIndex = -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_controller.Save())
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MsgBoxHelper.MsgExclam(String.Join(Environment.NewLine, _controller.Errs));
            _controller.Errs.Clear();
        }
    }
}
