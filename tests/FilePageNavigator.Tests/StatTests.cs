using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using FilePageNavigator.Common;
using Xunit;

namespace FilePageNavigator.Tests
{
    [Collection("WinForms")]
    public class StatTests : IDisposable
    {
        private readonly string _statFile = "test-" + Guid.NewGuid().ToString("N") + "-OpenFiles.xml";
        private readonly TempFolder _tmp = new TempFolder();

        // The statistics of the test live in a file of their own in the settings folder.
        private StatHolder NewStatHolder()
        {
            var provider = new StatProvider();
            typeof(StatProvider).GetField("_statService", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(provider, new XMLFileService<FileStatView>(_statFile));
            return new StatHolder(provider);
        }

        // Under Mono a document opens only through a desktop opener; an executable file is started
        // itself. So the test's files are no-op scripts that note their start in opened.log.
        private string Document(string dir, string name)
        {
            var file = TempFolder.Write(dir, name, "#!/bin/sh\necho \"$0\" >> '" + Path.Combine(_tmp.Path, "opened.log") + "'\n");
            Process.Start("chmod", "+x " + file).WaitForExit();
            return file;
        }

        public void Dispose()
        {
            File.Delete(AK.Utility.SettingsHelper.GetSettingsFilePath(_statFile));
            _tmp.Dispose();
        }

        [Fact]
        public void GroupFilesOpener_OpensAndRecordsEachFile_AndReportsAMissingOne()
        {
            var dir = _tmp.Sub("docs");
            Document(dir, "a.txt");
            Document(dir, "b.txt");
            var log = Path.Combine(_tmp.Path, "opened.log");
            using (var ui = new Ui())
            using (var grid = new DataGridView())
            {
                var afterOpen = new List<string>();
                var opener = new GroupFilesOpener(NewStatHolder(), grid, TaskScheduler.FromCurrentSynchronizationContext());

                var task = opener.OpenGroupFiles(new[] { "a.txt", "gone.txt", "b.txt" }, dir,
                    (file, date, folder) => afterOpen.Add(folder + "|" + file));
                Ui.WaitUntil(() => task.IsCompleted);

                Assert.Equal(new[] { dir + "|a.txt", dir + "|b.txt" }, afterOpen);
                Ui.WaitUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 2);
                Assert.Equal(new[] { "a.txt", "b.txt" }, File.ReadAllLines(log).Select(Path.GetFileName));
                Assert.Contains("gone.txt", ui.MessageBoxTexts.Single());
                Assert.Equal(Cursors.Default, grid.Cursor);
            }

            var recorded = NewStatHolder().GetStatSourceAsync().Result;
            Assert.Equal(new[] { dir + "|a.txt", dir + "|b.txt" }, recorded.Select(s => s.DirPath + "|" + s.FileName));
        }
    }
}
