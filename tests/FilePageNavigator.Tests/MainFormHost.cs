using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AK.WinForms.Utility.UserControls;

namespace FilePageNavigator.Tests
{
    /// <summary>
    /// The main form as Program creates it behind the licence step: the XML services on test files
    /// in the settings folder and the form opened on a temporary folder "src" with a few files.
    /// </summary>
    public sealed class MainFormHost : IDisposable
    {
        private readonly List<string> _files = new List<string>();

        public TempFolder Tmp { get; } = new TempFolder();
        public string Src { get; }
        public Ui Ui { get; } = new Ui();
        public IFolderService Folders { get; }
        public IFolderService Favorites { get; }
        public IFolderTagService Tags { get; }
        public frmDirExplorer Form { get; }

        public MainFormHost()
        {
            Src = Tmp.Sub("src");
            foreach (var name in new[] { "file10.txt", "file2.txt", "page.html", "doc.pdf", "notes.md" })
                TempFolder.Write(Src, name, name);

            Folders = new XMLTargetFolderService(TestFileName("Folders.xml"));
            Favorites = new XMLTargetFolderService(TestFileName("Favorits.xml"));
            Tags = new XMLFolderTagService(TestFileName("FolderTags.xml"));
            IBindingListFactory<FileIconView> bindListFactory = new FileIconViewSortBindListFactory(new FileIconViewSorterFactory());
            Properties.Settings.Default.LastFolder = Src;
            // The settings file is shared by every run: the files open sorted by name.
            Properties.Settings.Default.FilesSortColumn = "Name";
            Properties.Settings.Default.FilesSortDirection = (int)SortDirection.Asc;
            Form = new frmDirExplorer(Folders, Favorites, Tags, bindListFactory);
            Form.Show();
            // The load ends with the refresh button on, once the files' store for Refresh exists.
            Ui.WaitUntil(() => Names().Length == 5 && Get<Button>("btnRefresh").Enabled);
        }

        private string TestFileName(string name)
        {
            var file = "test-" + Guid.NewGuid().ToString("N") + "-" + name;
            _files.Add(AK.Utility.SettingsHelper.GetSettingsFilePath(file));
            return file;
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public ToolStripItem Item(string name)
        {
            return Ui.Find<ToolStrip>(Form).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        public DataGridView FileGrid
        {
            get { return Get<SelGridControlFileIcon>("selGrid").DataGrid; }
        }

        /// <summary>
        /// The file names in the grid, in its order.
        /// </summary>
        public string[] Names()
        {
            return FileGrid.Rows.Cast<DataGridViewRow>().Select(r => ((FileIconView)r.DataBoundItem).GetFileName()).ToArray();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Ui.Dispose();
            _files.ForEach(File.Delete);
            Tmp.Dispose();
        }
    }
}
