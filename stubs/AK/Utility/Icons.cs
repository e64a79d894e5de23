// Stand-in: IconFromExtensionShell asks the Windows shell for the icon of an extension (Windows-only). Under Mono it gives a blank icon of the asked size; GetIconFromBitmap is plain GDI+.
using System;
using System.Drawing;

namespace AK.Utility
{
    public static class Icons
    {
        public enum SystemIconSize
        {
            Small,
            Large
        }

        /// <summary>
        /// A blank icon, 16x16 for Small and 32x32 for Large; the extension and the file name are
        /// not looked up.
        /// </summary>
        public static Icon IconFromExtensionShell(string extension, SystemIconSize size, string fileName = "")
        {
            var side = size == SystemIconSize.Small ? 16 : 32;
            using (var bitmap = new Bitmap(side, side))
            {
                return GetIconFromBitmap(bitmap);
            }
        }

        public static Icon GetIconFromBitmap(Bitmap bitmap)
        {
            return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
