using System;
using Microsoft.Win32;

namespace FilePageNavigator
{
    class RegistryHelper
    {
        /// <summary>
        /// Ends with a backslash so a feature name appended directly forms the subkey path.
        /// </summary>
        public const string IE_KEY = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\";

        public static bool IsKeyValueCorrect(string keyName, string fileName, uint value)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(IE_KEY + keyName))
            {
                if (key == null)
                {
                    // No key found.
                    return false;
                }

                // A missing value reads as uint.MaxValue, so it matches only when uint.MaxValue is
                // the expected value.
                uint val = Convert.ToUInt32(key.GetValue(fileName, uint.MaxValue));

                return val == value;
            }
        }
        /// <summary>
        /// Sets a browser feature control value for the application in the current user's registry.
        /// </summary>
        public static void SetBrowserFeatureControlKey(string feature, string appName, uint value)
        {
            // CreateSubKey opens the key or creates it with its parents; under the current user no
            // administrator rights are needed.
            using (
                RegistryKey key = Registry.CurrentUser.CreateSubKey(
                    IE_KEY + feature,
                    RegistryKeyPermissionCheck.ReadWriteSubTree))

            {
                // The value name is the application file name and the data a DWORD, e.g. 11000.
                key.SetValue(appName, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Возвращает код режима совместимости из реестра. Режимы совместимости:
        /// 7000 -> IE7
        /// 8000 -> IE8 
        /// 9000 -> IE9
        /// 10000 -> IE10
        /// 11000 -> IE11
        /// </summary>
        /// <returns></returns>
        public static uint GetBrowserEmulationMode()
        {
            int ieVersion = 7;

            using (RegistryKey ieKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer",
                RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues))
            {
                // uint.MaxValue means no version could be read; it is not an emulation mode.
                if (ieKey == null)
                    return uint.MaxValue;

                // svcVersion is preferred; Version is read only when svcVersion is absent.
                object value = ieKey.GetValue("svcVersion");
                if (null == value)
                {
                    value = ieKey.GetValue("Version");
                    if (null == value)
                        return uint.MaxValue;
                }

                // Only the major number counts: "11.0.9600.16428" gives 11. A failed parse sets
                // ieVersion to 0, which gets the 11000 default.
                int.TryParse(value.ToString().Split('.')[0], out ieVersion);
            }

            // Every version other than 7 to 10, including 11 and later, maps to 11000.
            uint mode = 11000; /* Internet Explorer 11. Webpages containing standards-based !DOCTYPE directives are displayed in IE11 Standards mode. */

            switch (ieVersion)
            {
                case 7:
                    /* Webpages containing standards-based !DOCTYPE directives are displayed in IE7 Standards mode. Default value for applications hosting the WebBrowser Control. */
                    mode = 7000;
                    break;
                case 8:
                    /* Webpages containing standards-based !DOCTYPE directives are displayed in IE8 mode. Default value for Internet Explorer 8 */
                    mode = 8000;
                    break;
                case 9:
                    /* Webpages containing standards-based !DOCTYPE directives are displayed in IE9 mode. Default value for Internet Explorer 9. */
                    mode = 9000;
                    break;
                case 10:
                    /* Webpages containing standards-based !DOCTYPE directives are displayed in IE10 mode. */
                    mode = 10000;
                    break;
            }

            return mode;
        }
    }
}
