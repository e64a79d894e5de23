/*
 * Tests the target folder lists and the command cards on shown forms. They are backed by XML
 * services on per-test files that the constructor seeds with two tags and three folders.
 * ShownContainer hosts a ucContainer that shows the card for an activated command;
 * ShownTargetFolders hosts ucTargetFolders in lookup mode inside a frmLookup. Modal dialogs block
 * the test thread, so DialogAnswer answers them from a timer that ticks inside the dialog's loop.
 * ReadBack opens a fresh service on the same file to check what was saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FilePageNavigator.Operations;
using FilePageNavigator.Utils;
using Xunit;

// The tests show forms and answer their dialogs through Application.OpenForms: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// The command cards and the target folder lists on a shown form, with the XML services on
    /// test files in the settings folder: three folders (Книги: дом; Мое: работа, дом; Работа:
    /// работа) in a temporary folder.
    /// </summary>
    public class TargetFoldersTests : IDisposable
    {
        /// <summary>
        /// Full paths of the settings files this instance created; Dispose deletes each one.
        /// </summary>
        private readonly List<string> _files = new List<string>();
        private readonly TempFolder _tmp = new TempFolder();
        /// <summary>
        /// Bare file names as the XML services take them; their full paths are in _files.
        /// </summary>
        private readonly string _foldersFile;
        private readonly string _tagsFile;
        private readonly IFolderService _folders;
        private readonly IFolderTagService _tags;

        public TargetFoldersTests()
        {
            _foldersFile = TestFileName("Folders.xml");
            _tagsFile = TestFileName("FolderTags.xml");
            _tags = new XMLFolderTagService(_tagsFile);
            // The seed adds to the list GetAllViews returns and then calls SaveChanges, relying on
            // the service to save that same list.
            var tags = _tags.GetAllViews();
            // Ids 1 and 2 are the values the folders' Tags lists refer to.
            tags.Add(new FolderTagView { Id = 1, Name = "работа" });
            tags.Add(new FolderTagView { Id = 2, Name = "дом" });
            _tags.SaveChanges();
            _folders = new XMLTargetFolderService(_foldersFile);
            var folders = _folders.GetAllViews();
            // Книги has tag 2, Мое has tags 1 and 2, and Работа has tag 1.
            folders.Add(Folder("Книги", 2));
            folders.Add(Folder("Мое", 1, 2));
            folders.Add(Folder("Работа", 1));
            _folders.SaveChanges();
        }

        public void Dispose()
        {
            // This also deletes the tags file that TagList_DoubleClickOnAnEmptyList_OpensNothing
            // creates through TestFileName.
            _files.ForEach(System.IO.File.Delete);
            _tmp.Dispose();
        }

        private string TestFileName(string name)
        {
            var file = "test-" + Guid.NewGuid().ToString("N") + "-" + name;
            _files.Add(AK.Utility.SettingsHelper.GetSettingsFilePath(file));
            return file;
        }

        private TargetFolderView Folder(string alias, params int[] tags)
        {
            // Each folder's path is a subfolder of the temporary folder named after its alias.
            return new TargetFolderView { Alias = alias, Path = _tmp.Sub(alias), Tags = tags.ToList() };
        }

        private List<TargetFolderView> ReadBack()
        {
            // A new service on the same file, sorted by alias so that comparisons are stable.
            return new XMLTargetFolderService(_foldersFile).GetAllViews().OrderBy(f => f.Alias).ToList();
        }

        private ucContainer ShownContainer(out Form host)
        {
            // The factory gets the test's folders, tags and path replacer, sorted by Alias
            // ascending; the remaining arguments are null.
            var factory = new OperationControlFactory(_folders, _tags, null, null, "Alias",
                ListSortDirection.Ascending, null, new FolderPathReplacer());
            var container = new ucContainer(factory) { Dock = DockStyle.Fill };
            host = new Form { Size = new System.Drawing.Size(600, 450) };
            host.Controls.Add(container);
            host.Show();
            return container;
        }

        private ucTargetFolders ShownTargetFolders(out frmLookup host)
        {
            var uc = new ucTargetFolders(_folders, _tags, null, null, "Alias", ListSortDirection.Ascending,
                ucTargetFolders.Mode.Lookup) { FolderPathReplacer = new FolderPathReplacer() };
            uc.SelectedInfoVisible = false;
            host = new frmLookup();
            host.AddLookupControl(uc);
            host.Show();
            // Showing the form alone does not fill the grid; Pump lets the queued messages run
            // first.
            Pump();
            return uc;
        }

        private static void Pump()
        {
            // Twenty rounds of DoEvents with 10 ms pauses, about 200 ms. This is a fixed wait, not
            // a wait for a condition.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; Single throws unless exactly one control has this name.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static DataGridView Grid(Control root)
        {
            return Find<DataGridView>(root, "DataGrid");
        }

        private static string[] Aliases(DataGridView grid)
        {
            // Sorted, so the assertions do not depend on the grid's row order.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((TargetFolder)r.DataBoundItem).Alias).OrderBy(a => a).ToArray();
        }

        internal static void SelectRow(DataGridView grid, Func<object, bool> which)
        {
            // The predicate sees each row's bound object and must match exactly one row.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => which(r.DataBoundItem));
            grid.ClearSelection();
            // Sets both the current cell and the selection, so the row counts as chosen either
            // way.
            grid.CurrentCell = row.Cells[1];
            row.Selected = true;
        }

        internal static void Click(Control root, string toolStrip, string button)
        {
            // PerformClick runs the handler on this thread, so a modal dialog it opens holds the
            // call here until it is answered.
            Find<ToolStrip>(root, toolStrip).Items[button].PerformClick();
        }

        /// <summary>
        /// Fills and confirms the folder dialog that the click opens.
        /// </summary>
        internal static void FolderDialog(Action click, string alias, string path)
        {
            // The DialogAnswer starts its timer before click runs, so it is already ticking when
            // the modal frmFolder opens.
            using (new DialogAnswer(f => f is frmFolder, f =>
            {
                Find<TextBox>(f, "txtAlias").Text = alias;
                // A null path leaves the path the dialog already shows, as when editing.
                if (path != null)
                    Find<ucFileFolderDialog>(f, "ucFDPath").Path = path;
                // OK closes the dialog, and only then does click in the caller return.
                Find<Button>(f, "btnOK").PerformClick();
            }))
            {
                click();
            }
        }

        [Fact]
        public void CopyCommand_ShowsTargetFolders_AndATickFillsItsTargets()
        {
            Form host;
            var container = ShownContainer(out host);
            using (host)
            {
                var copy = new CopyOperation(_tmp.Path, ConfirmType.CheckReplace);
                // Activate makes the container show this command's card, and Pump lets it appear.
                container.Activate(copy);
                Pump();
                var card = container.GetControl<ucTargetFolders>();
                Assert.True(card.Visible);

                // The test expects a tick in the Checked cell of Мое to update the command's
                // TargetFolders and ModifiersSpec at once, with no Pump.
                Grid(card).Rows.Cast<DataGridViewRow>().Single(r => ((TargetFolder)r.DataBoundItem).Alias == "Мое")
                    .Cells["Checked"].Value = true;

                Assert.Equal(new[] { "Мое" }, copy.TargetFolders.Select(t => t.Alias));
                Assert.Equal("Мое", copy.ModifiersSpec);
            }
        }

        [Fact]
        public void DeleteCommand_ShowsUcDelete_AndItsFlagFollowsTheRadioButtons()
        {
            Form host;
            var container = ShownContainer(out host);
            using (host)
            {
                var del = new DelOperation(_tmp.Path, true);
                container.Activate(del);
                Pump();
                var card = container.GetControl<ucDelete>();
                Assert.True(card.Visible);
                // The card starts from the command's flag, which the constructor set to true.
                Assert.True(card.NeedCheck);

                Find<RadioButton>(card, "rbNoCheck").PerformClick();
                Assert.False(del.NeedConfirm);
                // The radio buttons set NeedConfirm and also change the command's Name.
                Assert.Equal("Удалить без подтверждения", del.Name);

                Find<RadioButton>(card, "rbCheck").PerformClick();
                Assert.True(del.NeedConfirm);
            }
        }

        [Fact]
        public void AddEditDeleteFolder_IsSavedAndReadBack()
        {
            frmLookup host;
            var uc = ShownTargetFolders(out host);
            using (host)
            {
                var grid = Grid(uc);
                var newPath = _tmp.Sub("Новая");
                // The added folder is saved with no tags as soon as the dialog closes.
                FolderDialog(() => Click(uc, "toolStrip2", "toolStripButtonAddFolder"), "Новая", newPath);
                var added = ReadBack().Single(f => f.Alias == "Новая");
                Assert.Equal(newPath, added.Path);
                Assert.Empty(added.Tags);

                SelectRow(grid, o => ((TargetFolder)o).Alias == "Книги");
                // Renaming keeps Книги's tag 2, and the null path keeps its path.
                FolderDialog(() => Click(uc, "toolStrip2", "toolStripButtonEditFolder"), "Книги 2", null);
                Assert.Equal(new[] { 2 }, ReadBack().Single(f => f.Alias == "Книги 2").Tags);

                SelectRow(grid, o => ((TargetFolder)o).Alias == "Мое");
                // The delete asks for confirmation in a message box, which gets Yes.
                using (DialogAnswer.MessageBox("Yes"))
                {
                    Click(uc, "toolStrip2", "toolStripButtonDelFolders");
                }
                Assert.Equal(new[] { "Книги 2", "Новая", "Работа" }, Aliases(grid));

                // A folder added after a delete is saved as well.
                FolderDialog(() => Click(uc, "toolStrip2", "toolStripButtonAddFolder"), "Еще", _tmp.Sub("Еще"));
                // ReadBack shows that the delete was saved as well: Мое is no longer in the file.
                Assert.Equal(new[] { "Еще", "Книги 2", "Новая", "Работа" }, ReadBack().Select(f => f.Alias));
            }
        }

        [Fact]
        public void DeletingATag_RemovesItsIdFromTheFolders()
        {
            frmLookup host;
            var uc = ShownTargetFolders(out host);
            using (host)
            {
                // The tag list opens as a modal frmLookup titled Теги. The handler deletes работа
                // in it and closes it, and that lets the click below return.
                using (new DialogAnswer(f => f is frmLookup && f.Text == "Теги", f =>
                {
                    SelectRow(Grid(f), o => ((FolderTag)o).Name == "работа");
                    using (DialogAnswer.MessageBox("Yes"))
                    {
                        Click(f, "toolStrip1", "toolStripButtonDelete");
                    }
                    f.Close();
                }))
                {
                    Click(uc, "toolStrip2", "toolStripButtonTags");
                }

                Assert.Equal(new[] { "дом" }, new XMLFolderTagService(_tagsFile).GetAllViews().Select(t => t.Name));
                var read = ReadBack();
                // Tag 1 is removed from every folder: Мое keeps 2 and Работа has no tag left.
                Assert.Equal(new[] { 2 }, read.Single(f => f.Alias == "Книги").Tags);
                Assert.Equal(new[] { 2 }, read.Single(f => f.Alias == "Мое").Tags);
                Assert.Empty(read.Single(f => f.Alias == "Работа").Tags);
            }
        }

        [Fact]
        public void TagList_DoubleClickOnAnEmptyList_OpensNothing()
        {
            // A fresh, empty tags file, so the grid has no rows.
            var list = new DynPlaceableSelGridControlFolder(new XMLFolderTagService(TestFileName("FolderTags.xml")),
                "Name", ListSortDirection.Ascending) { SelectedInfoVisible = false };
            using (var host = new frmLookup())
            {
                host.AddLookupControl(list);
                host.Show();
                Pump();
                // OnDoubleClick is protected, so reflection raises a double-click while no row
                // exists.
                typeof(DataGridView).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(Grid(host), new object[] { EventArgs.Empty });
                // With no row to edit, no frmTag may open.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmTag);
            }
        }

        [Fact]
        public void TagFilter_LeavesTheFoldersWithTheTickedTag()
        {
            Form host;
            var container = ShownContainer(out host);
            using (host)
            {
                var move = new MoveOperation(_tmp.Path, ConfirmType.CheckNo);
                container.Activate(move);
                Pump();
                var card = container.GetControl<ucTargetFolders>();

                // Ticks the drop-down item whose value is tag id 1.
                Find<DropDownCheckList>(card, "dropDownCheckList1").CheckItems(i => (int)((DropDownCheckListItem)i).Value == 1, true);

                // Книги lacks tag 1 and drops out, and the command's Tags takes the ticked id.
                Assert.Equal(new[] { "Мое", "Работа" }, Aliases(Grid(card)));
                Assert.Equal(new[] { 1 }, move.Tags);
            }
        }
    }

    /// <summary>
    /// Acts on the next modal dialog that matches: a WinForms timer ticks inside the dialog's own
    /// message loop on the test thread.
    /// </summary>
    public sealed class DialogAnswer : IDisposable
    {
        /// <summary>
        /// The timer checks for the dialog every 50 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public DialogAnswer(Func<Form, bool> match, Action<Form> act)
        {
            _timer.Tick += (s, e) =>
            {
                // Only modal forms count, and the first matching one is taken.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && match(f));
                if (form == null)
                    return;
                // The timer is stopped before act runs, so the answer is given once and no later
                // tick acts again.
                _timer.Stop();
                act(form);
            };
            _timer.Start();
        }

        /// <summary>
        /// Clicks the message box's button with this text.
        /// </summary>
        public static DialogAnswer MessageBox(string button)
        {
            // The message box is matched by type name only; Single throws unless exactly one
            // button has this text.
            return new DialogAnswer(f => f.GetType().Name == "MessageBoxForm",
                f => f.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
        }

        public void Dispose()
        {
            // Disposing stops the timer, so a DialogAnswer whose dialog never appeared stops
            // watching.
            _timer.Dispose();
        }
    }
}
