/*
 * Formats byte counts as readable text for property display and exposes one shared converter
 * instance as Default.
 */
using System;
using System.ComponentModel;
using AK.Utility;

namespace FilePageNavigator
{
    public class SizeTypeConverter : PropertyTypeConverter
    {
        public static string FormatSize<T>(T size, SizeFormat format) where T : struct
        {
            var sz = Convert.ToInt64(size);
            if (format == SizeFormat.Bytes)
                return sz.ToString("#,##0");
        
            // The thresholds are binary: 0x100000 is 1,048,576 and 0x40000000 is 1,073,741,824.
            // Kilobytes format never goes above KB, so 3,145,728 gives "3,072 KB" in an English
            // culture; other formats give "3 MB".
            if (sz >= 0x100000 && format != SizeFormat.Kilobytes)
                if (sz < 0x40000000)
                    return string.Format("{0:#,##0.#} MB", Convert.ToDouble(size) / (double)0x100000);
                else
                    return string.Format("{0:#,##0.##} GB", Convert.ToDouble(size) / (double)0x40000000);
            else if (sz >= 0x400)
                return string.Format("{0:#,##0.#} KB", Convert.ToDouble(size) / (double)0x400);
            else if (sz == 0)
                return "0 B";
            return sz.ToString() + " B";
        }

        public static readonly TypeConverter Default = new SizeTypeConverter();

    }

}
