/*
 * Maps a file extension to a provider kind and builds the provider for it. GetProviderType expects
 * the extension without its dot and matches it case-insensitively, and unknown extensions fall
 * back to the shell's large icon. GetProvider creates a new provider on every call.
 */
using AK.Utility;
using AK.WinForms.Utility;
using System;
using System.Drawing;
using System.IO;

namespace FilePageNavigator.ImageProviders
{
    public class ImageProviderFactory
    {
        public enum ProviderType:short
        {
            None = 0,
            Text = 1,
            Html = 2,
            Pdf = 3,
            Icon = 4,
            Large = 5,
            Jpeg = 6
        }
        /// <summary>
        /// ext must be non-null and without the dot: ".txt" matches no case and gives Large. "PNG"
        /// lowers to "png" and gives Pdf, the kind used for images and video as well.
        /// </summary>
        public static ProviderType GetProviderType(string ext)
        {
            switch (ext.ToLower())
            {
                case "txt":
                case "xml":
                case "log":
                case "bat":
                    return ProviderType.Text;
                case "html":
                case "htm":
                case "mht":
                case "aspx":
                case "asp":
                    return ProviderType.Html;
                case "jpg":
                    return ProviderType.Jpeg;
                case "pdf":
                case "png":
                case "gif":
                case "bmp":
                case "avi":
                case "flv":
                case "tif":
                case "mp4":
                    return ProviderType.Pdf;
                case "ico":
                    return ProviderType.Icon;
                default:
                    return ProviderType.Large;
            }
        }
        /// <summary>
        /// Jpeg shares the shell provider with Pdf, and Html gets an 800×600 window drawn at scale
        /// 1; None, which GetProviderType never returns, throws.
        /// </summary>
        public static ImageProviderBase GetProvider(string ext)
        {
            var pt = GetProviderType(ext);
            ImageProviderBase ipb = null;
            switch (pt)
            {
                case ProviderType.Text:
                    ipb = new TexImageProvider(new TextProviderElement());
                    break;
                case ProviderType.Html:
                    ipb = new HtmlImageProvider(1, new Size(800, 600));
                    break;
                case ProviderType.Pdf:
                case ProviderType.Jpeg:
                    ipb = new PdfImageProvider();
                    break;
                case ProviderType.Icon:
                    ipb = new IconImageProvider();
                    break;
                case ProviderType.Large:
                    ipb = new LargeSystemImageProvider();
                    break;
                case ProviderType.None:
                default:
                    throw new ApplicationException();
            }
            return ipb;
        }
    }
    /// <summary>
    /// Fallback for unmapped extensions: the shell's large icon for the file's extension, ignoring
    /// maxThumbnailSize.
    /// </summary>
    class LargeSystemImageProvider : ImageProviderBase
    {
        public override Image CreateThumbnail(string FFileName, Size maxThumbnailSize)
        {
            return Icons.IconFromExtensionShell(Path.GetExtension(FFileName), Icons.SystemIconSize.Large, "&").ToBitmap();
        }
    }
    
}
