/*
 * Each test drives the main form's command queue through a MainFormHost, which shows the files of
 * a source folder in its file grid. Files are ticked in that grid, and commands are added through
 * menu children or through command keys sent to the protected ProcessCmdKey by reflection. The
 * commands are read back as the OperationBase items bound to the dgvOperation grid. Message boxes
 * are either closed by the host's own timer or clicked with a chosen button by Answer. After Apply
 * finishes, the tests check the files on disk, the status label, the new log lines and the greyed
 * rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FilePageNavigator.Operations;
using Xunit;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// The command queue of the main form as Program creates it: new commands from the menus and
    /// their cards, edit, delete and pin, Apply and Shift+Del, with one target folder "Dest".
    /// </summary>
    public class CommandsTests
    {
        /// <summary>
        /// The form as it starts with the settings' defaults: every command menu on "ошибка", no
        /// pinned commands.
        /// </summary>
        private static MainFormHost NewHost(out string dest)
        {
            // These settings are shared by all tests in the process, and a menu choice is saved on
            // closing. So the three confirm types are reset before the form is built, and it
            // always starts with the same menu children.
            Properties.Settings.Default.CopyConfirmType = (int)ConfirmType.NoCheckError;
            Properties.Settings.Default.MoveConfirmType = (int)ConfirmType.NoCheckError;
            Properties.Settings.Default.CopyDelConfirmType = (int)ConfirmType.NoCheckError;
            // Unpinned, the queue is emptied after Apply;
            // Apply_AltR_RunsTheCommandsInOrder_WithProgress_LogAndRefresh relies on this.
            Properties.Settings.Default.FixCommands = false;
            var host = new MainFormHost();
            // The path is handed out so tests can list what a run wrote there and compare it with
            // a command's target paths.
            dest = host.Tmp.Sub("Dest");
            // The view is added and then committed by SaveChanges, so that TickTarget can find a
            // row with Alias "Dest" on the target-folders card.
            host.Folders.GetAllViews().Add(new TargetFolderView { Alias = "Dest", Path = dest });
            host.Folders.SaveChanges();
            return host;
        }

        /// <summary>
        /// The row index comes from host.Names(), so this relies on that array following the grid's
        /// row order. An unknown name gives index -1, and Rows then throws.
        /// </summary>
        private static void Tick(MainFormHost host, params string[] names)
        {
            foreach (var name in names)
                host.FileGrid.Rows[Array.IndexOf(host.Names(), name)].Cells["Checked"].Value = true;
        }

        /// <summary>
        /// This reads the Checked flag of the bound FileIconView rather than the cell. It sorts by
        /// name, so the expected arrays do not depend on the grid's sort.
        /// </summary>
        private static string[] Ticked(MainFormHost host)
        {
            return host.FileGrid.Rows.Cast<DataGridViewRow>().Select(r => (FileIconView)r.DataBoundItem)
                .Where(f => f.Checked).Select(f => f.GetFileName()).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// A row counts as greyed only when its default fore colour is exactly LightGray.
        /// </summary>
        private static string[] Greyed(MainFormHost host)
        {
            return host.FileGrid.Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.ForeColor == System.Drawing.Color.LightGray)
                .Select(r => ((FileIconView)r.DataBoundItem).GetFileName()).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Single throws unless exactly one child matches. The cast also fails if the drop-down
        /// holds anything but menu items, such as a separator.
        /// </summary>
        private static ToolStripMenuItem Child(MainFormHost host, string menu, Func<ToolStripMenuItem, bool> which)
        {
            return Ui.Field<ToolStripMenuItem>(host.Form, menu).DropDownItems.Cast<ToolStripMenuItem>().Single(which);
        }

        /// <summary>
        /// A command key, which the menu child that Load or a menu click gave it takes.
        /// </summary>
        private static void Press(MainFormHost host, Keys key)
        {
            // True means the form consumed the key, so a key that no menu child carries fails the
            // test here.
            Assert.True(CmdKey(host, key));
        }

        /// <summary>
        /// 0x100 is WM_KEYDOWN. Its wParam carries only the key code: for Keys.R | Keys.Alt,
        /// masking with Keys.KeyCode leaves Keys.R, while the full value with Alt goes in as
        /// keyData.
        /// </summary>
        private static bool CmdKey(MainFormHost host, Keys keys)
        {
            var msg = Message.Create(host.Form.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            return (bool)typeof(frmDirExplorer).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(host.Form, new object[] { msg, keys });
        }

        private static DataGridView Commands(MainFormHost host)
        {
            return host.Get<DataGridView>("dgvOperation");
        }

        /// <summary>
        /// The items are in row order, which is the order Apply runs them in, as the Apply tests
        /// check.
        /// </summary>
        private static OperationBase[] Ops(MainFormHost host)
        {
            return Commands(host).Rows.Cast<DataGridViewRow>().Select(r => (OperationBase)r.DataBoundItem).ToArray();
        }

        private static ucContainer Container(MainFormHost host)
        {
            return Ui.Field<ucContainer>(host.Form, "_ucContainer");
        }

        /// <summary>
        /// Controls.Find searches nested controls for the grid named "DataGrid". Ticking a target
        /// changes the current command: in NewCommand_TakesTheTickedFiles_AndItsCardFillsTheTargets
        /// it fills row 0's ModifiersSpec and TargetFolders.
        /// </summary>
        private static void TickTarget(MainFormHost host, string alias)
        {
            var grid = (DataGridView)Container(host).GetControl<ucTargetFolders>().Controls.Find("DataGrid", true).Single();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((TargetFolder)r.DataBoundItem).Alias == alias).Cells["Checked"].Value = true;
        }

        private static void Select(MainFormHost host, int row)
        {
            // Moving the current cell makes that command the current one, and this changes which
            // files are greyed and which are ticked.
            Commands(host).CurrentCell = Commands(host).Rows[row].Cells["Name"];
        }

        private static string Status(MainFormHost host)
        {
            return Ui.Field<ToolStripStatusLabel>(host.Form, "resultStatusLabel").Text;
        }

        /// <summary>
        /// Starts Apply and waits until the Apply button is on again, as the run's end leaves it.
        /// </summary>
        private static void Apply(MainFormHost host, Action start)
        {
            start();
            Ui.WaitUntil(() => host.Item("toolStripButtonApply").Enabled);
        }

        /// <summary>
        /// Answers every message box that the action shows with this button, instead of the
        /// host's closing them, and gives how many there were.
        /// </summary>
        private static int Answer(MainFormHost host, string button, Action act)
        {
            // The host's closing timer is stopped so that it cannot dismiss a box before this
            // action's timer clicks the chosen button.
            var closer = Ui.Field<Timer>(host.Ui, "_timer");
            closer.Stop();
            int boxes = 0;
            try
            {
                // A WinForms timer ticks through the UI thread's message loop, and the modal
                // message box runs that loop. So the timer can answer a box while act is still
                // blocked inside it.
                using (var answer = new Timer { Interval = 50 })
                {
                    answer.Tick += (s, e) =>
                    {
                        // ToList copies the open forms first, because clicking a button closes its
                        // box and changes Application.OpenForms during the loop.
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            boxes++;
                            // Single throws if the box has no button with exactly this text, such
                            // as "Yes" or "No".
                            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                        }
                    };
                    answer.Start();
                    act();
                }
            }
            finally
            {
                // The closer restarts even when act throws, so later message boxes in the same
                // test are still closed.
                closer.Start();
            }
            return boxes;
        }

        private static string[] Files(string dir)
        {
            // File names are sorted with the default string order, so "file10.txt" comes before
            // "file2.txt", because '1' sorts before '2'.
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        private static string[] NewLogLines(int before)
        {
            return File.ReadAllLines(SimpleLogger.Filename).Skip(before).ToArray();
        }

        private static int LogLength()
        {
            // A log file that does not exist yet counts as 0 lines, so NewLogLines then returns
            // every line.
            return File.Exists(SimpleLogger.Filename) ? File.ReadAllLines(SimpleLogger.Filename).Length : 0;
        }

        [Fact]
        public void TicksClickedInTwoRows_CountAtOnce_AndANewCommandTakesBoth()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                var grid = host.FileGrid;
                foreach (var name in new[] { "file2.txt", "notes.md" })
                {
                    // The grid's own mouse handling at the point of the row's tick box, in Mono's order.
                    var box = grid.GetCellDisplayRectangle(grid.Columns["Checked"].Index, Array.IndexOf(host.Names(), name), false);
                    // The click lands at the centre of the tick cell: a box at X=0 with Width=20
                    // gives x=10.
                    var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                    // The grid's protected mouse handlers are invoked by reflection, so its real
                    // hit-testing decides which cell is toggled.
                    foreach (var handler in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                        typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                }

                Assert.Equal(new[] { "file2.txt", "notes.md" }, Ticked(host));
                // The label counts the 2 ticked files against the 5 files of the host's source
                // folder.
                Assert.StartsWith("Отмечено 2 из 5", Ui.Find<Label>(host.Form).Single(l => l.Name == "lblSelectedInfo").Text);
                Child(host, "ToolStripMenuItemCopy", i => (ConfirmType)i.Tag == ConfirmType.CheckReplace).PerformClick();
                Assert.Equal(new[] { "file2.txt", "notes.md" }, ((CopyOperation)Ops(host).Single()).FilesBefore.OrderBy(n => n));
            }
        }

        [Fact]
        public void NewCommand_TakesTheTickedFiles_AndItsCardFillsTheTargets()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt", "notes.md");
                // The copy menu's child is chosen by the ConfirmType in its Tag, not by its text.
                var replace = Child(host, "ToolStripMenuItemCopy", i => (ConfirmType)i.Tag == ConfirmType.CheckReplace);
                replace.PerformClick();

                var copy = (CopyOperation)Ops(host).Single();
                Assert.Equal(ConfirmType.CheckReplace, copy.ConfType);
                // The clicked child takes the F5 command key, so a later F5 adds a copy with this
                // same confirm type.
                Assert.Equal(Keys.F5, replace.ShortcutKeys);
                Assert.Equal(new[] { "file2.txt", "notes.md" }, copy.FilesBefore.OrderBy(n => n));
                // Adding a copy shows the target-folders card, because a copy needs a destination.
                Assert.True(Container(host).GetControl<ucTargetFolders>().Visible);
                TickTarget(host, "Dest");
                Assert.Equal("Dest", Commands(host).Rows[0].Cells["ModifiersSpec"].Value);
                Assert.Equal(dest, copy.TargetFolders.Single().Path);

                // F6, F8 and F9 add the other commands; each becomes the current one.
                Press(host, Keys.F6);
                // F8 adds a delete command, which has no targets, so the delete card replaces the
                // target card.
                Press(host, Keys.F8);
                Assert.True(Container(host).GetControl<ucDelete>().Visible);
                Press(host, Keys.F9);
                // The commands stay in the order their keys were pressed: F5 copy, F6 move, F8
                // delete, F9 copy-then-delete.
                Assert.Equal(new[] { typeof(CopyOperation), typeof(MoveOperation), typeof(DelOperation), typeof(CopyDelOperation) },
                    Ops(host).Select(o => o.GetType()));
                // Index 3 is the last one added, which shows that each new command becomes the
                // current row.
                Assert.Equal(3, Commands(host).CurrentRow.Index);

                // The copy menu's choice is saved on closing: back to the default.
                Child(host, "ToolStripMenuItemCopy", i => (ConfirmType)i.Tag == ConfirmType.NoCheckError).PerformClick();
            }
        }

        [Fact]
        public void EditCommand_ChangesItsConfirmType_AndCancelKeepsIt()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt");
                // Per the order checked in the previous test, F9 adds a CopyDelOperation.
                Press(host, Keys.F9);
                var copyDel = Ops(host).Single();
                string offered = null;
                // DialogAnswer fills in the frmOperation dialog when it opens. It records the
                // combo's offered texts and then confirms with OK.
                using (new DialogAnswer(f => f is frmOperation, f =>
                {
                    var types = (ComboBox)f.Controls.Find("cmbConfirmType", true).Single();
                    offered = string.Join(",", types.Items.Cast<object>().Select(types.GetItemText));
                    ((ucNeedConfirmOperation)f.Controls.Find("ucNeedConfirmOper", true).Single()).NeedCheck = true;
                    // Index 0 is the only item offered, "заменить", which makes the command's type
                    // CheckReplace.
                    types.SelectedIndex = 0;
                    ((Button)f.Controls.Find("btnOK", true).Single()).PerformClick();
                }))
                {
                    host.Item("toolStripButtonEditOper").PerformClick();
                }

                // Copy-then-delete has no executor for "пропустить", so only "заменить" is offered.
                Assert.Equal("заменить", offered);
                // The type changes from the default NoCheckError, the "ошибка" choice set in
                // NewHost.
                Assert.Equal(ConfirmType.CheckReplace, copyDel.ConfType);
                Assert.Equal("Копировать и удалить, при совпадении заменить", Commands(host).Rows[0].Cells["Name"].Value);

                using (new DialogAnswer(f => f is frmOperation, f =>
                {
                    ((ucNeedConfirmOperation)f.Controls.Find("ucNeedConfirmOper", true).Single()).NeedCheck = false;
                    ((Button)f.Controls.Find("btnCancel", true).Single()).PerformClick();
                }))
                {
                    // The grid's protected OnDoubleClick is raised directly, so a double click
                    // opens the same edit dialog as the toolbar button.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Commands(host), new object[] { EventArgs.Empty });
                }
                // Cancel throws away the unticked NeedCheck, so the command keeps both its
                // confirmation and its type.
                Assert.True(copyDel.NeedConfirm);
                Assert.Equal(ConfirmType.CheckReplace, copyDel.ConfType);
            }
        }

        [Fact]
        public void DeleteCommands_AsksFirst_AndNoKeepsThem()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt");
                Press(host, Keys.F5);
                Press(host, Keys.F6);
                // Both commands are selected, so one delete covers the two rows.
                Commands(host).SelectAll();

                // Exactly one question is asked for both rows, and "No" leaves the queue as it
                // was.
                Assert.Equal(1, Answer(host, "No", () => host.Item("toolStripButtonDelete").PerformClick()));
                Assert.Equal(2, Ops(host).Length);

                Assert.Equal(1, Answer(host, "Yes", () => host.Item("toolStripButtonDelete").PerformClick()));
                Assert.Empty(Ops(host));
                // With an empty queue there is nothing to edit or delete, so both buttons turn
                // off.
                Assert.False(host.Item("toolStripButtonEditOper").Enabled);
                Assert.False(host.Item("toolStripButtonDelete").Enabled);
                // Removing the commands also clears the ticks they held.
                Assert.Empty(Ticked(host));
                Assert.False(Container(host).GetControl<ucTargetFolders>().Visible);
            }
        }

        [Fact]
        public void PinnedCommands_StayAfterApply_WithoutTheRunsResults()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                // The pin button toggles the FixCommands setting, as the assertions before and
                // after the try show.
                var pin = (ToolStripButton)host.Item("toolStripButtonFixCommands");
                pin.PerformClick();
                try
                {
                    Assert.True(Properties.Settings.Default.FixCommands);
                    Tick(host, "file2.txt");
                    Press(host, Keys.F5);
                    TickTarget(host, "Dest");

                    Apply(host, () => host.Item("toolStripButtonApply").PerformClick());

                    Assert.Equal(new[] { "file2.txt" }, Files(dest));
                    // The pinned copy stays in the queue with its files, but the run's results are
                    // reset to null.
                    var copy = (CopyOperation)Ops(host).Single();
                    Assert.Equal(new[] { "file2.txt" }, copy.FilesBefore);
                    Assert.Null(copy.ResultLogs);
                    Assert.Null(copy.ResultMsgs);
                }
                finally
                {
                    // The pin is turned off even if an assertion fails, because the setting is
                    // shared with later tests.
                    pin.PerformClick();
                }
                Assert.False(Properties.Settings.Default.FixCommands);
            }
        }

        [Fact]
        public void Apply_AltR_RunsTheCommandsInOrder_WithProgress_LogAndRefresh()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt", "notes.md");
                Press(host, Keys.F5);
                TickTarget(host, "Dest");
                Press(host, Keys.F6);
                // The move added by F6 is now current, so this tick and the target below belong to
                // it, not to the copy.
                Tick(host, "file10.txt");
                TickTarget(host, "Dest");
                var cancel = host.Item("toolStripButtonCancel");
                bool cancelShown = false;
                // The handler ORs in the Cancel button's state after each file of the first
                // command. One visible moment during the run is enough to set cancelShown.
                Ops(host)[0].AfterFileProcessed += (s, e) => cancelShown |= cancel.Available;
                int logBefore = LogLength();

                // Alt+R starts the same Apply as the toolbar button.
                Apply(host, () => CmdKey(host, Keys.R | Keys.Alt));

                Assert.True(cancelShown);
                Assert.False(cancel.Available);
                Assert.Equal(new[] { "file10.txt", "file2.txt", "notes.md" }, Files(dest));
                // file10.txt was moved away, and the refreshed list no longer shows it.
                Assert.Equal(new[] { "doc.pdf", "file2.txt", "notes.md", "page.html" }, host.Names().OrderBy(n => n));
                // The parts of the summary follow the command order and are joined with "; ".
                Assert.Equal("скопировано 2 в Dest; перемещено 1 в Dest", Status(host));
                // The status bar showed the last command's progress.
                Assert.Equal("1 из 1", Ui.Field<ToolStripStatusLabel>(host.Form, "operFilesStatusLabel").Text);
                Assert.Empty(host.Ui.MessageBoxTexts);
                // The queue is emptied because NewHost left the commands unpinned.
                Assert.Empty(Ops(host));
                var log = NewLogLines(logBefore);
                // There is one log line per processed file: two copies followed by one move.
                Assert.Equal(3, log.Length);
                Assert.Contains("Скопировано: file2.txt", log[0]);
                Assert.Contains("Перемещено: file10.txt", log[2]);
                var txtLog = Ui.Field<TextBox>(host.Form, "_txtLog");
                Assert.True(txtLog.Visible);
                // The log box shows the run, starting with the first command's name.
                Assert.StartsWith("Копировать, при совпадении ошибка", txtLog.Text);
                Assert.Empty(Greyed(host));
            }
        }

        [Fact]
        public void ShiftDel_DeletesTheSelectedFilesAfterYes()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                // Shift+Del acts on the selected rows, not the ticked ones, so the selection is
                // reset to exactly two rows.
                host.FileGrid.ClearSelection();
                host.FileGrid.Rows[Array.IndexOf(host.Names(), "file2.txt")].Selected = true;
                host.FileGrid.Rows[Array.IndexOf(host.Names(), "page.html")].Selected = true;

                // "No" leaves all 5 files of the source folder in place.
                Assert.Equal(1, Answer(host, "No", () => CmdKey(host, Keys.Delete | Keys.Shift)));
                Assert.Equal(5, Files(host.Src).Length);

                int logBefore = LogLength();
                Assert.Equal(1, Answer(host, "Yes", () => CmdKey(host, Keys.Delete | Keys.Shift)));
                Assert.Equal(new[] { "doc.pdf", "file10.txt", "notes.md" }, Files(host.Src));
                Assert.Equal(new[] { "doc.pdf", "file10.txt", "notes.md" }, host.Names().OrderBy(n => n));
                // The status names the count and says the files were deleted from the source
                // folder.
                Assert.Equal("удалено безвозвратно 2 в исходной", Status(host));
                Assert.Equal(2, NewLogLines(logBefore).Count(l => l.Contains("Удалено: ")));
            }
        }

        /// <summary>
        /// The delete command's menu child that deletes without asking: the question would come
        /// from Apply's worker thread.
        /// </summary>
        private static void NewDeleteWithoutQuestion(MainFormHost host)
        {
            // Each child's Tag holds a bool, and the child with false is picked.
            Child(host, "ToolStripMenuItemDel", i => !(bool)i.Tag).PerformClick();
        }

        [Fact]
        public void Apply_HandsAFailedCopysFilesToALaterDelete_AndShowsOnlyTheErrorsInTheBox()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                // Dest already holds an older notes.md. With the default "ошибка" confirm type,
                // copying notes.md over it fails.
                File.WriteAllText(Path.Combine(dest, "notes.md"), "old");
                Tick(host, "file2.txt", "notes.md");
                Press(host, Keys.F5);
                TickTarget(host, "Dest");
                NewDeleteWithoutQuestion(host);
                // The new delete command is current, so it takes notes.md and page.html.
                Tick(host, "notes.md", "page.html");
                // F5 adds a second copy after the delete, and file10.txt goes to this copy.
                Press(host, Keys.F5);
                Tick(host, "file10.txt");
                TickTarget(host, "Dest");

                Apply(host, () => host.Item("toolStripButtonApply").PerformClick());

                // notes.md, which the copy could not write, stays in the folder and in Dest.
                Assert.Equal(new[] { "doc.pdf", "file10.txt", "file2.txt", "notes.md" }, Files(host.Src));
                Assert.Equal("old", File.ReadAllText(Path.Combine(dest, "notes.md")));
                Assert.Equal(new[] { "file10.txt", "file2.txt", "notes.md" }, Files(dest));
                // Exactly one box is shown, and it names the failed file but not the successful
                // copies.
                var box = host.Ui.MessageBoxTexts.Single();
                Assert.Contains("notes.md", box);
                Assert.DoesNotContain("скопировано", box);
                // The delete removed page.html and skipped notes.md, whose copy had failed. Each
                // copy reports one file.
                Assert.Equal("скопировано 1 в Dest; удалено 1, пропущено 1 в исходной; скопировано 1 в Dest", Status(host));
                // The delete command's files were greyed for the last command: none is, now that
                // the commands are gone.
                Assert.Empty(Greyed(host));
            }
        }

        [Fact]
        public void GreyedFiles_AreTheEarlierMovesAndDeletes_AndAnEarlierCommandTakesFilesFromTheLaterOnes()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt");
                // The move is current, so it takes file2.txt.
                Press(host, Keys.F6);
                NewDeleteWithoutQuestion(host);
                // Once the delete is current, file2.txt is greyed because the earlier move already
                // takes it.
                Assert.Equal(new[] { "file2.txt" }, Greyed(host));
                Tick(host, "file2.txt", "file10.txt", "notes.md");
                var del = Ops(host)[1];
                // The greyed file2.txt is not given to the delete, even though it was ticked
                // again.
                Assert.Equal(new[] { "file10.txt", "notes.md" }, del.FilesBefore.OrderBy(n => n));

                Select(host, 0);
                // The first command has no earlier commands, so nothing is greyed and only its own
                // file2.txt shows as ticked.
                Assert.Empty(Greyed(host));
                Assert.Equal(new[] { "file2.txt" }, Ticked(host));
                // Ticking file10.txt while the move is current takes it away from the later
                // delete, as the next check shows.
                Tick(host, "file10.txt");
                Assert.Equal(new[] { "notes.md" }, del.FilesBefore);

                Select(host, 1);
                // With the delete current again, both files of the earlier move are greyed.
                Assert.Equal(new[] { "file10.txt", "file2.txt" }, Greyed(host));
                Assert.Equal(new[] { "notes.md" }, Ticked(host));

                Commands(host).SelectAll();
                Answer(host, "Yes", () => host.Item("toolStripButtonDelete").PerformClick());
                // Once no commands remain, no file is greyed.
                Assert.Empty(Greyed(host));
            }
        }

        [Fact]
        public void Cancel_StopsTheRun_AndTheLogNamesTheFolder()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt", "notes.md");
                Press(host, Keys.F5);
                TickTarget(host, "Dest");
                NewDeleteWithoutQuestion(host);
                Tick(host, "page.html");
                var cancel = host.Item("toolStripButtonCancel");
                EventHandler<string> cancelAfterFirst = null;
                // The handler unsubscribes first, so Cancel is pressed only once, after the first
                // file. The click is marshalled with Invoke because AfterFileProcessed is raised
                // on Apply's worker thread.
                cancelAfterFirst = (s, e) =>
                {
                    Ops(host)[0].AfterFileProcessed -= cancelAfterFirst;
                    host.Form.Invoke(new Action(cancel.PerformClick));
                };
                Ops(host)[0].AfterFileProcessed += cancelAfterFirst;
                int logBefore = LogLength();

                Apply(host, () => host.Item("toolStripButtonApply").PerformClick());

                // Only the first file reached Dest before the run stopped.
                Assert.Equal(1, Files(dest).Length);
                // The delete command never ran, so page.html is still there.
                Assert.Contains("page.html", Files(host.Src));
                Assert.Equal("Выполнение команд было отменено", Status(host));
                // The cancel entry in the log includes the Dest path of the command that was
                // interrupted.
                Assert.Contains(NewLogLines(logBefore), l => l.Contains("Выполнение команды было отменено") && l.Contains(dest));
            }
        }

        [Fact]
        public void DeletingCommandsByKey_AsksOnceForTheSelectedRows()
        {
            string dest;
            using (var host = NewHost(out dest))
            {
                Tick(host, "file2.txt");
                Press(host, Keys.F5);
                Press(host, Keys.F6);
                Commands(host).SelectAll();
                // The grid's protected key handler is called directly with Delete, so the key goes
                // through the grid's own handling.
                var key = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.Instance | BindingFlags.NonPublic);
                Action pressDel = () => key.Invoke(Commands(host), new object[] { new KeyEventArgs(Keys.Delete) });

                Assert.Equal(1, Answer(host, "No", pressDel));
                Assert.Equal(2, Ops(host).Length);
                Assert.Equal(1, Answer(host, "Yes", pressDel));
                Assert.Empty(Ops(host));
                Assert.Empty(Ticked(host));
            }
        }
    }
}
