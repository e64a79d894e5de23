/*
 * Combines a path text box, a browse button, a hidden combo box of stored paths and a drop-down
 * arrow into one path picker that validates and commits a file or folder path. A path arrives by
 * typing, by Return in OnEnter mode, by the browse dialog, by picking a stored path, by
 * drag-and-drop or by the Path setter and ChangePath(string). The commit routes ask
 * BeforePathChange, which can cancel and put back _prevPath, then check existence where needed,
 * update _prevPath and raise AfterPathChanged with Ready. The Load handler creates a fresh
 * StoredPaths list, replacing any list assigned before Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Utils;

namespace FilePageNavigator
{
	public class ucFileFolderDialog : UserControl
	{
		/// <summary>
		/// Ready marks a committed change; None is sent for every text edit in OnTextChange mode.
		/// </summary>
		public enum ChangePathAfter
		{
			None,
			Ready
		}

		/// <summary>
		/// OnEnter validates and commits only on Return and reverts uncommitted text on focus loss;
		/// OnTextChange only reports each edit, without validation.
		/// </summary>
		public enum CheckChangeType
		{
			OnEnter,
			OnTextChange
		}

		/// <summary>
		/// Selects both the dialog the browse button opens and the checker that validates typed
		/// paths.
		/// </summary>
		public enum DialogType
		{
			Files,
			Folders
		}


		public class AfterPathChangedEventArgs : EventArgs
		{
			public ChangePathAfter ChangeAfter { get; private set; }

			public AfterPathChangedEventArgs(ChangePathAfter changePathAfter)
			{
				ChangeAfter = changePathAfter;
			}
		}

		// переопределяем элемент отвечающий за реализацию textBox
		private class TextBoxMouseWheel : TextBox
		{
			/// <summary>
			/// Forwards wheel messages to the stored-paths combo box's handle, so wheel turns over
			/// the text box reach the combo; the cast assumes this box's parent is the user
			/// control.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				switch (m.Msg)
				{
					case WM_MOUSEWHEEL:
						SendMessage(((ucFileFolderDialog)Parent).cmbSavedPaths.Handle, m.Msg, m.WParam, m.LParam);
						m.Result = IntPtr.Zero;
						break;
					default:
						break;
				}
				base.WndProc(ref m);
			}
		}

		public const int WM_MOUSEWHEEL = 0x020A;

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		/// <summary>
		/// Makes the first click after focus select the whole path; the LostFocus handler resets
		/// it.
		/// </summary>
		private bool _pathFocused = false;
		/// <summary>
		/// Set on Return so the LostFocus that follows does not revert the text; that handler
		/// clears it.
		/// </summary>
		private bool _keyEnterWasDown = false;

		private List<string> _sPaths;
		/// <summary>
		/// Suppresses cmbSavedPaths_SelectedIndexChanged while the data source is rebound, which
		/// would otherwise look like a user picking a path.
		/// </summary>
		private bool _inUpdateLayout = false;
		/// <summary>
		/// Last committed path; the text goes back to it on cancel, or on focus loss without
		/// Return.
		/// </summary>
		private string _prevPath;
		private AutoCompleteProvider _autoComplete;

		public EventHandler<AfterPathChangedEventArgs> AfterPathChanged;
		public CancelEventHandler BeforePathChange;
		public EventHandler AfterEnter;
		public EventHandler AfterPathLostFocus;

		private Button cmdBrowse;
		private TextBoxMouseWheel txtPath;
		private ComboBox cmbSavedPaths;
		private PictureBox pbOpenList;
		private ToolTip toolTip1;
		private IContainer components = null;


		[DefaultValue(CheckChangeType.OnEnter)]
		public CheckChangeType CheckChange { get; set; }

		[DefaultValue(DialogType.Files)]
		public DialogType BrowserDialog { get; set; }
		public string InitialFolder { get; set; }

		public ucFileFolderDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The dialog's file name is written to filePath even when the user cancels, so callers
		/// must test the result.
		/// </summary>
		public bool TryChangeFilePath(string initialFolder, out string filePath)
		{
			bool res = false;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.InitialDirectory = initialFolder;

				res = dlg.ShowDialog(this.ParentForm) == DialogResult.OK;
				filePath = dlg.FileName;
			}
			return res;
		}

		public bool TryChangeFolderPath(string initialFolder, out string dirPath)
		{
			bool res = false;
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = initialFolder;

				res = dlg.ShowDialog(this.ParentForm) == DialogResult.OK;
				dirPath = dlg.SelectedPath;
			}
			return res;
		}

		public void CloseDropDown()
		{
			cmbSavedPaths.DroppedDown = false;
		}

		/// <summary>
		/// In folder mode an empty InitialFolder falls back to the current Path; file mode has no
		/// fallback. Setting txtPath.Text also raises TextChanged, so OnTextChange mode reports
		/// None before the commit.
		/// </summary>
		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			if (OnBeforePathChange(new CancelEventArgs())) return;

			string path;
			bool changed = false;

			// узнаем тип выборки
			if (BrowserDialog == DialogType.Files)
			{
				if (TryChangeFilePath(InitialFolder, out path))
				{
					changed = true;
				}
			}
			else
			{
				string initFolder = InitialFolder;

				if (string.IsNullOrEmpty(initFolder)) initFolder = Path;

				if (TryChangeFolderPath(initFolder, out path))
				{
					changed = true;
				}
			}

			if (changed)
			{
				txtPath.Text = path;
				// Choosing the already committed path stores nothing and raises no event.
				if (_prevPath == Path) return;

				FixPathChanged();
			}
		}

		/// <summary>
		/// A stored path is committed without an existence check and is not added to StoredPaths
		/// again. On cancel only the text goes back; the combo keeps its new selection.
		/// </summary>
		private void cmbSavedPaths_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_inUpdateLayout) return;

			if (txtPath.Text != (string)cmbSavedPaths.SelectedValue)
			{
				bool cancel = OnBeforePathChange(new CancelEventArgs());

				if (cancel)
				{
					txtPath.Text = _prevPath;
				}
				else
				{
					txtPath.Text = (string)cmbSavedPaths.SelectedValue;
					_prevPath = Path;

					OnAfterPathChanged(new AfterPathChangedEventArgs(ChangePathAfter.Ready));
				}
			}
			// иначе ничего
			// путь не изменился
		}

		private void ucFileFolderDialog_Load(object sender, EventArgs e)
		{
			_sPaths = new List<string>();

			InitStoredPaths();

			// In OnEnter mode, leaving the box without Return drops uncommitted typing by putting
			// back _prevPath.
			txtPath.LostFocus += (s, e2) =>
			{
				if (this.CheckChange == CheckChangeType.OnEnter)
				{
					if (_keyEnterWasDown == false)
					{
						if (txtPath.Text != _prevPath)
						{
							txtPath.Text = _prevPath;
						}
					}
					else
					{
						_keyEnterWasDown = false;
					}
				}

				// Запомнили, что не в фокусе
				this._pathFocused = false;
			};

			// The starting text becomes the baseline, so it is never reported as a change.
			_prevPath = Path;

			if (!string.IsNullOrEmpty(OpenListArrowTip))
			{
				toolTip1.SetToolTip(pbOpenList, OpenListArrowTip);
			}

			toolTip1.SetToolTip(cmdBrowse, "Выберите папку");
		}

		/// <summary>
		/// Setting DataSource to null first forces a rebind, because List&lt;string&gt; gives no
		/// change notifications. Any binding exception is swallowed.
		/// </summary>
		private void InitStoredPaths()
		{
			_inUpdateLayout = true;

			try
			{
				cmbSavedPaths.DataSource = null;
				cmbSavedPaths.DataSource = this.StoredPaths;
			}
			catch(Exception)
			{

			}
			finally
			{
				_inUpdateLayout = false;
			}
		}

		private void txtPath_TextChanged(object sender, EventArgs e)
		{
			if (this.CheckChange == CheckChangeType.OnTextChange)
			{
				OnAfterPathChanged(new AfterPathChangedEventArgs(ChangePathAfter.None));
			}
		}

		/// <summary>
		/// AfterEnter is raised only when Return does not commit (unchanged text, a cancel or a
		/// missing path), so a host can act on the current value anyway.
		/// </summary>
		private void txtPath_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (this.CheckChange == CheckChangeType.OnEnter)
				{
					if (!ChangePath())
					{
						OnAfterEnter(EventArgs.Empty);
					}

					_keyEnterWasDown = true;
				}
			}
		}

		/// <summary>
		/// Runs the same validation as Return; returns true only if the path was committed.
		/// </summary>
		public bool ChangePath(string path)
		{
			this.txtPath.Text = path;
			return ChangePath();
		}

		/// <summary>
		/// Order: apply PathReplacer, skip if the text equals _prevPath, ask BeforePathChange, then
		/// check existence. On a missing path the message is shown and _prevPath stays, but the
		/// text changes only if RestorePath finds a stored entry.
		/// </summary>
		private bool ChangePath()
		{
			if (PathReplacer.NeedToReplace(txtPath.Text))
			{
				txtPath.Text = PathReplacer.Replace(txtPath.Text);
			}

			if (_prevPath == txtPath.Text) return false;

			bool cancel = OnBeforePathChange(new CancelEventArgs());
			if (cancel)
			{
				txtPath.Text = _prevPath;

				return false;
			}

			// Проверяем введенный путь
			string checkingPath = txtPath.Text;

			ChangePathChecker checker = GetChecker();
			if (checker.IsExists(checkingPath))
			{
				FixPathChanged();
				return true;
			}
			// Если введенный путь не найден
			AK.WinForms.Messages.MsgBoxHelper.MsgExclam(checker.MsgIfNotExists);
			RestorePath();

			return false;
		}

		/// <summary>
		/// Returns a new checker on each call, chosen by the current BrowserDialog.
		/// </summary>
		public ChangePathChecker GetChecker()
		{
			return ChangePathChecker.GetChecker(this.BrowserDialog);
		}

		/// <summary>
		/// Restores the most recently added stored path, which need not be _prevPath. Example:
		/// stored [A, B], then A picked from the combo sets _prevPath to A, but a failed entry
		/// restores B.
		/// </summary>
		private void RestorePath()
		{
			// Если нет кнопки подпитки списка, то нет смысла восстановления 
			// (иначе нет списка)
			if (OpenListArrowVisible == false) return;

			if (this.StoredPaths.Count > 0)
			{
				txtPath.Text = this.StoredPaths[this.StoredPaths.Count - 1];
			}
		}

		/// <summary>
		/// The path is added to history only while the arrow is visible, since the list is
		/// reachable only through it.
		/// </summary>
		private void FixPathChanged()
		{
			if (OpenListArrowVisible)
			{
				HoldPath();
			}

			_prevPath = Path;
			OnAfterPathChanged(new AfterPathChangedEventArgs(ChangePathAfter.Ready));
		}

		private void pbOpenList_Click(object sender, EventArgs e)
		{
			cmbSavedPaths.DroppedDown = true;
		}

		protected virtual void OnAfterEnter(EventArgs e)
		{
			if (AfterEnter != null) AfterEnter(this, e);
		}

		/// <summary>
		/// Returns true when a handler set Cancel; with no handlers a change is never cancelled.
		/// </summary>
		protected virtual bool OnBeforePathChange(CancelEventArgs e)
		{
			if (BeforePathChange != null) BeforePathChange(this, e);

			return e.Cancel;
		}

		protected virtual void OnAfterPathChanged(AfterPathChangedEventArgs e)
		{
			if (AfterPathChanged != null) AfterPathChanged(this, e);
		}

		protected virtual void OnAfterPathLostFocus(EventArgs e)
		{
			if (AfterPathLostFocus != null) AfterPathLostFocus(this, e);
		}

		/// <summary>
		/// Setting this moves both the revert target and the baseline that ChangePath compares
		/// against.
		/// </summary>
		public string PrevPath { get => _prevPath; set => _prevPath = value; }

		public List<string> StoredPaths
		{
			get
			{
				return _sPaths;
			}
			set
			{
				_sPaths = value;
			}
		}

		private void txtPath_MouseClick(object sender, MouseEventArgs e)
		{
			if (!_pathFocused)
			{
				SelectPath();

				_pathFocused = true;
			}
			else
			{
			}
		}

		public void SelectPath()
		{
			txtPath.SelectionStart = 0;
			txtPath.SelectionLength = txtPath.Text.Length;
		}

		/// <summary>
		/// Duplicates are found by exact, case-sensitive string equality, so "C:\a" and "c:\a" are
		/// both stored.
		/// </summary>
		public void HoldPath()
		{
			if (!StoredPaths.Contains(this.Path))
			{
				StoredPaths.Add(this.Path);
			}
			InitStoredPaths();
		}

		/// <summary>
		/// The setter raises Ready only when the text differs, and skips BeforePathChange,
		/// validation, storing and the _prevPath update.
		/// </summary>
		public string Path
		{
			get
			{
				return this.txtPath.Text;
			}
			set
			{
				bool changed = false;
				if (value != txtPath.Text)
				{
					changed = true;
				}
				txtPath.Text = value;

				if (changed)
				{
					OnAfterPathChanged(new AfterPathChangedEventArgs(ChangePathAfter.Ready));
				}
			}
		}

		/// <summary>
		/// Also decides whether committed paths are stored and whether RestorePath does anything.
		/// </summary>
		[DefaultValue(true)]
		public bool OpenListArrowVisible
		{
			get
			{
				return this.pbOpenList.Visible;
			}
			set
			{
				this.pbOpenList.Visible = value;
			}
		}

		public string OpenListArrowTip { get; set; }

		/// <summary>
		/// A null value is ignored, keeping the current provider.
		/// </summary>
		public AutoCompleteProvider AutoComplete
		{
			set
			{
				if (value == null) return;

				_autoComplete = value;
				_autoComplete.SetAutoComplete(txtPath, true);
			}
			get
			{
				return _autoComplete;
			}
		}

		public ITextReplacer PathReplacer { get; set; }


		private void cmbSavedPaths_DropDownClosed(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Move must be allowed for a drop to be accepted at all; if it is and the payload has
		/// files, Copy is preferred when allowed. Example: a source allowing only Copy gets None.
		/// </summary>
		private void txtPath_DragOver(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				e.Effect = DragDropEffects.Move;

				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

				if (files.Length != 0)
				{
					if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
						e.Effect = DragDropEffects.Copy;
				}
			}
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Only the first dropped item is used, and it is placed in the box without committing it;
		/// in OnEnter mode it still needs Return.
		/// </summary>
		private void txtPath_DragDrop(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				return;
			}

			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (files.Length > 0)
			{
				txtPath.Text = files[0];
			}
		}

		private void txtPath_DoubleClick(object sender, EventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the child controls: the combo box is created hidden at the text box's location,
		/// and the arrow sits over the right end of the text box.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.cmdBrowse = new Button();
			this.txtPath = new TextBoxMouseWheel();
			this.cmbSavedPaths = new ComboBox();
			this.pbOpenList = new PictureBox();
			this.toolTip1 = new ToolTip(this.components);
			((ISupportInitialize)(this.pbOpenList)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.cmdBrowse.FlatStyle = FlatStyle.Popup;
			this.cmdBrowse.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.cmdBrowse.Location = new Point(379, 0);
			this.cmdBrowse.Margin = new Padding(4);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new Size(24, 19);
			this.cmdBrowse.TabIndex = 10;
			this.cmdBrowse.Text = "...";
			this.cmdBrowse.UseVisualStyleBackColor = true;
			this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
			// 
			// txtPath
			// 
			this.txtPath.AllowDrop = true;
			this.txtPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.txtPath.Location = new Point(0, 0);
			this.txtPath.Margin = new Padding(4, 5, 4, 5);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new Size(379, 20);
			this.txtPath.TabIndex = 0;
			this.txtPath.MouseClick += new MouseEventHandler(this.txtPath_MouseClick);
			this.txtPath.TextChanged += new EventHandler(this.txtPath_TextChanged);
			this.txtPath.DragDrop += new DragEventHandler(this.txtPath_DragDrop);
			this.txtPath.DragOver += new DragEventHandler(this.txtPath_DragOver);
			this.txtPath.DoubleClick += new EventHandler(this.txtPath_DoubleClick);
			this.txtPath.KeyDown += new KeyEventHandler(this.txtPath_KeyDown);
			// 
			// cmbSavedPaths
			// 
			this.cmbSavedPaths.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.cmbSavedPaths.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cmbSavedPaths.BackColor = SystemColors.Window;
			this.cmbSavedPaths.FormattingEnabled = true;
			this.cmbSavedPaths.Location = new Point(0, 0);
			this.cmbSavedPaths.Name = "cmbSavedPaths";
			this.cmbSavedPaths.Size = new Size(379, 21);
			this.cmbSavedPaths.TabIndex = 14;
			this.cmbSavedPaths.Visible = false;
			this.cmbSavedPaths.SelectedIndexChanged += new EventHandler(this.cmbSavedPaths_SelectedIndexChanged);
			this.cmbSavedPaths.DropDownClosed += new EventHandler(this.cmbSavedPaths_DropDownClosed);
			// 
			// pbOpenList
			// 
			this.pbOpenList.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.pbOpenList.BackColor = Color.White;
			this.pbOpenList.Image = Properties.Resources._1495631432_ic_arrow_drop_down_48px;
			this.pbOpenList.ImageLocation = "";
			this.pbOpenList.Location = new Point(360, 1);
			this.pbOpenList.Name = "pbOpenList";
			this.pbOpenList.Size = new Size(19, 16);
			this.pbOpenList.TabIndex = 16;
			this.pbOpenList.TabStop = false;
			this.pbOpenList.Click += new EventHandler(this.pbOpenList_Click);
			// 
			// ucFileFolderDialog
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pbOpenList);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.cmbSavedPaths);
			this.Controls.Add(this.cmdBrowse);
			this.Name = "ucFileFolderDialog";
			this.Size = new Size(404, 21);
			this.Load += new EventHandler(this.ucFileFolderDialog_Load);
			((ISupportInitialize)(this.pbOpenList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Any DialogType other than Files gets the folder checker.
		/// </summary>
		public abstract class ChangePathChecker
		{
			public static ChangePathChecker GetChecker(DialogType dt)
			{
				if (dt == DialogType.Files)
				{
					return new FilePathChecker();
				}
				else
				{
					return new FolderPathChecker();
				}
			}

			public abstract bool IsExists(string checkingPath);


			/// <summary>
			/// The message ChangePath shows when IsExists fails; each subclass constructor sets its
			/// own text.
			/// </summary>
			public virtual string MsgIfNotExists { get; set; }
		}

		private class FilePathChecker : ChangePathChecker
		{
			public FilePathChecker()
			{
				this.MsgIfNotExists = "Файла не существует!";
			}

			public override bool IsExists(string checkingPath)
			{
				return System.IO.File.Exists(checkingPath);
			}
		}

		public class FolderPathChecker : ChangePathChecker
		{
			public FolderPathChecker()
			{
				this.MsgIfNotExists = "Папки не существует!";
			}

			public override bool IsExists(string checkingPath)
			{
				return System.IO.Directory.Exists(checkingPath);
			}
		}
	}
}
