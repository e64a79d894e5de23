using System.Windows.Forms;

namespace FilePageNavigator
{
    /// <summary>
    /// Shows the licence; "Принимаю" closes it with OK, "Не принимаю" with Cancel.
    /// </summary>
    public partial class frmLicence : Form
    {
        public frmLicence(string rtfPath)
        {
            InitializeComponent();

            rtbLicence.LoadFile(rtfPath, RichTextBoxStreamType.RichText);
        }
    }
}
