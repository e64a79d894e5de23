/*
 * Contract for getting or adding images in an ImagesConcDictionary, by full path or by extension.
 */
namespace FilePageNavigator
{
    using System.Drawing;

    public interface IImagesConcDictManager
    {
        Image GetOrAdd(ImagesConcDictionary imagesDict, string fullPath);

        Image AddWithCheck(ImagesConcDictionary imagesDict, string ext);
    }
}
