// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AK.WinForms.Utility.Extensions
{
    public static class CursorExtensions
    {
        /// <summary>
        /// The height of the drawn part of the cursor: its image is drawn on a key colour and the
        /// rows that the cursor changes are counted from the first to the last. A cursor that
        /// draws nothing gives its full size.
        /// </summary>
        public static int GetRealHeight(this Cursor cursor)
        {
            // Mono gives no size for the system's own cursors.
            var size = cursor.Size.IsEmpty ? SystemInformation.CursorSize : cursor.Size;
            var key = Color.FromArgb(255, 0, 255);
            using (var bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(key);
                    cursor.Draw(g, new Rectangle(Point.Empty, size));
                }

                int first = -1, last = -1;
                for (int y = 0; y < size.Height; y++)
                {
                    for (int x = 0; x < size.Width; x++)
                    {
                        if (bmp.GetPixel(x, y).ToArgb() != key.ToArgb())
                        {
                            if (first < 0) first = y;
                            last = y;
                            break;
                        }
                    }
                }
                return first < 0 ? size.Height : last - first + 1;
            }
        }
    }
}
