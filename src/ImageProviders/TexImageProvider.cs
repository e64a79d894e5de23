using System.Drawing;
using System.IO;
using System.Linq;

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
    /// </summary>
    public class TexImageProvider : ImageProviderBase
    {
        private readonly TextProviderElement _element;

        public TexImageProvider(TextProviderElement element)
        {
            _element = element;
        }

        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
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
