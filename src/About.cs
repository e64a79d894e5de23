/*
 * An about dialog that appends the running assembly's version number to its version label once the
 * designer has made the controls.
 */
using System.Reflection;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            lblVersion.Text = "Версия " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
