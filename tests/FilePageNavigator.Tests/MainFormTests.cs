/*
 * Drives the main form through MainFormHost, which opens it on a temporary folder of five files
 * sorted by name. The tests check the file grid after loading, changing folder, filtering and
 * refreshing. The grid fills asynchronously, so each check polls with Ui.WaitUntil instead of
 * reading once.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void OpensOnTheFolder_ListingItsFilesWithImages()
        {
            using (var host = new MainFormHost())
            {
                // file2.txt comes before file10.txt, so the name sort compares the digits as
                // numbers, not character by character.
                Assert.Equal(new[] { "doc.pdf", "file2.txt", "file10.txt", "notes.md", "page.html" }, host.Names());
                // Icons are filled in after the rows, so the test waits until every row has an
                // image.
                Ui.WaitUntil(() => host.FileGrid.Rows.Cast<DataGridViewRow>().All(r => ((FileIconView)r.DataBoundItem).Image != null));
                Assert.IsType<DataGridViewImageColumn>(host.FileGrid.Columns["Image"]);
            }
        }

        [Fact]
        public void ChangingThePath_ListsTheOtherFolder_AndBackReturns()
        {
            using (var host = new MainFormHost())
            {
                var other = host.Tmp.Sub("other");
                TempFolder.Write(other, "only.txt", "x");

                // ChangePath returns true on success, and the grid then reloads with the other
                // folder's single file.
                Assert.True(host.Get<ucFileFolderDialog>("ucFolderDlgSource").ChangePath(other));
                Ui.WaitUntil(() => host.Names().SequenceEqual(new[] { "only.txt" }));

                ((ToolStripSplitButton)host.Item("toolStripSplitButtonNavBack")).PerformButtonClick();
                // Back returns to src: five rows again, and the path box shows src.
                Ui.WaitUntil(() => host.Names().Length == 5);
                Assert.Equal(host.Src, host.Get<ucFileFolderDialog>("ucFolderDlgSource").Path);
            }
        }

        [Fact]
        public void NameFilter_LeavesTheMatchingFiles()
        {
            using (var host = new MainFormHost())
            {
                var filter = host.Get<ucCleansableFilterTextBox>("ucCltxtWinFilterFileName");
                // The upper-case FILE still matches file2 and file10, so the filter ignores case.
                Ui.Find<TextBox>(filter).First().Text = "FILE";

                Ui.WaitUntil(() => host.Names().SequenceEqual(new[] { "file2.txt", "file10.txt" }));
            }
        }

        [Fact]
        public void Refresh_ShowsAFileCreatedOnDisk()
        {
            using (var host = new MainFormHost())
            {
                // The file is written after loading, so only the refresh can bring it into the
                // grid.
                TempFolder.Write(host.Src, "new.txt", "x");

                host.Get<Button>("btnRefresh").PerformClick();

                Ui.WaitUntil(() => host.Names().Contains("new.txt"));
                Assert.Equal(6, host.Names().Length);
            }
        }
    }
}
