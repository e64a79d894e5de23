// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Windows.Forms;

namespace AK.WinForms.Utility.FormHelpers
{
    public static class MainFormHelper
    {
        /// <summary>
        /// Frees the files that the form still holds open through images and streams it no longer
        /// uses, so that they can be written again once the form leaves their folder.
        /// </summary>
        public static void OpenWriteLockIfOpenedFile(Form form)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
