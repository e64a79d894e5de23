/*
 * Runs the frnRenamer form on real files. The test fills the replace and prefix/postfix tool
 * strips by item index, presses OK, then checks FilesAfter, the names on disk and the message box
 * that Ui records. The replace rule applies before the prefix and postfix. A clash drops the
 * replace step for that file and reports it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FilePageNavigator.Tests
{
    public class RenamerTests
    {
        [Fact]
        public void Renamer_ReplacesThenAddsPrefixAndPostfix_AndReportsAFailedRename()
        {
            using (var tmp = new TempFolder())
            using (var ui = new Ui())
            {
                foreach (var name in new[] { "old_1.txt", "old_2.txt", "new_2.txt" })
                    TempFolder.Write(tmp.Path, name, name);
                using (var frm = new frnRenamer(tmp.Path, new[] { "old_1.txt", "old_2.txt" }))
                {
                    frm.Show();
                    // The test writes the find and replace texts into items 1 and 3 of this strip,
                    // and the prefix and postfix into items 0 and 2 of the other.
                    var replace = Ui.Find<ucToolStripReplaceRenamer>(frm).Single();
                    var replaceItems = Ui.Find<ToolStrip>(replace).Single().Items;
                    replaceItems[1].Text = "old";
                    replaceItems[3].Text = "new";
                    var prePostItems = Ui.Find<ToolStrip>(Ui.Find<ucToolStripPrePostRenamer>(frm).Single()).Single().Items;
                    prePostItems[0].Text = "x_";
                    prePostItems[2].Text = "_y";

                    // new_2.txt is there already, so old_2.txt keeps its name through the replace rule.
                    Ui.Field<Button>(frm, "btnOk").PerformClick();

                    Assert.True(frm.Renamed);
                    // old_1 becomes new_1 and then x_new_1_y. old_2 would become new_2.txt, which
                    // exists, so it keeps old_2 but still gets x_ and _y.
                    Assert.Equal(new[] { "x_new_1_y.txt", "x_old_2_y.txt" }, frm.FilesAfter);
                    Assert.Equal(new[] { "new_2.txt", "x_new_1_y.txt", "x_old_2_y.txt" },
                        Directory.GetFiles(tmp.Path).Select(Path.GetFileName).OrderBy(n => n));
                    Ui.WaitUntil(() => ui.MessageBoxTexts.Count > 0);
                    // The only message box names the file whose replace failed.
                    Assert.Contains("old_2.txt", ui.MessageBoxTexts.Single());

                    // Another try goes on from the names on disk, and with no errors OK closes.
                    replaceItems[1].Text = "";
                    prePostItems[0].Text = "z_";
                    prePostItems[2].Text = "";
                    Ui.Field<Button>(frm, "btnOk").PerformClick();
                    // The second run starts from the names on disk, so z_ goes in front of the
                    // earlier x_.
                    Assert.Equal(new[] { "z_x_new_1_y.txt", "z_x_old_2_y.txt" }, frm.FilesAfter);
                    frm.Close();
                    Assert.False(frm.Visible);
                }
            }
        }
    }
}
