// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace AK.WinForms.Utility
{
    public static class ImageHelperForms
    {
        /// <summary>
        /// A bitmap made from a GDI bitmap handle, keeping its alpha channel, which
        /// Image.FromHbitmap drops. The handle stays the caller's to delete.
        /// </summary>
        public static Image FromHBitmapWithAlpha(IntPtr hBitmap)
        {
            using (var bmp = Image.FromHbitmap(hBitmap))
            {
                if (Image.GetPixelFormatSize(bmp.PixelFormat) != 32)
                    return new Bitmap(bmp);
                var rect = new Rectangle(Point.Empty, bmp.Size);
                var data = bmp.LockBits(rect, ImageLockMode.ReadOnly, bmp.PixelFormat);
                try
                {
                    using (var argb = new Bitmap(data.Width, data.Height, data.Stride, PixelFormat.Format32bppArgb, data.Scan0))
                    {
                        return argb.Clone(rect, PixelFormat.Format32bppArgb);
                    }
                }
                finally
                {
                    bmp.UnlockBits(data);
                }
            }
        }

        /// <summary>
        /// The image size scaled down to fit the box, keeping its aspect ratio; an image that
        /// already fits keeps its size.
        /// </summary>
        public static Size GetThumbnailSize(Size imageSize, Size maxSize)
        {
            if (imageSize.Width <= maxSize.Width && imageSize.Height <= maxSize.Height)
                return imageSize;
            var scale = Math.Min((double)maxSize.Width / imageSize.Width, (double)maxSize.Height / imageSize.Height);
            return new Size(Math.Max(1, (int)Math.Round(imageSize.Width * scale)),
                Math.Max(1, (int)Math.Round(imageSize.Height * scale)));
        }
    }
}
