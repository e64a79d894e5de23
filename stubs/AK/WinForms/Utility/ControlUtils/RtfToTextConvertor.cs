// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Windows.Forms;

namespace AK.WinForms.Utility.ControlUtils
{
    public static class RtfToTextConvertor
    {
        /// <summary>
        /// The plain text of an RTF file, as a RichTextBox reads it.
        /// </summary>
        public static string Convert(string rtfPath)
        {
            using (var rtb = new RichTextBox())
            {
                rtb.LoadFile(rtfPath, RichTextBoxStreamType.RichText);
                return rtb.Text;
            }
        }
    }
}
