/*
 * Locates a store file: set its name, ensure its folder, then get the path.
 */
namespace FilePageNavigator
{
    public interface IFolderFileStore
    {
        void EnsureStoreFolderExists();
        void InitFileName(string fileName);
        string GetFullFilePath();
    }
}
