// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Linq;
using System.Windows.Forms;

namespace AK.WinForms.Messages
{
    /// <summary>
    /// The program's message boxes.
    /// </summary>
    public static class MsgBoxHelper
    {
        public static void MsgExclam(string text)
        {
            MessageBox.Show(text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void MsgInform(string text)
        {
            MessageBox.Show(text, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgErr(string text)
        {
            MessageBox.Show(text, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the message of the exception, or of each exception inside an AggregateException.
        /// </summary>
        public static void MsgErr(this Exception ex)
        {
            var agg = ex as AggregateException;
            MsgErr(agg == null ? ex.Message
                : string.Join(Environment.NewLine, agg.Flatten().InnerExceptions.Select(e => e.Message)));
        }

        public static DialogResult QuestionSimpleYesNo(string text)
        {
            return MessageBox.Show(text, "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult QuestionSimpleOkCancel(string text)
        {
            return MessageBox.Show(text, "Вопрос", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// "Вы действительно хотите {what}?", with the ending on the next line when given.
        /// </summary>
        public static DialogResult QuestionAreYouReallyYesNo(string what, string ending = null)
        {
            return QuestionSimpleYesNo("Вы действительно хотите " + what + "?" + ending);
        }
    }
}
