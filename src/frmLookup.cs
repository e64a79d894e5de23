using System;
using System.Windows.Forms;

namespace FilePageNavigator
{
    /// <summary>
    /// A window for a list that is kept apart from the main form: target folders, favourites or
    /// folder tags. A list that takes add, edit and delete commands gets the buttons for them.
    /// </summary>
    public partial class frmLookup : Form
    {
        private IDynPlaceableCRUD _crud = null;

        public frmLookup()
        {
            InitializeComponent();
        }

        public void AddLookupControl(Control control)
        {
            _crud = control as IDynPlaceableCRUD;
            toolStrip1.Visible = _crud != null;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
        }

        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            _crud.Add();
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            _crud.Edit();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            _crud.Delete();
        }
    }
}
