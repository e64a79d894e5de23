/*
 * Drives the path box control inside a shown form. One test checks that ChangePath accepts an
 * existing folder, records it and raises AfterPathChanged once, that a cancelled BeforePathChange
 * leaves the path alone, and that an edit never confirmed with Enter is undone when focus leaves.
 * The other test checks autocomplete suggestions for a partly typed environment variable and for
 * subfolders under it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Utils;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class ucFileFolderDialogTests
    {
        [Fact]
        public void ChangePath_ExistingFolderIsAcceptedAndKept_CancelRestoresIt()
        {
            using (var tmp = new TempFolder())
            using (var form = new Form())
            {
                var dlg = new ucFileFolderDialog { BrowserDialog = ucFileFolderDialog.DialogType.Folders, PathReplacer = new FolderPathReplacer() };
                form.Controls.Add(dlg);
                form.Show();
                var changes = new List<ucFileFolderDialog.ChangePathAfter>();
                dlg.AfterPathChanged += (s, e) => changes.Add(e.ChangeAfter);

                var books = tmp.Sub("Книги");
                // A successful change returns true, sets PrevPath, adds the folder to StoredPaths
                // and raises exactly one Ready notification.
                Assert.True(dlg.ChangePath(books));
                Assert.Equal(books, dlg.PrevPath);
                Assert.Contains(books, dlg.StoredPaths);
                Assert.Equal(ucFileFolderDialog.ChangePathAfter.Ready, Assert.Single(changes));

                // This handler cancels every later change, so ChangePath returns false, Path stays
                // at books and no second notification is raised.
                dlg.BeforePathChange += (s, e) => e.Cancel = true;
                Assert.False(dlg.ChangePath(tmp.Path));
                Assert.Equal(books, dlg.Path);
                Assert.Single(changes);

                // After Enter and a leaving of the box, an edit left without Enter goes back to the
                // accepted path.
                var box = dlg.Controls.OfType<TextBox>().Single();
                // OnKeyDown and OnLostFocus are protected on TextBox. Reflection finds each by
                // name and argument type and invokes it, which simulates key presses and focus
                // loss without real input.
                Action<string, object> raise = (name, e) => typeof(TextBox).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(box, new[] { e });
                box.Text = tmp.Path;
                // The cancelling handler is still attached when Enter is pressed here. The
                // expected text at the end is books, not tmp.Path.
                raise("OnKeyDown", new KeyEventArgs(Keys.Return));
                raise("OnLostFocus", EventArgs.Empty);
                // Sub creates this folder, so the unconfirmed edit points at a real folder and is
                // still reverted.
                box.Text = tmp.Sub("Другая");
                raise("OnLostFocus", EventArgs.Empty);
                Assert.Equal(books, box.Text);
                form.Close();
            }
        }

        [Fact]
        public void AutoComplete_OffersTheVisibleSubfoldersOfTheTypedFolder()
        {
            using (var tmp = new TempFolder())
            using (var form = new Form())
            {
                tmp.Sub("Фото");
                // A dot-named folder and a plain file sit next to Фото. The expected suggestions
                // contain only Фото, so neither of them appears.
                tmp.Sub(".hidden");
                TempFolder.Write(tmp.Path, "file.txt", "x");
                // Environment variables are process-wide, so the finally block clears this one
                // even if an assertion fails.
                Environment.SetEnvironmentVariable("FPN_TEST_DIR", tmp.Path);
                try
                {
                    // As the main form sets up its folder path box.
                    var provider = new AutoCompleteProvider { UseCustomSource = true, UseEnvironmentVariablesSource = true, UseFileSystemSource = true };
                    provider.PreviewFileSystemInfo += AutoCompleteEvents.PreviewFileSystemInfo;
                    var dlg = new ucFileFolderDialog { BrowserDialog = ucFileFolderDialog.DialogType.Folders, AutoComplete = provider };
                    form.Controls.Add(dlg);
                    form.Show();
                    var box = dlg.Controls.OfType<TextBox>().Single();

                    // A partly typed variable name is offered in its full form, wrapped in percent
                    // signs.
                    dlg.Path = "%FPN_TEST";
                    Assert.Contains("%FPN_TEST_DIR%", box.AutoCompleteCustomSource.Cast<string>());

                    // After the variable and a separator, typing Ф yields exactly one suggestion.
                    // The variable is kept unexpanded, as typed, with the matching subfolder name
                    // appended.
                    var typed = "%FPN_TEST_DIR%" + Path.DirectorySeparatorChar;
                    dlg.Path = typed + "Ф";
                    Assert.Equal(new[] { typed + "Фото" }, box.AutoCompleteCustomSource.Cast<string>());
                    form.Close();
                }
                finally
                {
                    Environment.SetEnvironmentVariable("FPN_TEST_DIR", null);
                }
            }
        }
    }
}
