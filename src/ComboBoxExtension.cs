/*
 * Fills a list with check-list items built from an enum's members, skipping excluded names, using
 * resource strings as display text and OR-ing the included values into one combined mask.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Resources;

namespace FilePageNavigator
{
    internal static class ComboBoxExtension
    {
        //---------------------------------------------------------------------------
        public static void InitializeFromEnum(IList list, Type enumType, ResourceManager mgr, string prefix, out long allVal, string[] exclude = null)
        {
            list.Clear();
            allVal = 0;
            if (prefix == null)
                prefix = string.Empty;

            Array values = Enum.GetValues(enumType);
            string[] names = Enum.GetNames(enumType);

            for (int i = 0; i < values.Length; i++)
            {
                // Each value is widened to long before OR-ing, so members 1, 2 and 4 with none
                // excluded give allVal 7.
                var val = Convert.ToInt64(values.GetValue(i));
                if (exclude == null || Array.IndexOf(exclude, names[i]) == -1)
                {
                    allVal |= val;
                    // The resource key is prefix plus member name; a missing or empty translation
                    // falls back to the bare name.
                    string trans = mgr.GetString(prefix + names[i], CultureInfo.CurrentUICulture);
                    if (string.IsNullOrEmpty(trans))
                        trans = names[i];
                    list.Add(new DropDownCheckListItem(trans, val));
                }
            }
        }
    }
}
