/*
 * Keeps one file in the application's settings folder; InitFileName must run before
 * GetFullFilePath, which resolves the stored name through SettingsHelper.
 */
using AK.Utility;

namespace FilePageNavigator
{
    public class SettingsFolderFileStore : IFolderFileStore
    {
        string _fileName;
        public SettingsFolderFileStore()
        {
        }
        public void EnsureStoreFolderExists()
        {
            SettingsHelper.EnsureSettingsFolderExists();
        }
        public void InitFileName(string fileName)
        {
            _fileName = fileName;
        }
        public string GetFullFilePath()
        {
            return SettingsHelper.GetSettingsFilePath(_fileName);
        }
    }
}
