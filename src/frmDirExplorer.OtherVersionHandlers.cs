/*
 * Partial form class holding three event handlers that share the form's state. When the source
 * folder changes, cached icons are loaded first, then a task walks `_source` and replaces the
 * image of each PDF or text entry with a 96x96 thumbnail. On closing, a task clears the result
 * collections and, if an environment variable names a file, writes the aggregated log entries
 * there. On resize, `prevWindowState` tracks the last window state so that restoring the window
 * sets `ShowInTaskbar`.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AK.IO;
using AK.Utility;
using AK.WinForms.Utility;
using AK.WinForms.Data;
using AK.WinForms.Messages;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using AK.WinForms.Data.Utils;
using System.Linq;
using FilePageNavigator.CharsetDetector;
using FilePageNavigator.ImageProviders;
using FilePageNavigator.Utils;


namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        /// <summary>
        /// The thumbnail pass starts only after `LoadFileIcons` completes, so thumbnails replace
        /// icons rather than the reverse.
        /// </summary>
        async void ucFolderDlgSource_CurrentFolderPathChanged(object sender, EventArgs e)
        {
            using(var ct = new CancellationTokenSource())
            {
                // The cached icons are assigned first, so they do not overwrite the thumbnails
                // built below.
                await LoadFileIcons();
                try
                {
                    // `_source` is passed as the task state and cast back to `FileIconStore`. The
                    // returned string is not used.
                    await Task.Factory.StartNew((s) => {
                        // One provider of each kind is created per pass and reused for every
                        // matching file.
                        var pip = new FilePageNavigator.ImageProviders.PdfImageProvider();
                        var tip = new FilePageNavigator.ImageProviders.TexImageProvider(new ImageProviders.TextProviderElement());
                        ImageProviders.ImageProviderBase ip;
                        foreach(FileIconView fiv in (FileIconStore)s)
                        {
                            // The token is checked once per file. A cancellation throws
                            // `OperationCanceledException`, which the outer catch absorbs.
                            ct.Token.ThrowIfCancellationRequested();
                            ip = null;
                            // The extension is lowercased and clipped at "." before the factory
                            // maps it to a provider type.
                            switch (ImageProviders.ImageProviderFactory.GetProviderType(StringHelper.ClipToLastString(fiv.Ext.ToLower(), ".")))
                            {
                                case ImageProviders.ImageProviderFactory.ProviderType.Pdf:
                                    ip = pip;
                                    break;
                                case ImageProviders.ImageProviderFactory.ProviderType.Text:
                                    ip = tip;
                                    break;
                                case ImageProviders.ImageProviderFactory.ProviderType.Html:
                                case ImageProviders.ImageProviderFactory.ProviderType.Default:
                                default:
                                    ip = null;
                                    break;
                            }
                            // Html and Default types get no thumbnail, so those entries keep the
                            // icon assigned earlier.
                            if (ip == null)
                                continue;
                            try
                            {
                                // The path is built from `ucFolderDlgSource.PrevPath`. If one file
                                // fails, its icon stays and the loop moves on to the next file.
                                fiv.Image = ip.CreateThumbnail(fiv.GetFullFileName(ucFolderDlgSource.PrevPath), new Size(96,96));
                            }
                            catch (Exception)
                            {
                                
                            }
                        }
                        return string.Empty;
                    }, _source);
                }
                catch (Exception)
                {
                    
                    
                }
            }
        }

        async void FrmDirExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            await Task.Run(() =>
            {
                // Four result collections are emptied on a background task while the form closes.
                _results.Clear();
                _resultsWarningPath.Clear();
                _resultsLog.Clear();
                _resultsCharsets.Clear();

                // The target path comes from SIMPLE_LOGGER_COLLECT_TO, and File.CreateText
                // replaces any existing file there; without it nothing is written.
                var logPath = Environment.GetEnvironmentVariable("SIMPLE_LOGGER_COLLECT_TO");
                // An unset or empty variable skips the log dump entirely.
                if (string.IsNullOrEmpty(logPath)) return;
                using (var fw = File.CreateText(logPath))
                {
                    // Each entry is written on its own line, using its string form.
                    foreach (var logItem in LogForm.Default.aggregatedLogs.Entries) fw.WriteLine(logItem);
                }
            });
        }

        void frmDirExplorer_Resize(object sender, EventArgs e)
        {
            
            // Only an actual change of state is handled, and `prevWindowState` is updated
            // afterwards, so repeated resizes in one state do nothing.
            if (this.WindowState != prevWindowState)
            {
                switch (this.WindowState)
                {
                    // Minimizing leaves `ShowInTaskbar` unchanged; moving to Normal or Maximized
                    // sets it to true.
                    case FormWindowState.Minimized:
                        break;
                    case FormWindowState.Normal:
                        this.ShowInTaskbar = true;
                        break;
                    case FormWindowState.Maximized:
                        this.ShowInTaskbar = true;
                        break;
                    default:
                        break;
                }
                prevWindowState = this.WindowState;
            }
            
        }
    }
}
