/*
 * Builds a one-row strip of two text boxes around a label and turns their text into a
 * prefix/postfix renamer. The strip is filled in code after InitializeComponent, and the Load
 * handler then adjusts the last box. A click on the side label is re-raised as AfterUp.
 */
using FilePageNavigator.Operations;

using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class ucToolStripPrePostRenamer : UserControl, IRenamerProvider
    {
        /// <summary>
        /// Cleared once the Load handler has run; nothing reads it.
        /// </summary>
        private bool _loading = true;

        public ucToolStripPrePostRenamer()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates toolStrip2.
            AddRenameControls2();
        }

        #region Методы

        private void AddRenameControls2()
        {
            toolStrip2.Renderer = new CustomToolStripProfessionalRenderer();

            // A three-column, one-row table keeps the box, label and box on a single line.
            toolStrip2.LayoutStyle = ToolStripLayoutStyle.Table;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).ColumnCount = 3;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).RowCount = 1;

            // AutoSize is turned off so the fixed 80-pixel width takes effect.
            var tsb = new ToolStripTextBox();
            tsb.AutoSize = false;
            tsb.Width = 80;
            tsb.BorderStyle = BorderStyle.FixedSingle;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).SetColumnSpan(tsb, 1);
            tsb.LostFocus += (s, e) =>
            {
            };

            var tssl = new ToolStripStatusLabel();

            tssl.Text = "имя файла";

            ((TableLayoutSettings)toolStrip2.LayoutSettings).SetColumnSpan(tssl, 1);

            var tsb2 = new ToolStripTextBox();
            tsb2.AutoSize = false;
            tsb2.Width = 80;
            tsb2.Dock = DockStyle.Fill;
            tsb2.BorderStyle = BorderStyle.FixedSingle;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).SetColumnSpan(tsb2, 1);
            tsb2.LostFocus += (s, e) =>
            {
            };

            // The order of the adds sets the item indices that GetRenamer reads: 0 is the first
            // box, 1 the label and 2 the second box.
            toolStrip2.Items.Add(tsb);
            toolStrip2.Items.Add(tssl);
            toolStrip2.Items.Add(tsb2);
        }

        /// <summary>
        /// Passes the text of items 0 and 2 in that order. Reordering the adds would change which
        /// box feeds which argument.
        /// </summary>
        public IOneFileRenamer GetRenamer()
        {
            return new PrefixPostfixOneFileRenamer(
                toolStrip2.Items[0].Text,
                toolStrip2.Items[2].Text);
        }

        private void ucToolStripPrePostRenamer_Resize(object sender, System.EventArgs e)
        {
        }

        private void ucToolStripPrePostRenamer_Load(object sender, System.EventArgs e)
        {
            // Item 2 is the second text box. It returns to auto sizing only after load, once its
            // fixed width has been used for the first layout.
            toolStrip2.Items[2].AutoSize = true;
            _loading = false;
        }

        #endregion Методы

        #region События

        public event System.EventHandler AfterUp;

        /// <summary>
        /// Re-raises the click as AfterUp with this control as sender and empty arguments.
        /// </summary>
        private void label1_Click(object sender, System.EventArgs e)
        {
            if (AfterUp != null)
            {
                AfterUp(this, System.EventArgs.Empty);
            }
        }

        #endregion События
    }
}
