// Stand-in: ActiveX.OleDraw draws an OLE object, such as IE's page, onto a device context (Windows-only). Under Mono there is no OLE: it draws nothing and returns E_NOTIMPL.
using System;
using System.Drawing;

namespace AK.Utility
{
    public enum DVASPECT2
    {
        DVASPECT_DOCPRINT = 8
    }

    public static class HRESULT
    {
        public const int E_NOTIMPL = unchecked((int)0x80004001);

        public static bool FAILED(int hr)
        {
            return hr < 0;
        }
    }

    public static class ActiveX
    {
        public static int OleDraw(object unknown, DVASPECT2 aspect, IntPtr hdc, ref Rectangle bounds)
        {
            return HRESULT.E_NOTIMPL;
        }
    }
}
