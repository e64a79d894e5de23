using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// Favourites, target folders and renaming, each started from the main form's own control.
    /// </summary>
    public class FoldersAndRenameFormTests
    {
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void SelectRow(DataGridView grid, Func<object, bool> which)
        {
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => which(r.DataBoundItem));
            grid.ClearSelection();
            grid.CurrentCell = row.Cells[1];
            row.Selected = true;
        }

        private static void Click(Control root, string toolStrip, string button)
        {
            Find<ToolStrip>(root, toolStrip).Items[button].PerformClick();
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

                using (new DialogAnswer(f => f is frmFolder, f =>
                {
                    Find<TextBox>(f, "txtAlias").Text = "Исходная";
                    Find<Button>(f, "btnOK").PerformClick();
                }))
                {
                    host.Item("toolStripButtonAddCurToFavor").PerformClick();
                }

                Assert.Equal(new[] { "a", "z", "Исходная" }, host.Favorites.GetAllViewsReadOnly().Select(f => f.Alias));
                // Refilling the combo leaves the form in its folder.
                Assert.Equal(host.Src, path.Path);
                var combo = host.Get<ComboBox>("cmbFavors");
                host.Get<Button>("cmdShowFavor").PerformClick();
                Assert.True(combo.DroppedDown);
                combo.DroppedDown = false;
                combo.SelectedIndex = 2;
                Assert.Equal(z, path.Path);
                Ui.WaitUntil(() => host.Names().Length == 0);

                using (new DialogAnswer(f => f is frmLookup && f.Text == "Избранное", f =>
                {
                    SelectRow(Find<DataGridView>(f, "DataGrid"), o => ((TargetFolder)o).Alias == "Исходная");
                    Click(f, "toolStrip2", "toolStripButtonMoveToCurFolderPath");
                }))
                {
                    host.Item("toolStripButtonShowFavor").PerformClick();
                }

                Assert.Equal(host.Src, path.Path);
                Ui.WaitUntil(() => host.Names().Length == 5);
            }
        }
    }
}
