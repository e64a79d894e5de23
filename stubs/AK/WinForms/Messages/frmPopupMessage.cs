// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AK.WinForms.Messages
{
    /// <summary>
    /// A short message at a point of the screen that closes by itself and takes no focus.
    /// </summary>
    public class frmPopupMessage : Form
    {
        private readonly Timer _timer = new Timer();

        private frmPopupMessage(string text, double opacity, int ms, Point screenPt)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            Padding = new Padding(6);
            Opacity = opacity;
            Location = screenPt;
            Controls.Add(new Label
            {
                AutoSize = true,
                Text = text,
                ForeColor = SystemColors.InfoText,
                Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
            });
            _timer.Interval = Math.Max(ms, 1);
            _timer.Tick += (s, e) => Close();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Shows the text at the screen point for ms milliseconds.
        /// </summary>
        public static void ShowPopup(string text, double opacity, int ms, Point screenPt)
        {
            var frm = new frmPopupMessage(text, opacity, ms, screenPt);
            frm.FormClosed += (s, e) => frm.Dispose();
            frm.Show();
            frm._timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
