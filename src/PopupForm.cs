using System.Drawing;
using System.Windows.Forms;

namespace FilePageNavigator
{
    /// <summary>
    /// The popup of a file under the cursor: its picture beside its name and size. It takes no
    /// focus, so the grid keeps the keyboard.
    /// </summary>
    public partial class PopupForm : Form
    {
        private string _fullFilePath;

        public PopupForm()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public PictureBox IconBox
        {
            get { return pbIcon; }
        }

        public Label ItemLabel
        {
            get { return lblItem; }
        }

        /// <summary>
        /// Changes with each new file, so a picture that comes late for an earlier file is not
        /// shown.
        /// </summary>
        public int IconTicket { get; private set; }

        public string FullFilePath
        {
            get { return _fullFilePath; }
            set
            {
                if (value != _fullFilePath)
                {
                    _fullFilePath = value;
                    IconTicket++;
                }
            }
        }

        public void SetIcon(Image image, int iconTicket)
        {
            if (iconTicket == IconTicket)
            {
                IconBox.Image = image;
            }
        }

        /// <summary>
        /// Shows the popup with its top left corner at the screen point.
        /// </summary>
        public void Show(Point location)
        {
            Location = location;
            if (!Visible)
            {
                Show();
            }
        }
    }
}
