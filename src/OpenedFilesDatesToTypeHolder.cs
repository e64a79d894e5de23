/*
 * Turns a combo box's selected integer into an open-date filter kind plus the day count, the pair
 * DataGridPropsDepend passes to OpenedFilesManager.IsMatch.
 */
using AK.WinForms.Utility.Extensions;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public class OpenedFilesDatesToTypeHolder
    {
        /// <summary>
        /// Zero and negative values are codes for special filters; positive values are day spans.
        /// </summary>
        public const int NOW = -3;
        public const int NEVER = -2;
        public const int ANYTIME = -1;
        public const int NOMATTER = 0;
        public const int WEEK = 7;
        public const int MONTH = 28;

        private OpenedFilesManager.OpenDateType _type;
        private int _days;

        /// <summary>
        /// Private, so instances come only from GetFromComboBox.
        /// </summary>
        private OpenedFilesDatesToTypeHolder(OpenedFilesManager.OpenDateType dateType, int days)
        {
            DateType = dateType;
            Days = days;
        }

        public OpenedFilesManager.OpenDateType DateType { get { return _type; } private set { _type = value; } }
        public int Days { get { return _days; } private set { _days = value; } }

        //--------------------------------------------------------------------------------
        public static OpenedFilesDatesToTypeHolder GetFromComboBox(ComboBox comboBox)
        {
            var days = comboBox.GetSelectedValue<int>();
            var type = Convert(days);

            // Days keeps the raw selected value, so a code such as -2 is stored alongside its
            // Never type.
            return new OpenedFilesDatesToTypeHolder(type, days);
        }

        public static OpenedFilesManager.OpenDateType Convert(int days)
        {
            switch (days)
            {
                case NOMATTER: return OpenedFilesManager.OpenDateType.NoMatter;
                case ANYTIME: return OpenedFilesManager.OpenDateType.AnyTime;
                case NEVER: return OpenedFilesManager.OpenDateType.Never;
                case NOW: return OpenedFilesManager.OpenDateType.Now;
                // Every unlisted value maps here, so WEEK (7) and MONTH (28) both become
                // DaysDepend, as would -5.
                default: return OpenedFilesManager.OpenDateType.DaysDepend;
            }
        }
    }
}
