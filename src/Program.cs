/*
 * Starts the application. On first use it makes the user accept a licence, then builds XML-backed
 * folder, favourite and tag services and shows the main explorer window with them.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Guid = System.Guid;
using AK.WinForms.Utility.UserControls;
using AK.Utility;
using AK.WinForms.Messages;
using AK.WinForms.Utility.ControlUtils;

namespace FilePageNavigator {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The licence steps run only until acceptance is saved in settings; after that,
            // startup goes straight to the services.
            if (!Properties.Settings.Default.IsLicenceAccepted)
            {
                var fnLicRtf = Path.Combine(SettingsHelper.GetExePath(), "Licence-ru.rtf");
                if (!File.Exists(fnLicRtf))
                {
                    MsgBoxHelper.MsgExclam("Ошибка чтения лицензии! Приложение будет закрыто.");
                    return;
                }

                var txt = RtfToTextConvertor.Convert(fnLicRtf);
                // The RTF licence is converted to plain text, hashed with MD5 and compared as a
                // Guid with the stored LicenceGuid. A mismatch, like a missing file, ends the
                // program.
                if (!Properties.Settings.Default.LicenceGuid.Equals(new Guid(CryptographyHelper.GetMD5HashFromString(txt))))
                {
                    MsgBoxHelper.MsgExclam("Ошибка проверки лицензии! Приложение будет закрыто.");
                    return;
                }
                var frmLic = new frmLicence(fnLicRtf);
                var dr = frmLic.ShowDialog();
                // Only OK saves acceptance; any other dialog result exits without opening the main
                // window.
                if (dr == DialogResult.OK)
                {
                    Properties.Settings.Default.IsLicenceAccepted = true;
                    Properties.Settings.Default.Save();
                }

                else return;
            }
            
            // Folders and favourites use the same service type over two different files.
            IFolderService svs = new XMLTargetFolderService("Folders.xml");
            IFolderService favsvs = new XMLTargetFolderService("Favorits.xml");
            IFolderTagService ftsvs = new XMLFolderTagService("FolderTags.xml");
            IBindingListFactory<FileIconView> bindListFactory = new FileIconViewSortBindListFactory(new FileIconViewSorterFactory());
            Application.Run(new frmDirExplorer(svs, favsvs, ftsvs, bindListFactory));

        }
    }
}
