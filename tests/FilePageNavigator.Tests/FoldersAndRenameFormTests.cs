/*
 * Drives the main form through its own buttons, menu items and key handling, and answers each
 * modal dialog it opens with a DialogAnswer scope whose callback fills in and confirms that
 * dialog. The tests then check the saved services, the grids, the files on disk and a copy
 * command. Each test builds its own MainFormHost in a using block. CopyCommandToTwoFolders and
 * CopyCommandOf set up a copy command in dgvOperation and return its bound OperationBase, so later
 * asserts can see whether renames and target-folder edits reach that command. Texts reads back the
 * host's message box texts to check which validations fired and in what order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static FilePageNavigator.Tests.TargetFoldersTests;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// Favourites, target folders and renaming, each started from the main form's own control.
    /// </summary>
    public class FoldersAndRenameFormTests : IDisposable
    {
        /// <summary>
        /// The target folder list of the form (frmDirExplorer.Toolbar.cs) opens its own service on the program's file name.
        /// </summary>
        private const string ProgramFoldersFile = "Folders.xml";

        /// <summary>
        /// xUnit disposes each test's instance after that test runs. Deleting the program's folders
        /// file here keeps folders written by one test out of the next test's
        /// XMLTargetFolderService.
        /// </summary>
        public void Dispose()
        {
            File.Delete(AK.Utility.SettingsHelper.GetSettingsFilePath(ProgramFoldersFile));
        }

        private static string[] Aliases(Control root)
        {
            // Sorts the aliases so asserts do not depend on grid order. Only the rows the grid
            // holds right now are read, so a filter that narrows the grid narrows this result too.
            return Find<DataGridView>(root, "DataGrid").Rows.Cast<DataGridViewRow>()
                .Select(r => ((TargetFolder)r.DataBoundItem).Alias).OrderBy(a => a).ToArray();
        }

        /// <summary>
        /// Two tags (работа, дом), three target folders (Книги: дом; Мое, Работа: работа) in the
        /// form's file and in the program's, a ticked file and a copy command to Мое and Работа,
        /// added through the form's menu and its card.
        /// </summary>
        private static Operations.OperationBase CopyCommandToTwoFolders(MainFormHost host)
        {
            // Ids 1 and 2 are the values the folders' Tags lists below refer to: Книги gets 2
            // (дом), and Мое and Работа get 1 (работа).
            host.Tags.GetAllViews().AddRange(new[] { new FolderTagView { Id = 1, Name = "работа" }, new FolderTagView { Id = 2, Name = "дом" } });
            host.Tags.SaveChanges();
            // The same three folders go into host.Folders and into the program's file. Later
            // asserts can then compare edits made in the target list against both stores.
            foreach (var service in new IFolderService[] { host.Folders, new XMLTargetFolderService(ProgramFoldersFile) })
            {
                var folders = service.GetAllViews();
                foreach (var alias in new[] { "Книги", "Мое", "Работа" })
                    folders.Add(new TargetFolderView { Alias = alias, Path = host.Tmp.Sub(alias), Tags = new List<int> { alias == "Книги" ? 2 : 1 } });
                service.SaveChanges();
            }
            host.FileGrid.Rows[0].Cells["Checked"].Value = true;
            // The copy command is created after the first file is ticked, and it appears as the
            // only row of dgvOperation.
            Ui.Field<ToolStripMenuItem>(host.Form, "ToolStripMenuItemCopy").PerformClick();
            // The card is the ucTargetFolders control held by the form's _ucContainer. Ticking
            // every folder except Книги gives the command Мое and Работа, which the callers read
            // back as ModifiersSpec "Мое,Работа".
            var card = Ui.Field<ucContainer>(host.Form, "_ucContainer").GetControl<ucTargetFolders>();
            foreach (DataGridViewRow row in Find<DataGridView>(card, "DataGrid").Rows)
                if (((TargetFolder)row.DataBoundItem).Alias != "Книги")
                    row.Cells["Checked"].Value = true;
            var dgv = Ui.Field<DataGridView>(host.Form, "dgvOperation");
            // Single() throws unless exactly one operation row exists, so this helper expects a
            // host with no earlier commands.
            return (Operations.OperationBase)dgv.Rows.Cast<DataGridViewRow>().Single().DataBoundItem;
        }

        [Fact]
        public void Favourites_AddTheFolder_AndGoToAFavouriteFromTheComboAndTheList()
        {
            using (var host = new MainFormHost())
            {
                var z = host.Tmp.Sub("z");
                var favourites = host.Favorites.GetAllViews();
                favourites.Add(new TargetFolderView { Alias = "a", Path = host.Tmp.Sub("a"), Tags = new List<int>() });
                favourites.Add(new TargetFolderView { Alias = "z", Path = z, Tags = new List<int>() });
                host.Favorites.SaveChanges();
                var path = host.Get<ucFileFolderDialog>("ucFolderDlgSource");

                // The frmFolder dialog is answered with the alias Исходная. The folder saved is
                // the form's current source folder, as shown later when choosing Исходная brings
                // the form back to host.Src.
                using (new DialogAnswer(f => f is frmFolder, f =>
                {
                    Find<TextBox>(f, "txtAlias").Text = "Исходная";
                    Find<Button>(f, "btnOK").PerformClick();
                }))
                {
                    host.Item("toolStripButtonAddCurToFavor").PerformClick();
                }

                // The new favourite is appended after the two saved before it, in insertion order.
                Assert.Equal(new[] { "a", "z", "Исходная" }, host.Favorites.GetAllViewsReadOnly().Select(f => f.Alias));
                // Refilling the combo leaves the form in its folder.
                Assert.Equal(host.Src, path.Path);
                var combo = host.Get<ComboBox>("cmbFavors");
                // cmdShowFavor only drops the combo down. It is closed again before an item is
                // chosen, and the test expects index 2 to move the form to z.
                host.Get<Button>("cmdShowFavor").PerformClick();
                Assert.True(combo.DroppedDown);
                combo.DroppedDown = false;
                combo.SelectedIndex = 2;
                Assert.Equal(z, path.Path);
                // Waits until the grid lists no files for z.
                Ui.WaitUntil(() => host.Names().Length == 0);

                using (new DialogAnswer(f => f is frmLookup && f.Text == "Избранное", f =>
                {
                    // The favourites list is a frmLookup titled Избранное. Selecting the Исходная
                    // row and going to its path returns the form to the source folder.
                    SelectRow(Find<DataGridView>(f, "DataGrid"), o => ((TargetFolder)o).Alias == "Исходная");
                    Click(f, "toolStrip2", "toolStripButtonMoveToCurFolderPath");
                }))
                {
                    host.Item("toolStripButtonShowFavor").PerformClick();
                }

                Assert.Equal(host.Src, path.Path);
                // The source folder holds five files: doc.pdf, file2.txt, file10.txt, notes.md and
                // page.html.
                Ui.WaitUntil(() => host.Names().Length == 5);
            }
        }

        [Fact]
        public void TargetFolders_EditDeleteAddFilterAndGoTo_TheCommandAndItsCardFollow()
        {
            using (var host = new MainFormHost())
            {
                var copy = CopyCommandToTwoFolders(host);
                // ModifiersSpec joins the ticked aliases with a comma, in grid order.
                Assert.Equal("Мое,Работа", copy.ModifiersSpec);
                var card = Ui.Field<ucContainer>(host.Form, "_ucContainer").GetControl<ucTargetFolders>();
                var newPath = host.Tmp.Sub("Новая");

                using (new DialogAnswer(f => f is frmLookup && f.Text == "Целевые папки", f =>
                {
                    var grid = Find<DataGridView>(f, "DataGrid");
                    SelectRow(grid, o => ((TargetFolder)o).Alias == "Мое");
                    // Edits the selected Мое row to Мое 2, then adds Новая with a fresh path.
                    // Neither step asks for confirmation, unlike the delete below.
                    FolderDialog(() => Click(f, "toolStrip2", "toolStripButtonEditFolder"), "Мое 2", null);
                    FolderDialog(() => Click(f, "toolStrip2", "toolStripButtonAddFolder"), "Новая", newPath);
                    SelectRow(grid, o => ((TargetFolder)o).Alias == "Работа");
                    // The delete prompt is answered Yes, so Работа is removed.
                    using (DialogAnswer.MessageBox("Yes"))
                    {
                        Click(f, "toolStrip2", "toolStripButtonDelFolders");
                    }
                    // Typing нов into the alias filter leaves only Новая in the grid, which
                    // Aliases confirms.
                    Ui.Find<TextBox>(Find<Control>(f, "ucCltxtWinFilterAlias")).First().Text = "нов";
                    Assert.Equal(new[] { "Новая" }, Aliases(f));
                    SelectRow(grid, o => ((TargetFolder)o).Alias == "Новая");
                    using (DialogAnswer.MessageBox("Yes"))
                    {
                        // Going to the selected folder asks for confirmation. The form's source
                        // path then becomes newPath.
                        Click(f, "toolStrip2", "toolStripButtonMoveToCurFolderPath");
                    }
                }))
                {
                    host.Item("toolStripButtonShowTargets").PerformClick();
                }

                Assert.Equal(newPath, host.Get<ucFileFolderDialog>("ucFolderDlgSource").Path);
                // The command drops the deleted Работа and follows the rename of Мое. Новая was
                // never ticked, so it is not added.
                Assert.Equal(new[] { "Мое 2" }, copy.TargetFolders.Select(t => t.Alias));
                Assert.Equal("Мое 2", copy.ModifiersSpec);
                Assert.Equal(new[] { "Книги", "Мое 2", "Новая" }, Aliases(card));
                // The program's own file holds the same three aliases as the card, so the list's
                // edits were saved there too.
                Assert.Equal(new[] { "Книги", "Мое 2", "Новая" }, new XMLTargetFolderService(ProgramFoldersFile).GetAllViewsReadOnly().Select(t => t.Alias).OrderBy(a => a));
            }
        }

        [Fact]
        public void AfterTheTargetList_AFolderAddedInTheCardIsSavedWithTheListsEdit()
        {
            using (var host = new MainFormHost())
            {
                CopyCommandToTwoFolders(host);
                var card = Ui.Field<ucContainer>(host.Form, "_ucContainer").GetControl<ucTargetFolders>();
                using (new DialogAnswer(f => f is frmLookup && f.Text == "Целевые папки", f =>
                {
                    // The list is closed right after renaming Книги. The next step checks that an
                    // add made afterwards in the card does not lose that rename.
                    SelectRow(Find<DataGridView>(f, "DataGrid"), o => ((TargetFolder)o).Alias == "Книги");
                    FolderDialog(() => Click(f, "toolStrip2", "toolStripButtonEditFolder"), "Книги 2", null);
                    f.Close();
                }))
                {
                    host.Item("toolStripButtonShowTargets").PerformClick();
                }

                FolderDialog(() => Click(card, "toolStrip2", "toolStripButtonAddFolder"), "Еще", host.Tmp.Sub("Еще"));

                // Мое and Работа stay unchanged beside the renamed Книги 2 and the new Еще.
                Assert.Equal(new[] { "Еще", "Книги 2", "Мое", "Работа" }, host.Folders.GetAllViewsReadOnly().Select(t => t.Alias).OrderBy(a => a));
            }
        }

        [Fact]
        public void TargetListTags_AddRenameDelete_AreSavedAndTheCardKeepsTheCommandsFolders()
        {
            using (var host = new MainFormHost())
            {
                var copy = CopyCommandToTwoFolders(host);
                var card = Ui.Field<ucContainer>(host.Form, "_ucContainer").GetControl<ucTargetFolders>();
                using (new DialogAnswer(f => f is frmLookup && f.Text == "Целевые папки", f =>
                {
                    using (new DialogAnswer(t => t is frmLookup && t.Text == "Теги", t =>
                    {
                        using (new DialogAnswer(d => d is frmTag, d =>
                        {
                            // A name that differs from a tag only in case is refused and the dialog stays.
                            Find<TextBox>(d, "txtName").Text = "ДОМ";
                            Find<Button>(d, "btnOK").PerformClick();
                            Find<TextBox>(d, "txtName").Text = "новый";
                            Find<Button>(d, "btnOK").PerformClick();
                        }))
                        {
                            Click(t, "toolStrip1", "toolStripButtonAdd");
                        }
                        SelectRow(Find<DataGridView>(t, "DataGrid"), o => ((FolderTag)o).Name == "дом");
                        // Renames дом to "дом 2". The delete below removes работа, which has id 1.
                        TagDialog(() => Click(t, "toolStrip1", "toolStripButtonEdit"), "дом 2");
                        SelectRow(Find<DataGridView>(t, "DataGrid"), o => ((FolderTag)o).Name == "работа");
                        using (DialogAnswer.MessageBox("Yes"))
                        {
                            Click(t, "toolStrip1", "toolStripButtonDelete");
                        }
                        t.Close();
                    }))
                    {
                        Click(f, "toolStrip2", "toolStripButtonTags");
                    }
                    f.Close();
                }))
                {
                    host.Item("toolStripButtonShowTargets").PerformClick();
                }

                // The duplicate-name refusal is the first message shown in the whole run.
                Assert.Equal("Тег с таким именем уже существует!", Texts(host)[0]);
                Assert.Equal(new[] { "дом 2", "новый" }, host.Tags.GetAllViewsReadOnly().Select(t => t.Name).OrderBy(n => n));
                // Deleting работа (id 1) also removes that id from Мое's tag list in the program's
                // file, which leaves that list empty.
                Assert.Empty(new XMLTargetFolderService(ProgramFoldersFile).GetAllViewsReadOnly().Single(t => t.Alias == "Мое").Tags);
                // Deleting a tag leaves the command's folders as they were.
                Assert.Equal(new[] { "Мое", "Работа" }, copy.TargetFolders.Select(t => t.Alias));
                var tagList = Find<DropDownCheckList>(card, "dropDownCheckList1").Items.Cast<DropDownCheckListItem>();
                Assert.Equal(new[] { "дом 2", "новый" }, tagList.Select(i => i.Text).OrderBy(n => n));
                // The card's tag drop-down shows the new tag names, and its folder ticks for Мое
                // and Работа survive.
                var ticked = Find<DataGridView>(card, "DataGrid").Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells["Checked"].Value);
                Assert.Equal(new[] { "Мое", "Работа" }, ticked.Select(r => ((TargetFolder)r.DataBoundItem).Alias).OrderBy(a => a));
            }
        }

        private static void TagDialog(Action click, string name)
        {
            // Answers the next frmTag with the given name and OK, and runs click inside the scope
            // so the dialog it opens is caught.
            using (new DialogAnswer(f => f is frmTag, f =>
            {
                Find<TextBox>(f, "txtName").Text = name;
                Find<Button>(f, "btnOK").PerformClick();
            }))
            {
                click();
            }
        }

        /// <summary>
        /// A copy command added through the form's menu, then the files ticked for it.
        /// </summary>
        private static Operations.OperationBase CopyCommandOf(MainFormHost host, params string[] files)
        {
            // The files are ticked after the command exists, and the test expects the command's
            // FilesBefore to follow those ticks. Rows are matched by file name.
            Ui.Field<ToolStripMenuItem>(host.Form, "ToolStripMenuItemCopy").PerformClick();
            foreach (DataGridViewRow row in host.FileGrid.Rows)
                if (files.Contains(((FileIconView)row.DataBoundItem).GetFileName()))
                    row.Cells["Checked"].Value = true;
            // Uses the current operation row, not Single(), so this helper does not require the
            // grid to hold only one command.
            return (Operations.OperationBase)Ui.Field<DataGridView>(host.Form, "dgvOperation").CurrentRow.DataBoundItem;
        }

        private static void PressKeys(Form form, Keys keys)
        {
            var msg = new Message();
            // ProcessCmdKey is non-public, so it is reached through reflection. The form's
            // shortcut handling then runs with an empty Message and no real key event. Its return
            // value is ignored.
            var method = typeof(frmDirExplorer).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            method.Invoke(form, new object[] { msg, keys });
        }

        [Fact]
        public void GroupRename_ShiftF6_RenamesTheTickedFiles_TheGridAndTheCommandFollow()
        {
            using (var host = new MainFormHost())
            {
                var copy = CopyCommandOf(host, "file2.txt", "file10.txt");
                using (new DialogAnswer(f => f is frnRenamer, f =>
                {
                    // The renamer's replace strip holds the text fields as items. The test puts
                    // file into item 1 and f into item 3, and expects file2.txt to become f2.txt.
                    var replaceItems = Ui.Find<ToolStrip>(Ui.Find<ucToolStripReplaceRenamer>(f).Single()).Single().Items;
                    replaceItems[1].Text = "file";
                    replaceItems[3].Text = "f";
                    Find<Button>(f, "btnOk").PerformClick();
                }))
                {
                    // Shift+F6 opens the group renamer for the ticked files.
                    PressKeys(host.Form, Keys.F6 | Keys.Shift);
                }

                // On disk, file2.txt and file10.txt became f2.txt and f10.txt, and the unticked
                // files kept their names.
                Assert.Equal(new[] { "doc.pdf", "f10.txt", "f2.txt", "notes.md", "page.html" }, Directory.GetFiles(host.Src).Select(Path.GetFileName).OrderBy(n => n));
                // The grid keeps f2 before f10, unlike the plain string sort of the disk names
                // above.
                Assert.Equal(new[] { "doc.pdf", "f2.txt", "f10.txt", "notes.md", "page.html" }, host.Names());
                // The renamed rows stay ticked, and the command's FilesBefore lists the new names.
                Assert.Equal(new[] { "f2.txt", "f10.txt" }, host.FileGrid.Rows.Cast<DataGridViewRow>().Select(r => (FileIconView)r.DataBoundItem).Where(f => f.Checked).Select(f => f.GetFileName()));
                Assert.Equal(new[] { "f2.txt", "f10.txt" }, copy.FilesBefore);
                Assert.Equal("переименовано 2 в исходной", Ui.Field<ToolStripStatusLabel>(host.Form, "resultStatusLabel").Text);
            }
        }

        [Fact]
        public void OneFileRename_RenamesTheCurrentFile_TheGridAndTheCommandFollow()
        {
            using (var host = new MainFormHost())
            {
                var copy = CopyCommandOf(host, "notes.md", "doc.pdf");
                var row = host.FileGrid.Rows.Cast<DataGridViewRow>().Single(r => ((FileIconView)r.DataBoundItem).GetFileName() == "notes.md");
                // Setting CurrentCell makes the notes.md row the file the one-file rename acts on.
                host.FileGrid.CurrentCell = row.Cells[2];
                using (new DialogAnswer(f => f is frmOneFileRename, f =>
                {
                    // Only the name is set, and the extension .md is kept, giving readme.md.
                    Find<TextBox>(f, "txtName").Text = "readme";
                    Find<Button>(f, "btnOk").PerformClick();
                }))
                {
                    host.Item("toolStripButtonOneFileRename").PerformClick();
                }

                Assert.Equal(new[] { "doc.pdf", "file10.txt", "file2.txt", "page.html", "readme.md" }, Directory.GetFiles(host.Src).Select(Path.GetFileName).OrderBy(n => n));
                // readme.md keeps notes.md's place before page.html instead of being re-sorted.
                Assert.Equal(new[] { "doc.pdf", "file2.txt", "file10.txt", "readme.md", "page.html" }, host.Names());
                Assert.Equal(new[] { "doc.pdf", "readme.md" }, copy.FilesBefore);
            }
        }

        /// <summary>
        /// The texts of the message boxes shown so far, without their captions.
        /// </summary>
        private static string[] Texts(MainFormHost host)
        {
            // Keeps the text after the first ": ", so "caption: text" yields "text".
            return host.Ui.MessageBoxTexts.Select(t => t.Substring(t.IndexOf(": ") + 2)).ToArray();
        }

        [Fact]
        public void FolderDialog_RefusesAnEmptyOrTakenAliasAndAMissingPath_AndCancelSavesNothing()
        {
            using (var host = new MainFormHost())
            {
                var add = host.Item("toolStripButtonAddCurToFavor");
                using (new DialogAnswer(f => f is frmFolder, f =>
                {
                    Find<TextBox>(f, "txtAlias").Text = "Исходная";
                    Find<Button>(f, "btnOK").PerformClick();
                }))
                {
                    // The first add saves Исходная, so the second dialog can test a taken alias.
                    add.PerformClick();
                }
                using (new DialogAnswer(f => f is frmFolder, f =>
                {
                    var alias = Find<TextBox>(f, "txtAlias");
                    var ok = Find<Button>(f, "btnOK");
                    // Three OK clicks in turn hit an empty alias, the alias already taken, and a
                    // path that does not exist. Each one shows a message and leaves the dialog
                    // open.
                    alias.Text = "";
                    ok.PerformClick();
                    alias.Text = "Исходная";
                    ok.PerformClick();
                    alias.Text = "Другая";
                    Find<ucFileFolderDialog>(f, "ucFDPath").Path = Path.Combine(host.Tmp.Path, "нет");
                    ok.PerformClick();
                    Assert.True(f.Visible);
                    Find<Button>(f, "btnCancel").PerformClick();
                }))
                {
                    add.PerformClick();
                }

                // The three refusals appear in the order they were tried, and Cancel adds no
                // message.
                Assert.Equal(new[] { "Задайте Короткое имя папки!", "Папка с таким коротким именем уже существует!", "Папки не существует!" }, Texts(host));
                Assert.Equal(new[] { "Исходная" }, host.Favorites.GetAllViewsReadOnly().Select(f => f.Alias));
                // The combo holds only the one favourite saved earlier.
                Assert.Equal(1, host.Get<ComboBox>("cmbFavors").Items.Count);
            }
        }

        [Fact]
        public void Rename_WithNothingTickedOrOntoAnExistingFile_ChangesNothing()
        {
            using (var host = new MainFormHost())
            {
                // Group rename with no file ticked shows a message and opens no dialog.
                host.Item("toolStripButtonGroupRename").PerformClick();
                var row = host.FileGrid.Rows.Cast<DataGridViewRow>().Single(r => ((FileIconView)r.DataBoundItem).GetFileName() == "doc.pdf");
                host.FileGrid.CurrentCell = row.Cells[2];
                using (new DialogAnswer(f => f is frmOneFileRename, f =>
                {
                    var name = Find<TextBox>(f, "txtName");
                    var ok = Find<Button>(f, "btnOk");
                    // A name of one space is refused like an empty name, with Введите имя файла!.
                    name.Text = " ";
                    ok.PerformClick();
                    name.Text = "notes";
                    // notes with .md would collide with the existing notes.md. That refusal is the
                    // third message, whose text the test does not pin.
                    Find<TextBox>(f, "txtExt").Text = ".md";
                    ok.PerformClick();
                    Assert.True(f.Visible);
                    Find<Button>(f, "btnCancel").PerformClick();
                }))
                {
                    host.Item("toolStripButtonOneFileRename").PerformClick();
                }

                var texts = Texts(host);
                Assert.Equal(new[] { "Выделите файлы для группового переименования!", "Введите имя файла!" }, texts.Take(2));
                Assert.Equal(3, texts.Length);
                // After the refusals and Cancel, the files on disk and the grid are unchanged.
                Assert.Equal(new[] { "doc.pdf", "file10.txt", "file2.txt", "notes.md", "page.html" }, Directory.GetFiles(host.Src).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "doc.pdf", "file2.txt", "file10.txt", "notes.md", "page.html" }, host.Names());
            }
        }
    }
}
