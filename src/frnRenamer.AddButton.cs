using System.Drawing;
using System.Windows.Forms;

namespace FilePageNavigator
{
    // The older way of adding a rule, which nothing calls: it needs frmChooseRenameType and
    // ucRenameHolder, and stays out of the build (see the README).
    public partial class frnRenamer
    {
        /// <summary>
        /// Removes the last two controls (the marker panel and the button), inserts a new holder of
        /// the chosen type and appends a fresh button.
        /// </summary>
        private void AddButton()
        {
            rnCont.AddControl(new Panel() { Height = 1, Width = 1, BackColor = Color.Red }, true);
            var button = GetButton();
            button.Click += (s, e2) =>
            {
                var r = new frmChooseRenameType();
                if (r.ShowDialog() == DialogResult.OK)
                {
                    rnCont.RemoveLastControl();
                    rnCont.RemoveLastControl();
                    rnCont.SetLastControlBreak();
                    var u = new ucRenameHolder();
                    rnCont.AddHolder(u, false);
                    u.RnType = r.RnType;
                    AddButton();
                }

            };
            rnCont.AddControl(button, true);
        }
    }
}
