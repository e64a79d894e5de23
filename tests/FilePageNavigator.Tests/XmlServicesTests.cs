/*
 * Round-trips target folders and folder tags through their XML services. Each test writes with one
 * service instance, then reads, edits and saves with a fresh instance on the same file, and checks
 * the result with a third. Every file name carries a GUID, so tests never share data. The full
 * path of each file in the settings folder is recorded so that Dispose can delete it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class XmlServicesTests : IDisposable
    {
        private readonly List<string> _files = new List<string>();

        // A file of its own in the settings folder, deleted after the test.
        private string TestFileName(string name)
        {
            var file = "test-" + Guid.NewGuid().ToString("N") + "-" + name;
            // The services receive only the bare name. The full path kept here is what Dispose
            // deletes.
            _files.Add(AK.Utility.SettingsHelper.GetSettingsFilePath(file));
            return file;
        }

        public void Dispose()
        {
            _files.ForEach(System.IO.File.Delete);
        }

        [Fact]
        public void TargetFolderService_AddUpdateDeleteSaveAndReadBack()
        {
            var file = TestFileName("Folders.xml");
            IFolderService svc = new XMLTargetFolderService(file);
            var list = svc.GetAllViews();
            Assert.Empty(list);
            list.Add(new TargetFolderView { Alias = "Книги", Path = "/tmp/books", Tags = new List<int> { 1 } });
            list.Add(new TargetFolderView { Alias = "Мое", Path = "/tmp/my", Tags = new List<int>() });
            // Items were added straight to the list that GetAllViews returned, and the second
            // instance reads them back. So SaveChanges stores that same list, in insertion order
            // and with its tags.
            svc.SaveChanges();

            var second = new XMLTargetFolderService(file);
            var read = second.GetAllViews();
            Assert.Equal(new[] { "Книги", "Мое" }, read.Select(v => v.Alias));
            Assert.Equal(new[] { 1 }, read[0].Tags);

            read[0].Alias = "Книги 2";
            // The alias is changed on the loaded item, with no update call. The third read shows
            // that the save keeps this change and drops the deleted view.
            second.Delete(read[1]);
            second.SaveChanges();

            var third = new XMLTargetFolderService(file).GetAllViews();
            Assert.Equal("Книги 2", third.Single().Alias);
            Assert.Equal("/tmp/books", third.Single().Path);

            // A deleted tag stays deleted through a later save of the loaded list.
            second.DelTags(new[] { 1 });
            second.SaveChanges();
            Assert.Empty(new XMLTargetFolderService(file).GetAllViews().Single().Tags);
        }

        [Fact]
        public void FolderTagService_AddUpdateDeleteSaveAndReadBack()
        {
            var file = TestFileName("FolderTags.xml");
            IFolderTagService svc = new XMLFolderTagService(file);
            var tags = svc.GetAllViews();
            // On a fresh file, GetNewId gives 1 and then 2 before anything is saved, as the check
            // after reloading shows.
            tags.Add(new FolderTagView { Id = svc.GetNewId(), Name = "работа" });
            tags.Add(new FolderTagView { Id = svc.GetNewId(), Name = "дом" });
            svc.SaveChanges();

            IFolderTagService second = new XMLFolderTagService(file);
            var read = second.GetAllViews();
            Assert.Equal(new[] { 1, 2 }, read.Select(t => t.Id));
            read[1].Name = "дача";
            // Delete reports one removed tag. The remaining tag keeps id 2, so ids are not
            // renumbered after a deletion.
            Assert.Equal(1, second.Delete(read[0]));
            second.SaveChanges();

            var third = new XMLFolderTagService(file).GetAllViews();
            Assert.Equal("дача", third.Single().Name);
            Assert.Equal(2, third.Single().Id);
        }
    }
}
