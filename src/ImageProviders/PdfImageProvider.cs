/*
 * Asks the Windows shell for a file's thumbnail through IShellItemImageFactory and converts the
 * GDI bitmap into a managed image with alpha. Returns null when the item has no image factory or
 * no thumbnail, and records exceptions in Error.
 */
using AK.Utility.Shell;
using AK.Utility;
using System.Drawing;
using System.Drawing.Imaging;
using System;

namespace FilePageNavigator.ImageProviders
{
    public class PdfImageProvider : ImageProviderBase
    {
        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            Image thumb = null;
            try
            {
                IShellItem item = ShellItem.GetItem(FFileName);
                try
                {
                    if (item is AK.WinForms.Utility.IShellItemImageFactory)
                    {
                        var vi = item as AK.WinForms.Utility.IShellItemImageFactory;
                        IntPtr hBitmap;
                        // THUMBNAILONLY stops the shell from substituting an icon, so a file
                        // without a thumbnail yields no image.
                        vi.GetImage(maxThumbnailSize, SIIGBF.SIIGBF_THUMBNAILONLY, out hBitmap);
                        if (hBitmap == IntPtr.Zero)
                        {
                            return thumb;
                        }
                        try
                        {
                            // The GDI bitmap handle is owned here and deleted even when conversion
                            // throws.
                            thumb = AK.WinForms.Utility.ImageHelperForms.FromHBitmapWithAlpha(hBitmap);
                        }
                        finally
                        {
                            AK.Utility.Windows.DeleteObject(hBitmap);
                        }
                    }
                    return thumb;
                }
                finally
                {
                    // The COM item is released on every exit, including the early returns.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                }
            }
            catch (Exception ex)
            {
                Error = ex;
            }
            return thumb;
        }
    }
}
