/*
 * Opens an existing file through ProcessHelper and reports failure as a returned exception instead
 * of a thrown one. A null result means the start succeeded.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace FilePageNavigator.Extensions
{
    public static class ProcessFileHelper
    {
        public static async Task<Exception> OpenFile(this string fullFileName)
        {
            try
            {
                // A missing file is reported as a FileNotFoundException without starting anything.
                if (!File.Exists(fullFileName))
                    return new FileNotFoundException(string.Format("Файл {0} не существует!", fullFileName));

                ProcessHelper procHelp = new ProcessHelper(fullFileName);
                procHelp.Start();
                // The returned task completes only one second after Start.
                await Task.Delay(1000);
            }
            catch (Exception ex)
            {
                return ex;
            }

            return null;
        }
    }
}
