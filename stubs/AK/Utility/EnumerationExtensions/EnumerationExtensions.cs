// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;

namespace AK.Utility.EnumerationExtensions
{
    public static class EnumerationExtensions
    {
        /// <summary>
        /// True when every bit of the flag is set in the value.
        /// </summary>
        public static bool Has<T>(this T value, T flag) where T : struct, Enum
        {
            var bits = Convert.ToUInt64(flag);
            return (Convert.ToUInt64(value) & bits) == bits;
        }
    }
}
