// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AK.Utility
{
    public static class EnumHelper
    {
        /// <summary>
        /// Each value of the enum with the text of its [Description], or its name when it has none.
        /// </summary>
        public static List<Tuple<TEnum, string>> GetEnumDescriptionsSource<TEnum>() where TEnum : struct
        {
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>()
                .Select(v => Tuple.Create(v, GetEnumDescriptionByValue(v))).ToList();
        }

        public static string GetEnumDescriptionByValue<TEnum>(TEnum value) where TEnum : struct
        {
            var field = typeof(TEnum).GetField(value.ToString());
            if (field == null) return value.ToString();
            var attr = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }
    }
}
