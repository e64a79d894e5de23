/*
 * Each test builds the main form through Start and points the form's statistics service at an XML
 * file with a unique name, so recorded openings stay with that test. Dispose closes the host and
 * deletes that file. Helpers drive the file grid through protected DataGridView handlers and
 * ProcessCmdKey, write folders, scripts and JPEGs, and use Ui.WaitUntil for work the form finishes
 * later: loading, thumbnails, popups and openings. OpenedFilesFilterTests checks the date choices
 * of OpenedFilesManager without a form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AK.Utility;
using FilePageNavigator.Common;
using FilePageNavigator.Properties;
using Xunit;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// The file jobs of the main form: opening, statistics, popups, the info line, navigation,
    /// views and the settings kept on closing. The openings are recorded in a test file.
    /// </summary>
    public class FilesFormTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps openings from different tests apart. Dispose deletes
        /// the file at the path that SettingsHelper gives for this name.
        /// </summary>
        private readonly string _statFile = "test-" + Guid.NewGuid().ToString("N") + "-OpenFiles.xml";
        private MainFormHost _host;

        // The form is made in the test itself: xunit puts its own synchronization context in
        // place for the test method, and the form's awaits must come back through the form's.
        private void Start()
        {
            _host = new MainFormHost();
            // The private service is replaced right after the host is made, before any test opens
            // a file, so every opening is saved to the test file.
            var provider = Ui.Field<StatProvider>(Ui.Field<StatHolder>(_host.Form, "_statHolder"), "_statProvider");
            typeof(StatProvider).GetField("_statService", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(provider, new XMLFileService<FileStatView>(_statFile));
        }

        public void Dispose()
        {
            _host?.Dispose();
            // File.Delete does nothing if no opening was ever saved.
            File.Delete(SettingsHelper.GetSettingsFilePath(_statFile));
        }

        private DataGridView Grid => _host.FileGrid;
        private string OpenedLog => Path.Combine(_host.Tmp.Path, "opened.log");

        // Mono starts an executable file itself, while a document needs the desktop's opener: the
        // file becomes a no-op script that notes its start.
        private void Executable(string name)
        {
            // The script appends its own path ($0) to opened.log each time it starts, so the line
            // count of that log gives the number of starts. The file keeps its name, for example
            // "file10.txt".
            var file = TempFolder.Write(_host.Src, name, "#!/bin/sh\necho \"$0\" >> '" + OpenedLog + "'\n");
            // The test waits for chmod to finish, so the file is executable before anything opens
            // it.
            Process.Start("chmod", "+x " + file).WaitForExit();
        }

        /// <summary>
        /// Each opening is stored with a date the given number of days before now.
        /// </summary>
        private void Record(params (string file, string dir, int daysAgo)[] openings)
        {
            new XMLFileService<FileStatView>(_statFile).SaveAll(openings
                .Select(o => new FileStatView { FileName = o.file, DirPath = o.dir, OpenDate = DateTime.Now.AddDays(-o.daysAgo) }).ToList());
        }

        private string[] Recorded()
        {
            // Item1 is null when nothing is stored yet, which gives an empty list. Repeated
            // openings stay as separate entries, so a file opened twice appears twice.
            var all = new XMLFileService<FileStatView>(_statFile).GetAll().Item1 ?? new List<FileStatView>();
            return all.Where(s => s.DirPath == _host.Src).Select(s => s.FileName).OrderBy(n => n).ToArray();
        }

        private DataGridViewRow Row(string name)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Single(r => ((FileIconView)r.DataBoundItem).GetFileName() == name);
        }

        private void Raise(string method, EventArgs e)
        {
            // The method is looked up by the exact type of e, so a DataGridViewCellEventArgs picks
            // OnCellMouseEnter(DataGridViewCellEventArgs).
            typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(Grid, new object[] { e });
        }

        private void DoubleClick(string name)
        {
            // The double click acts on the current row, so that row is made current first.
            Grid.CurrentCell = Row(name).Cells["Name"];
            Raise("OnDoubleClick", EventArgs.Empty);
        }

        private void Tick(params string[] names)
        {
            foreach (var name in names)
                Row(name).Cells["Checked"].Value = true;
        }

        private void Select(params string[] names)
        {
            Grid.ClearSelection();
            foreach (var name in names)
                Row(name).Selected = true;
        }

        // The popup is shown only while the cursor is over the hovered cell.
        private void Hover(string name)
        {
            var index = Row(name).Index;
            var cell = Grid.GetCellDisplayRectangle(1, index, true);
            // The real cursor is placed 5 pixels inside the cell's top-left corner before the
            // enter event is raised.
            Cursor.Position = Grid.PointToScreen(new Point(cell.X + 5, cell.Y + 5));
            Raise("OnCellMouseEnter", new DataGridViewCellEventArgs(1, index));
        }

        private bool Key(Keys keys)
        {
            return (bool)typeof(frmDirExplorer).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_host.Form, new object[] { new Message(), keys });
        }

        private string Folder(string name, params string[] files)
        {
            var dir = _host.Tmp.Sub(name);
            foreach (var file in files)
                TempFolder.Write(dir, file, file);
            // Each file's content is its own name, so "a.txt" holds 5 bytes.
            return dir;
        }

        private void Go(string dir, string firstFile)
        {
            Assert.True(_host.Get<ucFileFolderDialog>("ucFolderDlgSource").ChangePath(dir));
            // Only after the new list shows the file and the Refresh button is enabled again is
            // the folder treated as loaded.
            Ui.WaitUntil(() => _host.Names().Contains(firstFile) && Loaded());
        }

        private bool Loaded()
        {
            return _host.Get<Button>("btnRefresh").Enabled;
        }

        private string[] Yellow()
        {
            // The stat filter marks matching files with a yellow row background.
            return Grid.Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.BackColor == Color.Yellow)
                .Select(r => ((FileIconView)r.DataBoundItem).GetFileName()).OrderBy(n => n).ToArray();
        }

        private static void Jpeg(string file, int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Red);
                    // The image has real content: for 300 by 200, the ellipse starts at (50, 20)
                    // and is 200 by 160.
                    g.FillEllipse(Brushes.Blue, width / 6, height / 10, width * 2 / 3, height * 4 / 5);
                }
                bitmap.Save(file, ImageFormat.Jpeg);
            }
        }

        private int? ImageWidth(string name)
        {
            // This is null while a row has no image yet.
            return ((FileIconView)Row(name).DataBoundItem).Image?.Width;
        }

        [Fact]
        public void OpenFile_StartsAndRecordsIt_AReportedFailureIsNotRecorded_GroupOpenStartsTheTicked()
        {
            Start();
            // Both are made into scripts so that Mono starts them itself. doc.pdf stays a plain
            // document, which has no opener.
            Executable("file10.txt");
            Executable("notes.md");

            // A plain document: Mono has no opener for it, so the form reports the failure.
            DoubleClick("doc.pdf");
            Ui.WaitUntil(() => _host.Ui.MessageBoxTexts.Count == 1);
            Assert.Contains("При открытии файла " + Path.Combine(_host.Src, "doc.pdf") + " произошла ошибка", _host.Ui.MessageBoxTexts[0]);

            DoubleClick("file10.txt");
            // The opening is saved after the form starts the file, so the test waits for it.
            Ui.WaitUntil(() => Recorded().Length == 1);
            Assert.Equal(new[] { "file10.txt" }, Recorded());

            Tick("file10.txt", "notes.md");
            _host.Item("toolStripButtonGroupOpen").PerformClick();
            Ui.WaitUntil(() => Recorded().Length == 3);
            // Group open starts both ticked files. file10.txt now has two entries, making three in
            // total.
            Assert.Equal(new[] { "file10.txt", "file10.txt", "notes.md" }, Recorded());
            Ui.WaitUntil(() => File.Exists(OpenedLog) && File.ReadAllLines(OpenedLog).Length == 3);
            // The starts add no further message: the only box is still the one from doc.pdf.
            Assert.Single(_host.Ui.MessageBoxTexts);
        }

        [Fact]
        public void Statistics_ListsTheOpeningCounts_AndClosesWithNoSortedColumn()
        {
            Start();
            Record(("file10.txt", _host.Src, 0), ("file10.txt", _host.Src, 3), ("doc.pdf", _host.Src, 1));
            // No sort column kept: the grid opens unsorted.
            Settings.Default.FileStatSortColumn = "";
            string[] rows = null;
            using (new DialogAnswer(f => f is frmStat, f =>
            {
                var grid = Ui.Field<SelGridFileStatCountView>(f, "selGridFileCountStat").DataGrid;
                // The statistics grid fills after the dialog opens, with one row per file: 2 rows
                // for the three openings.
                Ui.WaitUntil(() => grid.Rows.Count == 2);
                rows = grid.Rows.Cast<DataGridViewRow>().Select(r => (FileStatCountView)r.DataBoundItem)
                    .Select(v => v.FileName + ":" + v.Count).OrderBy(t => t).ToArray();
                f.Close();
            }))
            {
                _host.Item("toolStripButtonShowStat").PerformClick();
            }

            Assert.Equal(new[] { "doc.pdf:1", "file10.txt:2" }, rows);
            // Closing the dialog stores "FileName" as its sort column, even though it opened
            // unsorted.
            Assert.Equal("FileName", Settings.Default.FileStatSortColumn);
        }

        [Fact]
        public void StatFilter_ShowsItsPanel_ColoursTheFolderFilesByTheirOpenings_AndHidesAgain()
        {
            Start();
            // notes.md is recorded for the temp folder, not the source folder, so it counts as
            // never opened here.
            Record(("file10.txt", _host.Src, 0), ("doc.pdf", _host.Src, 10), ("notes.md", _host.Tmp.Path, 0));
            // page.html becomes a script so that double-clicking it records a real opening.
            Executable("page.html");
            var button = (ToolStripButton)_host.Item("toolStripButtonShowStatFilter");
            var panel = _host.Get<Panel>("pnSelGridBottom");
            var dates = _host.Get<ComboBox>("cmbOpenDateType");

            button.PerformClick();
            Assert.True(panel.Visible);
            Assert.Equal("Скрыть фильтр по открывавшимся файлам", button.ToolTipText);
            // The form creates the openings manager after the panel is shown, so colouring waits
            // for that field.
            Ui.WaitUntil(() => Ui.Field<OpenedFilesManager>(_host.Form, "_openedFilesManager") != null);
            // No date choice is made yet, so nothing is coloured.
            Assert.Empty(Yellow());

            dates.SelectedIndex = dates.FindStringExact("более недели назад");
            // doc.pdf was opened 10 days ago, which is more than a week.
            Assert.Equal(new[] { "doc.pdf" }, Yellow());
            // notes.md was opened in another folder only.
            dates.SelectedIndex = dates.FindStringExact("никогда");
            Assert.Equal(new[] { "file2.txt", "notes.md", "page.html" }, Yellow());

            dates.SelectedIndex = dates.FindStringExact("сегодня");
            // The new opening of page.html joins today's set, next to file10.txt.
            DoubleClick("page.html");
            Ui.WaitUntil(() => Yellow().Length == 2);
            Assert.Equal(new[] { "file10.txt", "page.html" }, Yellow());

            button.PerformClick();
            Assert.False(panel.Visible);
            Assert.Equal("Показать фильтр по открывавшимся файлам", button.ToolTipText);
            // Hiding the panel also removes the colours.
            Assert.Empty(Yellow());
        }

        [Fact]
        public void Explore_ReportsAFolderThatIsGone()
        {
            Start();
            // Under Mono an existing folder goes to no file manager (Process.Start fails and the
            // form shows that error), so only the missing folder's message is checked.
            Directory.Delete(_host.Src, true);

            _host.Item("toolStripButtonExplore").PerformClick();

            Ui.WaitUntil(() => _host.Ui.MessageBoxTexts.Count == 1);
            // The message includes the full path of the source folder that was deleted.
            Assert.Contains("Директория " + _host.Src + " не существует!", _host.Ui.MessageBoxTexts[0]);
        }

        [Fact]
        public void About_ShowsTheVersion()
        {
            Start();
            string[] texts = null;
            using (new DialogAnswer(f => f is About, f =>
            {
                texts = Ui.Find<Label>(f).Select(l => l.Text).ToArray();
                f.Close();
            }))
            {
                _host.Item("toolStripButtonAbout").PerformClick();
            }

            // The version text comes from the assembly version of the About form.
            Assert.Contains("Версия " + typeof(About).Assembly.GetName().Version, texts);
        }

        [Fact]
        public void Hover_ShowsTheFilePopup_OrReportsAVanishedFile()
        {
            Start();
            Hover("file10.txt");
            Ui.WaitUntil(() => Ui.Field<PopupForm>(_host.Form, "PopupPanel")?.Visible == true);
            var popup = Ui.Field<PopupForm>(_host.Form, "PopupPanel");
            // The popup shows the file name without its extension, then its size on a second line.
            Assert.Equal("file10" + Environment.NewLine + "10 B", popup.ItemLabel.Text);
            Assert.NotNull(popup.IconBox.Image);
            Raise("OnCellMouseLeave", new DataGridViewCellEventArgs(1, 0));
            // Leaving the cell hides the popup at once.
            Assert.False(popup.Visible);

            File.Delete(Path.Combine(_host.Src, "file2.txt"));
            Hover("file2.txt");
            Ui.WaitUntil(() => Application.OpenForms.OfType<AK.WinForms.Messages.frmPopupMessage>().Any());
            var message = Application.OpenForms.OfType<AK.WinForms.Messages.frmPopupMessage>().Single();
            // Hovering a deleted file raises a message that lists it, and the file leaves the
            // list.
            Assert.Equal("1 файл был удален или переименован:" + Environment.NewLine + "file2.txt", Ui.Find<Label>(message).Single().Text);
            Assert.DoesNotContain("file2.txt", _host.Names());
            message.Close();
        }

        [Fact]
        public void InfoLine_SumsTheTickedAndSelectedFiles_AndDropsVanishedSelectedOnes()
        {
            Start();
            var info = Ui.Find<Label>(_host.Get<SelGridControlFileIcon>("selGrid")).Single(l => l.Name == "lblSelectedInfo");

            Tick("file10.txt", "file2.txt");
            Select("notes.md");
            // The two ticked files total 19 B, and the selected notes.md counts 8 B.
            Assert.Equal("Отмечено 2 из 5   Отмечено: 19 B; Выделено: 8 B, файлов 1", info.Text);

            var gone = new[] { "doc.pdf", "file2.txt", "file10.txt", "notes.md" };
            Select(gone);
            foreach (var name in gone)
                File.Delete(Path.Combine(_host.Src, name));
            // Selecting page.html after the deletions makes the form notice that the selected
            // files are gone.
            Row("page.html").Selected = true;

            Assert.Equal(new[] { "page.html" }, _host.Names());
            var message = Application.OpenForms.OfType<AK.WinForms.Messages.frmPopupMessage>().Single();
            var lines = Ui.Find<Label>(message).Single().Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("4 файлов был удалено или переименовано:", lines[0]);
            // With four files gone, the message holds the count line, three names and "...", which
            // is five lines.
            Assert.Equal(5, lines.Length);
            Assert.Equal("...", lines[4]);
            message.Close();
        }

        [Fact]
        public void AltLeftAltRight_AndTheBackList_GoThroughTheVisitedFolders_WithTheTickColumnFirst()
        {
            Start();
            var a = Folder("a", "a.txt");
            var b = Folder("b", "b.txt");
            Go(a, "a.txt");
            Go(b, "b.txt");
            var back = (ToolStripSplitButton)_host.Item("toolStripSplitButtonNavBack");
            // The back list holds the earlier folders, most recent first: a, then the source
            // folder.
            Assert.Equal(new[] { a, _host.Src }, back.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            Key(Keys.Alt | Keys.Left);
            Ui.WaitUntil(() => _host.Names().SequenceEqual(new[] { "a.txt" }) && Loaded());
            // The first back item returns to the source folder, with its 5 files.
            back.DropDownItems[0].PerformClick();
            Ui.WaitUntil(() => _host.Names().Length == 5 && Loaded());
            Key(Keys.Alt | Keys.Right);
            Ui.WaitUntil(() => _host.Names().SequenceEqual(new[] { "a.txt" }) && Loaded());

            // A new list keeps the tick column first and tickable.
            Assert.Equal("Checked", Grid.Columns[0].Name);
            // The rebuilt grid must still have Checked as its first column, and not read-only.
            Assert.False(Grid.Columns[0].ReadOnly);
        }

        [Fact]
        public void CtrlR_RefreshesTheList_AndDoesNothingWhileAFolderLoads()
        {
            Start();
            var a = Folder("a", "a.txt");
            // Ctrl+R is pressed while the folder is still loading. The key is still handled, and
            // the list ends with a.txt alone.
            Assert.True(_host.Get<ucFileFolderDialog>("ucFolderDlgSource").ChangePath(a));
            Assert.True(Key(Keys.Control | Keys.R));
            Ui.WaitUntil(() => _host.Names().SequenceEqual(new[] { "a.txt" }) && Loaded());

            TempFolder.Write(a, "new.txt", "x");
            Assert.True(Key(Keys.Control | Keys.R));

            // A refresh after loading picks up the file added on disk.
            Ui.WaitUntil(() => _host.Names().Contains("new.txt"));
        }

        [Fact]
        public void ThumbnailView_DrawsJpegThumbnails_DetailViewDrawsIcons()
        {
            Start();
            Jpeg(Path.Combine(_host.Src, "a.jpg"), 300, 200);
            _host.Get<Button>("btnRefresh").PerformClick();
            Ui.WaitUntil(() => _host.Names().Contains("a.jpg"));

            _host.Item("toolStripButtonThumbnail").PerformClick();
            // The 300 by 200 JPEG is scaled to a width of 96. At the same 3:2 ratio this gives a
            // height of 64.
            Ui.WaitUntil(() => ImageWidth("a.jpg") == 96 && !_host.Item("toolStripButtonCancelThumbnail").Visible);
            Assert.Equal(64, ((FileIconView)Row("a.jpg").DataBoundItem).Image.Height);
            Assert.Equal(96, Grid.Rows[0].Height);
            Assert.False(((ToolStripButton)_host.Item("toolStripButtonDetail")).Checked);

            _host.Item("toolStripButtonDetail").PerformClick();
            Ui.WaitUntil(() => ImageWidth("a.jpg") == 16);
            // In the detail view each image is a 16-pixel icon and each row is 22 pixels high.
            Assert.Equal(22, Grid.Rows[0].Height);
            Assert.False(((ToolStripButton)_host.Item("toolStripButtonThumbnail")).Checked);
        }

        [Fact]
        public void CancelThumbnails_StopsTheJpegLoading()
        {
            Start();
            var dir = _host.Tmp.Sub("photos");
            // Forty copies of a large JPEG make loading slow enough to cancel part-way.
            Jpeg(Path.Combine(dir, "p00.jpg"), 2400, 1800);
            for (int i = 1; i < 40; i++)
                File.Copy(Path.Combine(dir, "p00.jpg"), Path.Combine(dir, "p" + i.ToString("00") + ".jpg"));
            Go(dir, "p00.jpg");
            var cancel = _host.Item("toolStripButtonCancelThumbnail");

            _host.Item("toolStripButtonThumbnail").PerformClick();
            Ui.WaitUntil(() => cancel.Visible);
            cancel.PerformClick();

            // The Cancel button hides at once when clicked.
            Assert.False(cancel.Visible);
            Ui.WaitUntil(() => !Ui.Field<bool>(_host.Form, "_cancelThumbnailByHand"));
            var drawn = _host.Names().Count(n => ImageWidth(n) == 96);
            // The range 0 to 39 means at least one of the 40 files was left without a thumbnail.
            Assert.InRange(drawn, 0, 39);
            System.Threading.Thread.Sleep(300);
            Application.DoEvents();
            // After a pause and a message pump, no further thumbnails appear.
            Assert.Equal(drawn, _host.Names().Count(n => ImageWidth(n) == 96));
        }

        [Fact]
        public void Closing_SavesFolderSortPanelWidthAndPinning_AndTheNextStartReadsThem()
        {
            Start();
            var s = Settings.Default;
            // The four settings this test changes are saved here and restored in finally, so later
            // tests start as before.
            var saved = (s.FixCommands, s.PanelFilesWidth, s.FilesSortColumn, s.FilesSortDirection);
            try
            {
                var a = Folder("a", "a.txt", "b.txt");
                Go(a, "a.txt");
                _host.Get<SelGridControlFileIcon>("selGrid").Sort(Grid.Columns["Name"], ListSortDirection.Descending);
                _host.Get<Panel>("pnFiles").Width = 400;
                _host.Item("toolStripButtonFixCommands").PerformClick();
                _host.Form.Close();
                // Reload reads the values saved on closing, so the next form sees what was stored
                // rather than values still in memory.
                s.Reload();

                using (var next = new frmDirExplorer(_host.Folders, _host.Favorites, _host.Tags,
                    new FileIconViewSortBindListFactory(new FileIconViewSorterFactory())))
                {
                    next.Show();
                    var grid = ((SelGridControlFileIcon)next.Controls.Find("selGrid", true).Single()).DataGrid;
                    Ui.WaitUntil(() => grid.Rows.Count == 2);
                    // The descending name sort is kept: b.txt comes before a.txt.
                    Assert.Equal(new[] { "b.txt", "a.txt" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((FileIconView)r.DataBoundItem).GetFileName()));
                    Assert.Equal(a, ((ucFileFolderDialog)next.Controls.Find("ucFolderDlgSource", true).Single()).Path);
                    Assert.Equal(400, next.Controls.Find("pnFiles", true).Single().Width);
                    Assert.True(Ui.Field<ToolStripButton>(next, "toolStripButtonFixCommands").Checked);
                    next.Close();
                }
            }
            finally
            {
                (s.FixCommands, s.PanelFilesWidth, s.FilesSortColumn, s.FilesSortDirection) = saved;
                s.Save();
            }
        }

        [Fact]
        public void FirstStartOnAFreshProfile_SavesTheDefaultSorts_SoTheSecondStartOpensACommandCard()
        {
            // A fresh profile: the tests' settings folder is removed.
            var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Every settings folder of this test assembly under the local application data is
            // removed, in any company folder.
            foreach (var company in Directory.GetDirectories(local))
                foreach (var app in Directory.GetDirectories(company, typeof(FilesFormTests).Assembly.GetName().Name + "_*"))
                    Directory.Delete(app, true);
            Settings.Default.Reload();
            // The first start runs on the empty profile and is disposed at once, so the defaults
            // it saves are all that is left.
            using (new MainFormHost()) { }
            // Reload reads back the values that the first start saved.
            Settings.Default.Reload();

            Start();
            Grid.Rows[0].Cells["Checked"].Value = true;
            Ui.Field<ToolStripMenuItem>(_host.Form, "ToolStripMenuItemCopy").PerformClick();
            var card = Ui.Field<ucContainer>(_host.Form, "_ucContainer").GetControl<ucTargetFolders>();
            // On the second start, the target card of the new copy is sorted by Alias.
            Assert.Equal("Alias", ((DataGridView)card.Controls.Find("DataGrid", true).Single()).SortedColumn.Name);
            Assert.Equal("FileName", Settings.Default.FileStatSortColumn);
        }
    }

    /// <summary>
    /// Two stat entries and one opening added through AddToOpenedFile are matched against four
    /// names for each date choice. An entry from Today minus 8 days plus 23 hours is one hour
    /// before Today minus 7 days, so WEEK matches "eight" but not "week". NOMATTER matches none of
    /// the names, and NEVER matches only the name with no openings.
    /// </summary>
    public class OpenedFilesFilterTests
    {
        [Theory]
        [InlineData(OpenedFilesDatesToTypeHolder.NOMATTER, "")]
        [InlineData(OpenedFilesDatesToTypeHolder.NOW, "today")]
        [InlineData(OpenedFilesDatesToTypeHolder.ANYTIME, "eight today week")]
        [InlineData(OpenedFilesDatesToTypeHolder.NEVER, "never")]
        [InlineData(OpenedFilesDatesToTypeHolder.WEEK, "eight")]
        public void OpenedFilesFilter_MatchesByTheDateChoice(int choice, string expected)
        {
            var manager = new OpenedFilesManager(new List<FileStatCountView>
            {
                new FileStatCountView { FileName = "today", LastOpenDate = DateTime.Now },
                new FileStatCountView { FileName = "week", LastOpenDate = DateTime.Today.AddDays(-7) },
            });
            manager.AddToOpenedFile("eight", DateTime.Today.AddDays(-8).AddHours(23));

            // The choice is converted to a type, and IsMatch receives both the type and the
            // choice.
            var type = OpenedFilesDatesToTypeHolder.Convert(choice);
            var matched = new[] { "eight", "never", "today", "week" }.Where(f => manager.IsMatch(f, type, choice));

            Assert.Equal(expected, string.Join(" ", matched));
        }
    }
}
