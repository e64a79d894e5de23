/*
 * Lists confirmation choices; each carries a Description text from System.ComponentModel.
 */
using System.ComponentModel;

namespace FilePageNavigator
{
    public enum ConfirmType
    {
        /// <summary>
        /// Values count up from 0 in declared order, so reordering shifts stored numbers.
        /// </summary>
        [Description("")]
        NotApplicable = 0,
        [Description("ошибка")]
        NoCheckError,
        [Description("пропустить")]
        CheckNo,
        [Description("заменить")]
        CheckReplace,
        [Description("")]
        CheckSave,
        [Description("")]
        CheckDialog,
    }
}
