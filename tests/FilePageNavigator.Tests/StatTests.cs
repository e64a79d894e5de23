/*
 * Tests GroupFilesOpener, which starts files and records each opening, and frmStat, which counts,
 * combines and deletes recorded openings. Every StatHolder sits on a StatProvider whose private
 * _statService is swapped by reflection for an XML service on this test's own file. A fresh
 * StatHolder therefore reads back what an earlier one saved. Dispose deletes that file and the
 * temporary folder.
 */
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
    public class StatTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps each test instance's statistics file apart in the shared settings folder.
        /// </summary>
        private readonly string _statFile = "test-" + Guid.NewGuid().ToString("N") + "-OpenFiles.xml";
        private readonly TempFolder _tmp = new TempFolder();

        // The statistics of the test live in a file of their own in the settings folder.
        private StatHolder NewStatHolder()
        {
            var provider = new StatProvider();
            // GetField finds the field by exact name; if it is renamed, GetField returns null and
            // the SetValue call throws.
            typeof(StatProvider).GetField("_statService", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(provider, new XMLFileService<FileStatView>(_statFile));
            return new StatHolder(provider);
        }

        // Mono starts an executable file itself, while a plain document would need a desktop
        // opener. So the test's files are no-op scripts that note their start in opened.log.
        private void Document(string dir, string name)
        {
            // Each script appends its own path ($0) to opened.log, one line per start.
            var file = TempFolder.Write(dir, name, "#!/bin/sh\necho \"$0\" >> '" + Path.Combine(_tmp.Path, "opened.log") + "'\n");
            // Without the execute bit the script could not be started directly.
            Process.Start("chmod", "+x " + file).WaitForExit();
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
                // The opener's UI work is scheduled on the test thread's synchronization context.
                var opener = new GroupFilesOpener(NewStatHolder(), grid, TaskScheduler.FromCurrentSynchronizationContext());

                // gone.txt does not exist: the callback fires for a.txt and b.txt only, with
                // folder and name, and the missing file is reported in one message box.
                var task = opener.OpenGroupFiles(new[] { "a.txt", "gone.txt", "b.txt" }, dir,
                    (file, date, folder) => afterOpen.Add(folder + "|" + file));
                Ui.WaitUntil(() => task.IsCompleted);

                Assert.Equal(new[] { dir + "|a.txt", dir + "|b.txt" }, afterOpen);
                // The scripts run as separate processes, so their lines may land after the task
                // completes; the test waits for two.
                Ui.WaitUntil(() => File.Exists(log) && File.ReadAllLines(log).Length == 2);
                Assert.Equal(new[] { "a.txt", "b.txt" }, File.ReadAllLines(log).Select(Path.GetFileName));
                Assert.Contains("gone.txt", ui.MessageBoxTexts.Single());
                // Once the group is done, the grid's cursor is back to the default.
                Assert.Equal(Cursors.Default, grid.Cursor);
            }

            // A new holder reads the XML file again, so this checks what was saved.
            var recorded = NewStatHolder().GetStatSourceAsync().Result;
            Assert.Equal(new[] { dir + "|a.txt", dir + "|b.txt" }, recorded.Select(s => s.DirPath + "|" + s.FileName));
        }

        [Fact]
        public void StatForm_CountsCombinesAndDeletesOpenings()
        {
            var dir = _tmp.Sub("docs");
            TempFolder.Write(dir, "a.txt", "a");
            TempFolder.Write(dir, "b.txt", "b");
            var day = new DateTime(2024, 5, 1);
            // Seeds four openings on days 1 to 4: a.txt twice, then gone.txt, which is never
            // written to disk, and b.txt.
            new XMLFileService<FileStatView>(_statFile).SaveAll(new[] { ("a.txt", 1), ("gone.txt", 2), ("a.txt", 3), ("b.txt", 4) }
                .Select(r => new FileStatView { FileName = r.Item1, DirPath = dir, OpenDate = day.AddDays(r.Item2) }).ToList());

            using (new Ui())
            using (var frm = new frmStat(NewStatHolder()))
            {
                var grid = Ui.Field<SelGridFileStatCountView>(frm, "selGridFileCountStat").DataGrid;
                Func<IEnumerable<FileStatCountView>> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (FileStatCountView)r.DataBoundItem);
                Func<string> shown = () => string.Join(" ", rows().OrderBy(v => v.FileName).Select(v => v.FileName + ":" + v.Count + ":" + v.Exists));
                frm.Show();
                // Exists is filled in after the rows appear, so the wait covers both.
                Ui.WaitUntil(() => rows().Count() == 3 && rows().All(v => v.Exists != null));
                // Per name, a.txt counts 2, b.txt 1 and gone.txt 1; the last field shows Exists as
                // да or нет.
                Assert.Equal("a.txt:2:да b.txt:1:да gone.txt:1:нет", shown());
                // LastOpenDate is a.txt's latest opening, day 3.
                Assert.Equal(day.AddDays(3), rows().Single(v => v.FileName == "a.txt").LastOpenDate);

                // The openings of the missing file go over to the existing one.
                foreach (var v in rows().Where(v => v.FileName != "b.txt"))
                    v.Checked = true;
                Ui.Field<ToolStripButton>(frm, "toolStripButtonCombineStat").PerformClick();
                Ui.WaitUntil(() => rows().Count() == 2);
                // Combining moves gone.txt's one opening to a.txt, 2 + 1 = 3, and the missing
                // file's row goes.
                Assert.Equal("a.txt:3:да b.txt:1:да", shown());

                rows().Single(v => v.FileName == "b.txt").Checked = true;
                Ui.Field<ToolStripButton>(frm, "toolStripButtonDelFromStat").PerformClick();
                Ui.WaitUntil(() => rows().Count() == 1);
                // Deleting b.txt's row leaves a.txt alone.
                Assert.Equal("a.txt:3:да", shown());
            }

            var saved = NewStatHolder().GetStatSourceAsync().Result;
            // The file keeps one record per opening: three for a.txt after the combine, none for
            // b.txt or gone.txt.
            Assert.Equal(new[] { "a.txt", "a.txt", "a.txt" }, saved.Select(s => s.FileName));
        }
    }
}
