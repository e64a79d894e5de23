/*
 * Copy one file, given by name, from a source folder to a target folder. The result comes back as
 * a tuple instead of an exception: true with null on success, or false with the caught exception
 * on failure. The two copiers differ only in how they treat an existing target file: the first
 * reports it as a failure and the second overwrites it.
 */
using System;
using System.IO;
using AK.Data;
using AK.Utility;

namespace FilePageNavigator.Operations
{
    /// <summary>
    /// Копировщик файла
    /// </summary>
    public class NoCheckOneFileCopier : IOneFileCopier
    {
        /// <summary>
        /// Копировть файл из папки в папку
        /// </summary>
        public Tuple<bool, Exception> Copy(string file, string sourceFolder, string targetFolder)
        {
            try
            {
                // Overwrite is off, so an existing target file makes File.Copy throw, and that
                // becomes a false result.
                File.Copy(Path.Combine(sourceFolder, file), Path.Combine(targetFolder, file));
                return new Tuple<bool, Exception>(true, null);
            }
            catch (Exception exc)
            {
                return new Tuple<bool, Exception>(false, exc);
            }

        }
    }

    public class CheckOneFileReplaceCopier : IOneFileCopier
    {
        /// <summary>
        /// Копировть файл из папки в папку
        /// </summary>
        public Tuple<bool, Exception> Copy(string file, string sourceFolder, string targetFolder)
        {

            try
            {
                // Overwrite is on, so an existing target file is replaced; a missing source file
                // or a locked target still gives a false result.
                File.Copy(Path.Combine(sourceFolder, file), Path.Combine(targetFolder, file), true);
                return new Tuple<bool, Exception>(true, null);
            }
            catch (Exception exc)
            {
                return new Tuple<bool, Exception>(false, exc);
            }

        }
    }



}
