/*
 * Groups file-open records by file name and directory into counts with each file's latest open
 * date; the async wrapper runs the same grouping on a thread-pool task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FilePageNavigator.Extensions {
    public static class FileStatViewExtension {
        public static List<FileStatCountView> GroupByOpenDate(this IEnumerable<FileStatView> rowSource) {
            return rowSource
                .GroupBy(fsv => new { File = fsv.FileName, Dir = fsv.DirPath })
                .Select(fileDir => new { fileDir, ld = rowSource.Where(fsvdt => fsvdt.FileName == fileDir.Key.File && fsvdt.DirPath == fileDir.Key.Dir).OrderBy(fsvdt => fsvdt.OpenDate).Select(fsvdt => fsvdt.OpenDate).LastOrDefault() })
               .Select(a => new FileStatCountView { Count = a.fileDir.Count(), FileName = a.fileDir.Key.File, DirPath = a.fileDir.Key.Dir, LastOpenDate = a.ld }).ToList();
        }
        public static Task<List<FileStatCountView>> GroupByOpenDateAsync(this IEnumerable<FileStatView> rowSource) {
            return Task.Run(() => rowSource.GroupByOpenDate());
        }
    }
}
