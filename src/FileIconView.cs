using System.Drawing;
using System.IO;
using AK.Utility;
using AK.WinForms.Utility;

namespace FilePageNavigator
{
    /// <summary>
    /// Checked holds the tick state shown in the grid.
    /// </summary>
    public class FileIconView : FileIcon, ISelectable
    {
        public bool Checked { get; set; }

        /// <summary>
        /// Sets the thumbnail of the image file, at most 96 by 96; the file is read into memory and
        /// not kept open.
        /// </summary>
        public void SetImageFromFile(string dirPath)
        {
            using (var image = Image.FromStream(new MemoryStream(File.ReadAllBytes(GetFullFileName(dirPath)))))
            {
                var size = ImageHelperForms.GetThumbnailSize(image.Size, new Size(96, 96));
                Image = new Bitmap(image, size);
            }
        }
    }
}
