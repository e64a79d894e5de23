/*
 * A FileIconStoreHolder compares a FileIconStore with a fresh, sorted listing of the same folder.
 * Refresh reports NoChange when nothing changed. It reports Added when a file appeared, putting
 * the new entries in Added with their images loaded through the images dictionary. It reports
 * FullChanged when a file disappeared. RefreshBy then rebuilds the source from the holder's Store,
 * and the test ticks a.txt first to see that the tick survives.
 */
using System.IO;
using System.Linq;
using FilePageNavigator.FileIconStores;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class FileIconStoreHolderTests
    {
        [Fact]
        public void Refresh_ReportsANewFileAsAddedAndDropsADeletedOne()
        {
            using (var tmp = new TempFolder())
            {
                TempFolder.Write(tmp.Path, "a.txt", "a");
                TempFolder.Write(tmp.Path, "b.txt", "b");
                var source = new FileIconStore(tmp.Path);
                source.Init("Name", SortDirection.Asc);
                source[0].Checked = true;
                var holder = new FileIconStoreHolder(source);
                var dict = new ImagesConcDictionary(new ImagesConcDictManagerSmall());

                // Nothing changed on disk since the store was built, so no difference is reported.
                Assert.Equal(FileIconStoreHolder.RefreshState.NoChange, holder.Refresh(source.GetSortedFiles("Name", SortDirection.Asc), dict));

                TempFolder.Write(tmp.Path, "c.txt", "c");
                var state = holder.Refresh(source.GetSortedFiles("Name", SortDirection.Asc), dict);
                Assert.Equal(FileIconStoreHolder.RefreshState.Added, state);
                Assert.Equal("c.txt", holder.Added.Single().GetFileName());
                Assert.NotNull(holder.Added.Single().Image);

                File.Delete(Path.Combine(tmp.Path, "b.txt"));
                state = holder.Refresh(source.GetSortedFiles("Name", SortDirection.Asc), dict);
                // A deleted file cannot be shown as an addition, so the whole list is reported as
                // changed.
                Assert.Equal(FileIconStoreHolder.RefreshState.FullChanged, state);
                source.RefreshBy(holder.Store);
                Assert.Equal(new[] { "a.txt", "c.txt" }, source.Select(f => f.GetFileName()));
                Assert.True(source[0].Checked);
            }
        }
    }
}
