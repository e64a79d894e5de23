/*
 * Lets the user pick a rename rule type in a combo box, shows the matching rule control beside it,
 * and raises Remove from its close button. Load binds the combo, reselects any type set earlier
 * through RnType, then builds the rule control. After that, each combo change rebuilds it.
 * GetRenamerProvider hands out the current rule control.
 */
using System;
using System.Linq;
using AK.WinForms.Utility.Extensions;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using AK.Utility;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace FilePageNavigator
{
    public partial class ucRenameHolder : UserControl, IRenameHolder, IOneControlHolder
    {

        #region enum
        /// <summary>
        /// The Description attributes carry the text shown in the combo. NotSet is filtered out of
        /// the combo source.
        /// </summary>
        public enum RenameType
        {
            [Description("Выберите тип переименования")] NotSet,
            [Description("Добавить в начале/конце файла")] PrefixPostFix,
            [Description("Заменить")] Replace
        }

        #endregion

        #region Remove event

        public event EventHandler Remove;

        #endregion

        #region Constructors

        public ucRenameHolder()
        {
            InitializeComponent();
        }

        #endregion

        #region Load/Unload

        /// <summary>
        /// Stays true until Load has bound the combo. This makes SelectedValueChanged ignore
        /// selection changes made during binding and any RnType set before Load. Load then builds
        /// the control once itself.
        /// </summary>
        private bool _isLoading = true;


        #endregion

        private void btnRemove_Click(object sender, EventArgs e)
        {
            OnRemove(EventArgs.Empty);
        }

        /// <summary>
        /// Passes this holder as the sender. The container's handler casts it to Control to remove
        /// it.
        /// </summary>
        protected virtual void OnRemove(EventArgs e)
        {
            if (Remove != null)
            {
                Remove(this, e);
            }
        }

        private void ucRenameHolder_Load(object sender, EventArgs e)
        {
            // Each source item is a tuple whose Item1 is a RenameType value.
            cmbRenameType.SetComboTupleSource(EnumHelper.GetEnumDescriptionsSource<RenameType>()
                .Where(t => t.Item1 != RenameType.NotSet).ToList());
            // A type set before Load is selected now, so SetRenameControl keeps it.
            if (_rnType != RenameType.NotSet) cmbRenameType.SetSelectedValue(_rnType);
            _isLoading = false;
            SetRenameControl();
            
        }

        private void cmbRenameType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }


            SetRenameControl();
            
        }

        private void SetRenameControl()
        {
            // _rnType is refreshed from the combo here, so the RnType getter reflects the user's
            // choice.
            _rnType = cmbRenameType.GetSelectedValue<RenameType>();
            var ctl = GetControlByRenameType(_rnType);


            // The old rule control and spacers are disposed as well as removed.
            pbFill.Controls.Cast<Control>().ToList().ForEach(c => c.Dispose());
            // On the first call this also disposes and removes the designer's panel1.
            pbFill.Controls.Clear();
            if (ctl != null)
            {
                _curRenameControl = ctl;
                ctl.Dock = DockStyle.Fill;
                pbFill.Controls.Add(ctl);
                // Adds a 3-pixel spacer docked to the top of pbFill.
                var p = new Panel() { Dock = DockStyle.Top,
                    Height = 3
                };
                pbFill.Controls.Add(p);

            }

        }

        /// <summary>
        /// Builds a new control on each call. A RenameType without a case throws
        /// NotImplementedException.
        /// </summary>
        private Control GetControlByRenameType(RenameType rnType)
        {
            switch (rnType)
            {
                case RenameType.NotSet:
                    return new Label() { Text = "Не выбрано", AutoSize = false, TextAlign = ContentAlignment.TopLeft};

                case RenameType.PrefixPostFix:
                    return new ucPrePostRenamer();
                    

                case RenameType.Replace:
                    return new ucReplaceRenamer();
                    

                default:
                    throw new NotImplementedException();
            }
        }

        #region Rename logic

        public RenameType RnType
        {
            get { return _rnType; }
            // After Load, setting a different value raises SelectedValueChanged, which rebuilds
            // the rule control before _rnType is assigned.
            set 
            { 
                cmbRenameType.SetSelectedValue(value);
                _rnType = value;
            }
        }

        private Control _curRenameControl = null;
        


        /// <summary>
        /// Returns null before Load has run. Otherwise the current rule control must implement
        /// IRenamerProvider, or the cast throws.
        /// </summary>
        public IRenamerProvider GetRenamerProvider()
        {
            return (IRenamerProvider)_curRenameControl;
        }

        private RenameType _rnType = RenameType.NotSet;


        

        #endregion

    }
}
