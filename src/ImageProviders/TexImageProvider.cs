using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace FilePageNavigator.ImageProviders
{
    /// <summary>
    /// How a text file's thumbnail is drawn.
    /// </summary>
    public class TextProviderElement
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericMonospace, 6f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
    }

    /// <summary>
    /// Draws the first lines of a text file, as many as fit, into a thumbnail of the given size.
    /// The caller may run it on a worker thread; it draws on the thread that created the provider
    /// (the form's), since Mono's GDI+ crashes when two threads draw text at once.
    /// </summary>
    public class TexImageProvider : ImageProviderBase
    {
        private readonly TextProviderElement _element;
        private readonly SynchronizationContext _drawContext = SynchronizationContext.Current;

        public TexImageProvider(TextProviderElement element)
        {
            _element = element;
        }

        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            if (_drawContext == null)
                return Draw(FFileName, maxThumbnailSize);
            Image image = null;
            _drawContext.Send(_ => image = Draw(FFileName, maxThumbnailSize), null);
            return image;
        }

        private Image Draw(string FFileName, Size maxThumbnailSize)
        {
            var lineCount = maxThumbnailSize.Height / _element.Font.Height + 1;
            var text = string.Join("\n", File.ReadLines(FFileName).Take(lineCount));
            var bmp = new Bitmap(maxThumbnailSize.Width, maxThumbnailSize.Height);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(_element.ForeColor))
            {
                g.Clear(_element.BackColor);
                g.DrawString(text, _element.Font, brush, new RectangleF(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }
    }
}
