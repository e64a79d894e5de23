// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;

namespace AK.Utility
{
    public static class StringHelper
    {
        public static string GetJoinedString(string separator, params string[] parts)
        {
            return string.Join(separator, parts);
        }

        /// <summary>
        /// Cuts the ending off the text when the text ends with it.
        /// </summary>
        public static string Chop(string text, string ending)
        {
            if (text != null && !string.IsNullOrEmpty(ending) && text.EndsWith(ending, StringComparison.Ordinal))
                return text.Substring(0, text.Length - ending.Length);
            return text;
        }

        /// <summary>
        /// The part of the text after the last occurrence of the separator; the whole text when it
        /// has none.
        /// </summary>
        public static string ClipToLastString(this string text, string separator)
        {
            var pos = text.LastIndexOf(separator, StringComparison.Ordinal);
            return pos < 0 ? text : text.Substring(pos + separator.Length);
        }
    }
}
