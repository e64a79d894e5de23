/*
 * Caches file-type images in a thread-safe dictionary keyed by file extension, with the icon size
 * chosen by the manager passed in. The dictionary hands every lookup to its manager. The shared
 * base routes any path whose extension is not .ico to the size-specific AddWithCheck, which
 * returns the cached image or loads the shell icon for that extension and stores it.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using Utility = AK.Utility;

namespace FilePageNavigator
{
    public class ImagesConcDictionary : ConcurrentDictionary<string, Image>
    {
        private IImagesConcDictManager _manager;

        public ImagesConcDictionary(IImagesConcDictManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// A one-argument overload beside the inherited GetOrAdd methods; its argument is a full
        /// file path, not a cache key.
        /// </summary>
        public Image GetOrAdd(string fullPath)
        {
            return _manager.GetOrAdd(this, fullPath);
        }

        public Image AddWithCheck(string ext)
        {
            return _manager.AddWithCheck(this, ext);
        }
    }

    internal abstract class ImagesConcDictManagerBase : IImagesConcDictManager
    {
        public abstract Image AddWithCheck(ImagesConcDictionary imagesDict, string ext);

        public Image GetOrAdd(ImagesConcDictionary imagesDict, string fullPath)
        {
            // An .ico file, in any case, carries its own picture, which is extracted on every call
            // and never cached.
            if (!Path.GetExtension(fullPath).Equals(".ico", System.StringComparison.OrdinalIgnoreCase))
            {
                return AddWithCheck(imagesDict, Path.GetExtension(fullPath));
            }
            else
            {
                using (var icon = Icon.ExtractAssociatedIcon(fullPath))
                    return icon.ToBitmap();
            }
        }
    }

    internal class ImagesConcDictManagerSmall : ImagesConcDictManagerBase
    {
        public override Image AddWithCheck(ImagesConcDictionary imagesDict, string ext)
        {
            Image image;
            // Keys are the extension as Path.GetExtension returns it, dot included, and the
            // default comparer is case-sensitive, so .JPG and .jpg are cached apart.
            var recordExists = imagesDict.TryGetValue(ext, out image);
            if (!recordExists)
            {
                image = Utility.Icons.IconFromExtensionShell(ext, Utility.Icons.SystemIconSize.Small, "&").ToBitmap();
                // If another thread stored the extension between the lookup and this line, TryAdd
                // returns false and this call returns its own newly built image.
                imagesDict.TryAdd(ext, image);
            }
            return image;
        }
    }

    internal class ImagesConcDictManagerLarge : ImagesConcDictManagerBase
    {
        public override Image AddWithCheck(ImagesConcDictionary imagesDict, string ext)
        {
            Image image;
            var recordExists = imagesDict.TryGetValue(ext, out image);
            if (!recordExists)
            {
                image = Utility.Icons.IconFromExtensionShell(ext, Utility.Icons.SystemIconSize.Large, "&").ToBitmap();
                imagesDict.TryAdd(ext, image);
            }
            return image;
        }
    }
}
