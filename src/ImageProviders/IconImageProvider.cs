/*
 * Builds a thumbnail from the icon the shell associates with a file, fitted to the requested size,
 * and disposes every intermediate icon and bitmap.
 */
using System.Drawing;

namespace FilePageNavigator.ImageProviders
{
    public class IconImageProvider : ImageProviderBase
    {
        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            using (var extracted = Icon.ExtractAssociatedIcon(FFileName))
            using (var icon = new Icon(extracted, maxThumbnailSize))
            using (var bitmap = icon.ToBitmap())
                return new Bitmap(bitmap, maxThumbnailSize);
        }
    }
}
