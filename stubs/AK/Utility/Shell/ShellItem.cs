// Stand-in: ShellItem wraps the Windows shell's items and their thumbnails (Windows-only). Under Mono there is no shell: GetItem throws NotSupportedException, which its callers catch, so they give no thumbnail.
using System;
using System.Runtime.InteropServices;

namespace AK.Utility.Shell
{
    [ComImport]
    [Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItem
    {
    }

    [Flags]
    public enum SIIGBF
    {
        /// <summary>
        /// Only a real thumbnail, no icon in its place.
        /// </summary>
        SIIGBF_THUMBNAILONLY = 0x08
    }

    public static class ShellItem
    {
        public static IShellItem GetItem(string path)
        {
            throw new NotSupportedException("Оболочка Windows недоступна: " + path);
        }
    }
}
