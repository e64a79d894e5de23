/*
 * Checks three things: how FolderPathReplacer detects and rewrites typed folder paths, what
 * message a copy with one failed file produces, and how SizeTypeConverter formats byte counts in
 * each SizeFormat.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FilePageNavigator.Operations;
using FilePageNavigator.Utils;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// These are verbatim strings. All trailing separators are stripped, doubled inner
        /// separators collapse to one, a bare drive gains its root separator, and a UNC path is cut
        /// back to exactly two leading backslashes.
        /// </summary>
        [Theory]
        [InlineData(@"C:\dir\", @"C:\dir")]
        [InlineData(@"C:\dir\\\", @"C:\dir")]
        [InlineData(@"C:\dir\\sub", @"C:\dir\sub")]
        [InlineData(@"C:\", @"C:\")]
        [InlineData(@"C:", @"C:\")]
        [InlineData(@"\\\\srv\\a", @"\\srv\a")]
        [InlineData(@"\\srv\share\\", @"\\srv\share")]
        public void FolderPathReplacer_NormalisesTypedPaths(string typed, string expected)
        {
            var replacer = new FolderPathReplacer();

            Assert.True(replacer.NeedToReplace(typed));
            Assert.Equal(expected, replacer.Replace(typed));
        }

        [Theory]
        [InlineData(@"C:\dir\sub")]
        [InlineData("")]
        public void FolderPathReplacer_LeavesCleanPaths(string typed)
        {
            // An empty string and a path with nothing to rewrite both report that no replacement
            // is needed.
            Assert.False(new FolderPathReplacer().NeedToReplace(typed));
        }

        [Fact]
        public void ResultMessageText_OfARunWithErrors_ShowsOnlyTheCounts()
        {
            using (var tmp = new TempFolder())
            {
                var src = tmp.Sub("src");
                var dst = tmp.Sub("dst");
                TempFolder.Write(src, "a.txt", "a");
                TempFolder.Write(src, "b.txt", "b");
                // b.txt already exists in dst with other content, so the test expects the run to
                // log an ERROR for it, while a.txt copies.
                TempFolder.Write(dst, "b.txt", "old b");
                var op = new CopyOperation(src, ConfirmType.NoCheckError)
                {
                    FilesBefore = new List<string> { "a.txt", "b.txt" },
                    TargetFolders = new List<TargetFolderView> { new TargetFolderView { Alias = "dst", Path = dst, Tags = new List<int>() } },
                    Cts = new CancellationTokenSource()
                };
                op.Modify();
                // The builder is given only the INFO level. The expected text therefore holds the
                // count of copied files and the target alias, and none of the error text.
                var builder = new ResultMessageTextBuilder<OperationBase>(new List<LogLevel> { LogLevel.INFO }, new DefPrefixProvider());

                Assert.Contains(op.ResultMsgs, m => m.Level == LogLevel.ERROR);
                Assert.Equal("скопировано 1 в dst", builder.GetMsgText(op.ResultMsgs, op));
            }
        }

        /// <summary>
        /// Dynamic divides by 1024 per step: 1536 = 1.5×1024 gives 1.5 KB, and 1572864 = 1.5×1024²
        /// gives 1.5 MB. 5242880 = 5×1024² is 5,120 KB, and Bytes prints the raw count with group
        /// separators.
        /// </summary>
        [Theory]
        [InlineData(0L, SizeFormat.Dynamic, "0 B")]
        [InlineData(1023L, SizeFormat.Dynamic, "1023 B")]
        [InlineData(1536L, SizeFormat.Dynamic, "1.5 KB")]
        [InlineData(1572864L, SizeFormat.Dynamic, "1.5 MB")]
        [InlineData(1610612736L, SizeFormat.Dynamic, "1.5 GB")]
        [InlineData(5242880L, SizeFormat.Kilobytes, "5,120 KB")]
        [InlineData(5242880L, SizeFormat.Bytes, "5,242,880")]
        public void FormatSize_PicksTheUnitBySize(long size, SizeFormat format, string expected)
        {
            var culture = CultureInfo.CurrentCulture;
            // Invariant culture makes the decimal point and comma grouping match the expected
            // strings. The finally block restores the original culture, so later tests on this
            // thread are unaffected.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(expected, SizeTypeConverter.FormatSize(size, format));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
