using System.Drawing;

namespace FilePageNavigator.ImageProviders
{
    public class IconImageProvider : ImageProviderBase
    {
        /// <summary>
        /// The icon is resized to the requested size and converted to a bitmap of exactly that
        /// size, so the aspect ratio is not kept.
        /// </summary>
        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            var icon = new Icon(Icon.ExtractAssociatedIcon(FFileName), maxThumbnailSize);
            return new Bitmap(icon.ToBitmap(), maxThumbnailSize);
        }
    }
}
