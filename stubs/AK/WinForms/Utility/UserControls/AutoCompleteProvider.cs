// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AK.WinForms.Utility.UserControls
{
    public class GetAutoCompleteModeEventArgs : EventArgs
    {
        public GetAutoCompleteModeEventArgs(AutoCompleteMode autoCompleteMode)
        {
            AutoCompleteMode = autoCompleteMode;
        }

        public AutoCompleteMode AutoCompleteMode { get; set; }
    }

    /// <summary>
    /// Asks whether a file or folder is offered; Cancel leaves it out.
    /// </summary>
    public class PreviewFileSystemInfoEventArgs : CancelEventArgs
    {
        public PreviewFileSystemInfoEventArgs(FileSystemInfo fileSystemInfo)
        {
            FileSystemInfo = fileSystemInfo;
        }

        public FileSystemInfo FileSystemInfo { get; private set; }
    }

    /// <summary>
    /// Ready handlers for the events of AutoCompleteProvider.
    /// </summary>
    public static class AutoCompleteEvents
    {
        /// <summary>
        /// Offers folders only, and no hidden or system ones: for a box that takes a folder path.
        /// </summary>
        public static void PreviewFileSystemInfo(object sender, PreviewFileSystemInfoEventArgs e)
        {
            e.Cancel = !(e.FileSystemInfo is DirectoryInfo)
                || (e.FileSystemInfo.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0;
        }
    }

    /// <summary>
    /// Completes the path typed in a text box: the entries of the folder typed so far
    /// (%NAME% in it is expanded), the names of the environment variables as %NAME% at the
    /// start of the path, and the box's own custom entries. The list is WinForms' own auto-complete of the text box, refilled
    /// when the folder part of the text changes.
    /// </summary>
    public class AutoCompleteProvider : Component
    {
        private static readonly char[] Separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

        private readonly Dictionary<TextBox, string[]> _customSources = new Dictionary<TextBox, string[]>();
        private readonly Dictionary<TextBox, string> _lookedUpFolders = new Dictionary<TextBox, string>();

        public event CancelEventHandler BeforeSourcesLookup;
        public event EventHandler<GetAutoCompleteModeEventArgs> GetAutoCompleteMode;
        public event EventHandler<PreviewFileSystemInfoEventArgs> PreviewFileSystemInfo;

        /// <summary>
        /// Offers the entries that the text box held in AutoCompleteCustomSource when it was set up.
        /// </summary>
        public bool UseCustomSource { get; set; }
        public bool UseEnvironmentVariablesSource { get; set; }
        public bool UseFileSystemSource { get; set; }

        /// <summary>
        /// The font asked for the list. WinForms' own list (native on Windows, drawn by Mono
        /// elsewhere) takes no font of its own, so the list keeps the system's.
        /// </summary>
        public Font Font { get; set; }

        public void SetAutoComplete(TextBox textBox, bool enable)
        {
            textBox.TextChanged -= TextBox_TextChanged;
            _lookedUpFolders.Remove(textBox);

            if (!enable)
            {
                textBox.AutoCompleteMode = AutoCompleteMode.None;
                return;
            }

            if (!_customSources.ContainsKey(textBox))
                _customSources[textBox] = textBox.AutoCompleteCustomSource.Cast<string>().ToArray();

            var e = new GetAutoCompleteModeEventArgs(AutoCompleteMode.SuggestAppend);
            GetAutoCompleteMode?.Invoke(this, e);

            textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox.AutoCompleteMode = e.AutoCompleteMode;
            textBox.TextChanged += TextBox_TextChanged;
            Lookup(textBox);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            Lookup((TextBox)sender);
        }

        /// <summary>
        /// The list holds every completion of the folder part (the text up to its last
        /// separator); the box itself picks those that start with the whole text.
        /// </summary>
        private void Lookup(TextBox textBox)
        {
            string text = textBox.Text;
            string folder = text.Substring(0, text.LastIndexOfAny(Separators) + 1);

            string lookedUp;
            if (_lookedUpFolders.TryGetValue(textBox, out lookedUp) && lookedUp == folder) return;

            var cancel = new CancelEventArgs();
            BeforeSourcesLookup?.Invoke(this, cancel);
            if (cancel.Cancel) return;

            _lookedUpFolders[textBox] = folder;

            var source = new AutoCompleteStringCollection();
            if (UseCustomSource)
                source.AddRange(_customSources[textBox]);
            // A variable starts a path, such as %USERPROFILE%\Documents.
            if (UseEnvironmentVariablesSource && folder.Length == 0)
                source.AddRange(Environment.GetEnvironmentVariables().Keys.Cast<string>()
                    .Select(name => "%" + name + "%").ToArray());
            if (UseFileSystemSource && folder.Length > 0)
                source.AddRange(GetFolderEntries(folder));

            textBox.AutoCompleteCustomSource = source;
        }

        private string[] GetFolderEntries(string folder)
        {
            try
            {
                var dir = new DirectoryInfo(Environment.ExpandEnvironmentVariables(folder));
                if (!dir.Exists) return new string[0];

                return dir.EnumerateFileSystemInfos()
                    .Where(info =>
                    {
                        var e = new PreviewFileSystemInfoEventArgs(info);
                        PreviewFileSystemInfo?.Invoke(this, e);
                        return !e.Cancel;
                    })
                    .Select(info => folder + info.Name)
                    .ToArray();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException
                || ex is ArgumentException || ex is NotSupportedException)
            {
                // A folder that can't be read, or a text that is no path, offers nothing.
                return new string[0];
            }
        }
    }
}
