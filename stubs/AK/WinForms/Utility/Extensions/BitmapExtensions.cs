// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Drawing;

namespace AK.WinForms.Utility.Extensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// A copy of the bitmap drawn at the given size.
        /// </summary>
        public static Bitmap ResizeImage(this Bitmap bitmap, int width, int height)
        {
            return new Bitmap(bitmap, width, height);
        }
    }
}
