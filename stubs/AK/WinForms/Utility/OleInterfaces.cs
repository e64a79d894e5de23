// Stand-in: the OLE interfaces that draw IE's page (Windows-only). Under Mono WebBrowser.ActiveXInstance throws NotSupportedException before they are reached, so DummyClientSite serves no site calls.
using System.Runtime.InteropServices;

namespace AK.WinForms.Utility
{
    [ComImport]
    [Guid("00000112-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleObject
    {
        void SetClientSite([MarshalAs(UnmanagedType.IUnknown)] object clientSite);
    }

    [ComImport]
    [Guid("0000010d-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewObject
    {
    }

    /// <summary>
    /// The client site given to the browser's OLE object.
    /// </summary>
    public class DummyClientSite
    {
    }
}
