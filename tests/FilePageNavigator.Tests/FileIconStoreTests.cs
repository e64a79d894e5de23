/*
 * Init reads the folder and orders its files by the given column and direction, and a theory
 * checks the name, write-time and extension orders both ways. Names compare their numbers by
 * value, so file10 comes after file3, unlike plain string order. For equal times or extensions the
 * name decides, and Desc reverses the whole order, ties included.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class FileIconStoreTests
    {
        [Theory]
        [InlineData("Name", SortDirection.Asc, "file1.doc file2.txt file3.doc file10.txt")]
        [InlineData("Name", SortDirection.Desc, "file10.txt file3.doc file2.txt file1.doc")]
        [InlineData("LastWriteTime", SortDirection.Asc, "file3.doc file10.txt file1.doc file2.txt")]
        [InlineData("LastWriteTime", SortDirection.Desc, "file2.txt file1.doc file10.txt file3.doc")]
        [InlineData("Ext", SortDirection.Asc, "file1.doc file3.doc file2.txt file10.txt")]
        [InlineData("Ext", SortDirection.Desc, "file10.txt file2.txt file3.doc file1.doc")]
        public void Init_OrdersTheFolderFiles(string colName, SortDirection direction, string expected)
        {
            using (var tmp = new TempFolder())
            {
                // file3 and file10 share the oldest time, so the date order falls back to the names.
                var day = new DateTime(2020, 1, 1);
                // Each day count is an offset from the base day: file2.txt is newest at +2, and
                // file10 and file3 tie at 0.
                foreach (var (name, days) in new[] { ("file2.txt", 2), ("file10.txt", 0), ("file1.doc", 1), ("file3.doc", 0) })
                    File.SetLastWriteTime(TempFolder.Write(tmp.Path, name, name), day.AddDays(days));
                var store = new FileIconStore(tmp.Path);

                store.Init(colName, direction);

                Assert.Equal(expected, string.Join(" ", store.Select(f => f.GetFileName())));
            }
        }
    }
}
