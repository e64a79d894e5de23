/*
 * Runs the file commands straight on temporary folders without a form, then checks the disk.
 * Prepare makes a.txt and b.txt in src and a clashing b.txt in dst. Ready sets what Modify reads:
 * the files to act on, one target folder and a cancellation source. In the theories, NoCheckError
 * and CheckNo keep the old target file and list the source name in ExcludeFiles, while
 * CheckReplace overwrites it. Only NoCheckError adds an ERROR message.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FilePageNavigator.Operations;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class OperationsTests
    {
        // A source folder with a.txt and b.txt, and a target folder that already holds its own b.txt.
        private static (string src, string dst) Prepare(TempFolder tmp)
        {
            var src = tmp.Sub("src");
            var dst = tmp.Sub("dst");
            TempFolder.Write(src, "a.txt", "new a");
            TempFolder.Write(src, "b.txt", "new b");
            TempFolder.Write(dst, "b.txt", "old b");
            return (src, dst);
        }

        /// <summary>
        /// Ready returns the same op, so a command can be built and filled in one expression. The
        /// target's Path is dst, and its Tags list is empty.
        /// </summary>
        private static T Ready<T>(T op, string dst) where T : OperationBase
        {
            op.FilesBefore = new List<string> { "a.txt", "b.txt" };
            op.TargetFolders = new List<TargetFolderView> { new TargetFolderView { Alias = "dst", Path = dst, Tags = new List<int>() } };
            op.Cts = new CancellationTokenSource();
            return op;
        }

        [Theory]
        [InlineData(ConfirmType.NoCheckError, "old b", true)]
        [InlineData(ConfirmType.CheckNo, "old b", true)]
        [InlineData(ConfirmType.CheckReplace, "new b", false)]
        public void Copy_ExistingTargetFollowsConfirmType(ConfirmType confirm, string bInTarget, bool bExcluded)
        {
            using (var tmp = new TempFolder())
            {
                var (src, dst) = Prepare(tmp);
                // a.txt has no clash and is copied for every confirm type; only b.txt depends on
                // confirm.
                var op = Ready(new CopyOperation(src, confirm), dst);

                op.Modify();

                Assert.Equal("new a", TempFolder.Read(dst, "a.txt"));
                Assert.Equal(bInTarget, TempFolder.Read(dst, "b.txt"));
                Assert.True(File.Exists(Path.Combine(src, "a.txt")));
                // ExcludeFiles may stay null when nothing was excluded, hence the null check.
                Assert.Equal(bExcluded, op.ExcludeFiles != null && op.ExcludeFiles.Contains("b.txt"));
                Assert.Equal(confirm == ConfirmType.NoCheckError, op.ResultMsgs.Any(m => m.Level == LogLevel.ERROR));
            }
        }

        [Theory]
        [InlineData(ConfirmType.NoCheckError, "old b", true)]
        [InlineData(ConfirmType.CheckNo, "old b", true)]
        [InlineData(ConfirmType.CheckReplace, "new b", false)]
        public void Move_ExistingTargetFollowsConfirmType(ConfirmType confirm, string bInTarget, bool bStaysInSource)
        {
            using (var tmp = new TempFolder())
            {
                var (src, dst) = Prepare(tmp);
                var op = Ready(new MoveOperation(src, confirm), dst);

                op.Modify();

                Assert.Equal("new a", TempFolder.Read(dst, "a.txt"));
                // Move takes a.txt out of src. A b.txt that was not moved stays in src and is
                // listed in ExcludeFiles.
                Assert.False(File.Exists(Path.Combine(src, "a.txt")));
                Assert.Equal(bInTarget, TempFolder.Read(dst, "b.txt"));
                Assert.Equal(bStaysInSource, File.Exists(Path.Combine(src, "b.txt")));
                Assert.Equal(bStaysInSource, op.ExcludeFiles != null && op.ExcludeFiles.Contains("b.txt"));
            }
        }

        [Theory]
        [InlineData(ConfirmType.NoCheckError, "old b", true)]
        [InlineData(ConfirmType.CheckReplace, "new b", false)]
        public void CopyDelete_DeletesOnlyWhatWasCopied(ConfirmType confirm, string bInTarget, bool bStaysInSource)
        {
            using (var tmp = new TempFolder())
            {
                var (src, dst) = Prepare(tmp);
                // CopyDel copies and then deletes. With NoCheckError, b.txt is not copied, so the
                // delete leaves it in src.
                var op = Ready(new CopyDelOperation(src, confirm), dst);

                op.Modify();

                Assert.Equal("new a", TempFolder.Read(dst, "a.txt"));
                Assert.False(File.Exists(Path.Combine(src, "a.txt")));
                Assert.Equal(bInTarget, TempFolder.Read(dst, "b.txt"));
                Assert.Equal(bStaysInSource, File.Exists(Path.Combine(src, "b.txt")));
            }
        }

        [Fact]
        public void Delete_SkipsFilesThatAnEarlierCommandExcluded()
        {
            using (var tmp = new TempFolder())
            {
                var (src, _) = Prepare(tmp);
                // ExcludeFiles is set by hand here, as an earlier command in a chain would leave
                // it. Delete needs no target folders or cancellation source in this test.
                var op = new DelOperation(src, false)
                {
                    FilesBefore = new List<string> { "a.txt", "b.txt" },
                    ExcludeFiles = new List<string> { "b.txt" },
                };

                op.Modify();

                Assert.False(File.Exists(Path.Combine(src, "a.txt")));
                Assert.True(File.Exists(Path.Combine(src, "b.txt")));
                // A single result message reports one file deleted and one skipped in the source,
                // in the form's Russian wording.
                Assert.Equal("1, пропущено 1 в исходной", op.ResultMsgs.Single().GeMessage());
            }
        }

        [Fact]
        public void Rename_RenamesOnDiskAndKeepsOldNameOfAFailure()
        {
            using (var tmp = new TempFolder())
            {
                var (src, _) = Prepare(tmp);
                // x_b.txt already exists, so renaming b.txt to it fails.
                TempFolder.Write(src, "x_b.txt", "in the way");
                var op = new RenameOperation(src, new PrefixPostfixOneFileRenamer("x_", null))
                {
                    FilesBefore = new List<string> { "a.txt", "b.txt" },
                };

                op.Modify();

                Assert.Equal("new a", TempFolder.Read(src, "x_a.txt"));
                Assert.Equal("new b", TempFolder.Read(src, "b.txt"));
                // FilesAfter keeps the input order and the old name where the rename failed, and
                // the failure shows as an ERROR message.
                Assert.Equal(new[] { "x_a.txt", "b.txt" }, op.FilesAfter);
                Assert.Contains(op.ResultMsgs, m => m.Level == LogLevel.ERROR);
            }
        }
    }
}
