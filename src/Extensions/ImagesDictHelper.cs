/*
 * Caches shell icons per file extension in concurrent dictionaries, as an Icon, a large Image or a
 * small Image. For .ico files the icon is read from the file itself on every call and is not
 * cached. The GetOrAdd methods choose the path by extension, and the AddWithCheck methods look up
 * the cache or create and insert.
 */
using AK.Utility;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;

namespace FilePageNavigator.Extensions {
    public static class ImagesDictHelper {
        public static Icon GetOrAdd(this ConcurrentDictionary<string, Icon> imagesDict, string fullPath) {
            // Path.GetExtension keeps the dot, and the comparison is case-sensitive, so ".ICO"
            // takes the cached shell-icon path under the key ".ICO".
            if(Path.GetExtension(fullPath) != ".ico") {
                return AddWithCheck(imagesDict, Path.GetExtension(fullPath));
            } else {
                return Icon.ExtractAssociatedIcon(fullPath);
            }
        }

        public static Icon AddWithCheck(this ConcurrentDictionary<string, Icon> imagesDict, string ext) {
            Icon ic;

            // If two threads miss at once, both build an icon; TryAdd keeps the first, and the
            // other caller returns its own uncached icon.
            var exists = imagesDict.TryGetValue(ext, out ic);
            if(!exists) {
                ic = Icons.IconFromExtensionShell(ext, Icons.SystemIconSize.Small);
                imagesDict.TryAdd(ext, ic);
            }
            return ic;
        }

        public static Image GetOrAddLarge(this ConcurrentDictionary<string, Image> imagesDict, string fullPath) {
            if(Path.GetExtension(fullPath) != ".ico") {
                return AddWithCheckLarge(imagesDict, Path.GetExtension(fullPath));
            } else {
                // ToBitmap makes a new Bitmap, so the extracted icon can be disposed right after.
                using(var icon = Icon.ExtractAssociatedIcon(fullPath))
                    return icon.ToBitmap();
            }
        }

        public static Image AddWithCheckLarge(this ConcurrentDictionary<string, Image> imagesDict, string ext) {
            Image im;

            var exists = imagesDict.TryGetValue(ext, out im);
            if(!exists) {
                // The converted bitmap is cached rather than the shell Icon, so later callers get
                // the same Image instance.
                im = Icons.IconFromExtensionShell(ext, Icons.SystemIconSize.Large).ToBitmap();
                imagesDict.TryAdd(ext, im);
            }
            return im;
        }

        public static Image GetOrAddSmall(this ConcurrentDictionary<string, Image> imagesDict, string fullPath) {
            if(Path.GetExtension(fullPath) != ".ico") {
                return AddWithCheckSmall(imagesDict, Path.GetExtension(fullPath));
            } else {
                // The associated icon is the large one, so it is scaled to the small size.
                using(var icon = Icon.ExtractAssociatedIcon(fullPath))
                using(var large = icon.ToBitmap())
                    return new Bitmap(large, 16, 16);
            }
        }

        public static Image AddWithCheckSmall(this ConcurrentDictionary<string, Image> imagesDict, string ext) {
            Image im;

            var exists = imagesDict.TryGetValue(ext, out im);
            if(!exists) {
                im = Icons.IconFromExtensionShell(ext, Icons.SystemIconSize.Small).ToBitmap();
                imagesDict.TryAdd(ext, im);
            }
            return im;
        }
    }
}
