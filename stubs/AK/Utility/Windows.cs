// Stand-in: Windows calls user32 and gdi32 (Windows-only). Under Mono ActivateMainWindow restores or maximizes and activates the first open form through WinForms, and DeleteObject frees nothing, as no GDI handle is made here.
using System;
using System.Windows.Forms;

namespace AK.Utility
{
    public enum SW
    {
        RESTORE,
        SHOWMAXIMIZED
    }

    public static class Windows
    {
        public static void DeleteObject(IntPtr hObject)
        {
        }

        /// <summary>
        /// Shows the program's main window in the given state and brings it to the front.
        /// </summary>
        public static void ActivateMainWindow(SW state)
        {
            if (Application.OpenForms.Count == 0)
                return;
            var main = Application.OpenForms[0];
            main.WindowState = state == SW.SHOWMAXIMIZED ? FormWindowState.Maximized : FormWindowState.Normal;
            main.Activate();
        }
    }
}
