// Stand-in: the Windows shell's thumbnail interface (Windows-only). Under Mono no shell item exists, so nothing implements it.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using AK.Utility.Shell;

namespace AK.WinForms.Utility
{
    [ComImport]
    [Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItemImageFactory
    {
        void GetImage(Size size, SIIGBF flags, out IntPtr hBitmap);
    }
}
