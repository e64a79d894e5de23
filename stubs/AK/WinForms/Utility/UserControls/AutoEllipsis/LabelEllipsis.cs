// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AK.WinForms.Utility.UserControls.AutoEllipsis
{
    /// <summary>
    /// Where the text is cut: at its end, its start or both (Middle keeps both ends); Word cuts
    /// at whole words.
    /// </summary>
    [Flags]
    public enum EllipsisFormat
    {
        None = 0,
        End = 1,
        Start = 2,
        Middle = End | Start,
        Word = 4,
    }

    /// <summary>
    /// A one-line label that shortens its text with "..." to fit its width.
    /// </summary>
    public class LabelEllipsis : Label
    {
        private const string Ellipsis = "...";
        private const TextFormatFlags DrawFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;

        private EllipsisFormat _format;

        public LabelEllipsis()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public new EllipsisFormat AutoEllipsis
        {
            get { return _format; }
            set
            {
                _format = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if ((_format & EllipsisFormat.Middle) == 0)
            {
                base.OnPaint(e);
                return;
            }
            string shown = GetShownText(s => TextRenderer.MeasureText(e.Graphics, s, Font, Size.Empty, DrawFlags).Width);
            TextRenderer.DrawText(e.Graphics, shown, Font, ClientRectangle,
                Enabled ? ForeColor : SystemColors.GrayText, DrawFlags);
        }

        /// <summary>
        /// The text itself when it fits, else the most of it that fits with the ellipsis.
        /// </summary>
        private string GetShownText(Func<string, int> measure)
        {
            string text = Text;
            int width = ClientSize.Width;
            if (string.IsNullOrEmpty(text) || measure(text) <= width) return text;

            // The largest count of kept characters that still fits.
            int lo = 0, hi = text.Length - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (measure(Cut(text, mid)) <= width) lo = mid;
                else hi = mid - 1;
            }
            return Cut(text, lo);
        }

        private string Cut(string text, int kept)
        {
            bool keepStart = (_format & EllipsisFormat.End) != 0;
            bool keepEnd = (_format & EllipsisFormat.Start) != 0;
            int left = keepStart ? (keepEnd ? (kept + 1) / 2 : kept) : 0;
            int right = kept - left;
            string head = text.Substring(0, left);
            string tail = text.Substring(text.Length - right);

            if ((_format & EllipsisFormat.Word) != 0)
            {
                // A word cut in two is dropped, unless it is the only word kept.
                int i = head.LastIndexOf(' ');
                if (i >= 0 && !char.IsWhiteSpace(text[left])) head = head.Substring(0, i);
                int j = tail.IndexOf(' ');
                if (j >= 0 && right > 0 && !char.IsWhiteSpace(text[text.Length - right - 1])) tail = tail.Substring(j + 1);
            }
            return head.TrimEnd() + Ellipsis + tail.TrimStart();
        }
    }
}
