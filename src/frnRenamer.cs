/*
 * Dialog that renames a batch of files in one folder through a stack of rename steps. Loading adds
 * a replace step, a prefix/postfix step and an add control that appends further steps. OK runs
 * each non-empty step in order, each taking the names produced by the step before it. It then
 * shows errors, writes logs and sets StatusText, Renamed and FilesAfter. Closing with OK is
 * cancelled while the last click left errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using FilePageNavigator.Operations;
using FilePageNavigator.Utils;
using FilePageNavigator.Extensions;
using AK.Utility;
using AK.WinForms.Messages;

namespace FilePageNavigator
{
    public partial class frnRenamer : Form
    {
        /// <summary>
        /// Files to rename, as passed in by the caller and then as each OK click left them; copied to
        /// a list when renaming starts.
        /// </summary>
        private IEnumerable<string> _fivs;
        /// <summary>
        /// Folder passed to every RenameOperation.
        /// </summary>
        private string _folderPath;
        #region props
        /// <summary>
        /// Names after the last OK click; null until one happens.
        /// </summary>
        public List<string> FilesAfter { get; private set; }
        /// <summary>
        /// True when the last click had a step that reported at least one INFO message.
        /// </summary>
        public bool Renamed { get; private set; }
        public string StatusText { get; private set; }
        /// <summary>
        /// Errors of the last click, or null when it had none; FormClosing reads it.
        /// </summary>
        List<IResultMessage> AllErrors { get; set; }
        #endregion
        public frnRenamer()
        {
            InitializeComponent();
        }
        public frnRenamer(string folderPath, IEnumerable<string> fivs):this()
        {
            _fivs = fivs;
            _folderPath = folderPath;
        }
        private void frnRenamer_Load(object sender, EventArgs e)
        {
            
            var firstRename = CreateHolder(ucToolStripRenameHolder.Mode.Replace);
            rnCont.AddHolder(firstRename, false);
            
            var secondRename = CreateHolder(ucToolStripRenameHolder.Mode.PrefixPostFix);
            rnCont.AddHolder(secondRename,false);

            AddAddControl();
            rnCont.ResizeContainer();
        }
        /// <summary>
        /// Each AfterAdd removes the container's last control and calls this method again, so a new
        /// Add holder, with its own handler, and a new 1×1 red panel are appended.
        /// </summary>
        private void AddAddControl()
        {
            var aa = CreateHolder(ucToolStripRenameHolder.Mode.Add);
            rnCont.AddHolder(aa, false);
            aa.AfterAdd += (s, e2) =>
            {
                rnCont.RemoveLastControl();
                AddAddControl();
                rnCont.ResizeContainer();
            };
            rnCont.AddControl(new Panel() { Height = 1, Width = 1, BackColor = Color.Red }, false);
        }
        /// <summary>
        /// Every holder gets the AfterUp wiring that moves it within the container.
        /// </summary>
        private ucToolStripRenameHolder CreateHolder(ucToolStripRenameHolder.Mode mode)
        {
            var uc = new ucToolStripRenameHolder(mode);
            uc.AfterUp += (s, e) => rnCont.MoveControlsStartWithDown((Control)s);
            return uc;
        }
        /// <summary>
        /// Each call returns a new 22×22 bold "+" button, which the caller owns along with its
        /// font.
        /// </summary>
        public static Button GetButton()
        {
            var button = new Button()
            {
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204))),
                Name = "button1",
                Size = new Size(22, 22),
                Text = "+",
            };
            return button;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            SimpleLogger sl = new SimpleLogger(true);
            var ersOv = new List<IResultMessage>();
            // Errors of an earlier click no longer hold.
            AllErrors = null;
            var okMsgs = new List<string>();
            var ols = new List<Tuple<string, List<IResultLog>>>();
            // Each step replaces this list with its FilesAfter; a.txt renamed to b.txt by the
            // replace step reaches the prefix step as b.txt.
            var fivs = _fivs.ToList();
            var tb = new ResultMessageTextBuilder<OperationBase>(new List<LogLevel>() { LogLevel.INFO }, new RenamePrefixProvider());
            // Steps run in container order; Cast throws if a provider is not an IRenameHolder.
            foreach (var i in rnCont.GetRenamerProviders().Cast<IRenameHolder>().Select(uc => uc.GetRenamerProvider()))
            {
                var r = i.GetRenamer();
                // An empty step is skipped and leaves fivs unchanged.
                if (r.IsEmpty) continue;
                var rn = new RenameOperation(_folderPath, r);
                rn.FilesBefore = fivs;
                rn.Modify();
                fivs = rn.FilesAfter;
                if ((rn.ResultMsgs != null) && (rn.ResultMsgs.Count > 0))
                {
                    // Only ERROR entries are kept, and a summary line is built only when the step
                    // reported at least one INFO message.
                    ersOv.AddRange(rn.ResultMsgs.Where(rm => rm.Level == LogLevel.ERROR));
                    if(rn.ResultMsgs.Where(rm=> rm.Level == LogLevel.INFO).Select(msg => msg.GeMessage()).Count() > 0)
                    okMsgs.Add(tb.GetMsgText(rn.ResultMsgs, rn));
                }
                if ((rn.ResultLogs != null) && (rn.ResultLogs.Count > 0))
                {
                    ols.Add(new Tuple<string, List<IResultLog>>(rn.Name, rn.ResultLogs));
                }
            }
            // All steps run first; their errors are then shown together in one message box.
            if (ersOv.Count > 0)
            {
                AllErrors = ersOv;
                var resOv = ersOv.GetResultMessage();
                MsgBoxHelper.MsgErr(resOv);
            }
            var allols = ols.SelectMany(ol => ol.Item2).ToList();
            // Step summaries are joined with "; "; when no step reported INFO, a fixed message
            // saying nothing was renamed is used.
            if(okMsgs.Count>0)
            StatusText = StringHelper.GetJoinedString("; ", okMsgs.ToArray());
            else
            StatusText = "Не переименовано ни одного файла";
            if(allols.Count > 0)
            foreach (var nrols in allols)
            {
                // Each log entry is written with its own timestamp.
                sl.WriteFormattedLog(nrols.DtLog, nrols.GetLog());
            }
            // Set even when errors also occurred, as long as one step reported INFO.
            Renamed = okMsgs.Count > 0;
            FilesAfter = fivs;
            // Another click starts from the names on disk now.
            _fivs = fivs;
        }

        private void frnRenamer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closing with OK is checked, so the Cancel button still closes the form when
            // errors are present.
            if (this.DialogResult == DialogResult.OK)
            {
                if ((AllErrors != null) && (AllErrors.Count > 0))
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
