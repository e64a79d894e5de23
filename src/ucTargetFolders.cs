/*
 * Shows the target folders in a checkable, sortable grid, with buttons to add, edit and delete
 * folders, open a folder in the shell and manage tags, plus a filter by alias and by tag. On Load
 * the control reads all folder views from the folder service into _tFolderSource, the master list.
 * Every rebuild gives the grid either that list or a filtered copy of it, so the Checked flags
 * stay on the shared objects. Actualize binds an operation: its target folders are ticked by alias
 * and path, and later tick changes are written back to the operation's TargetFolders, with a
 * MoveOperation limited to one ticked folder. Mode decides which panels show, and changes reach
 * the owner through events and optional callbacks, while _inActualize and _inResetSelect stop
 * handlers from reacting to changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AK.Utility;
using AK.WinForms.Messages;
using AK.WinForms.Utility.ControlUtils;
using FilePageNavigator.Extensions;
using FilePageNavigator.Operations;
using AK.WinForms.Utility.UserControls;
using System.ComponentModel;
using FilePageNavigator.Utils;
using System.IO;
using System.Diagnostics;
using AK.WinForms.Utility.Sort;
using System.Drawing;
using FilePageNavigator.Properties;
using AK.Utility.ExpressionsExtensions;
using AK.Utility.PropertyNameExtensions;
using System.Linq.Expressions;

namespace FilePageNavigator
{
    public partial class ucTargetFolders : UserControl, IOperationActualizer,IReInitializer
    {
        public event EventHandler<ActualizerAfterChangeEventArgs> AfterChange;
        public event EventHandler<AfterDelEventArgs> AfterDelete;
        public event EventHandler<AfterEditEventArgs> AfterEdit;
        public event EventHandler<AfterAddEventArgs> AfterAdd;
        public event EventHandler<MoveToCurFolderPathEventArgs> MoveToCurFolderPath;
        public event EventHandler TabEvent;
        public event EventHandler AfterAddOrEditTag;
        public event EventHandler<AfterDelTagsEventArgs> AfterDelTags;

        /// <summary>
        /// Supplies the folder list (GetAllViews), persists edits (SaveChanges) and strips deleted
        /// tags from folders (DelTags).
        /// </summary>
        IFolderService _tFolderService = null;
        /// <summary>
        /// Master list of all folders; the grid shows this list or a filtered copy of it, so both
        /// hold the same objects and share their Checked state.
        /// </summary>
        List<TargetFolderView> _tFolderSource = null;
        string _startColName = null;
        ListSortDirection _startSortDir = ListSortDirection.Ascending;
        /// <summary>
        /// Operation set by Actualize and cleared by Reset; while it is null, tick changes in the
        /// grid are not written anywhere.
        /// </summary>
        OperationBase _operation = null;
        /// <summary>
        /// Consulted first on every user row delete; when its Handle returns true, the delete is
        /// left to it.
        /// </summary>
        DataGridUserDelRowHandler _folderHandler = null;
        /// <summary>
        /// In a MoveOperation, the one folder that stays ticked; each new tick unticks it and takes
        /// its place.
        /// </summary>
        TargetFolderView _lastSingleTargetFolderForMove = null;
        Action<TargetFolderView> _whenFolderChanged = null;
        Action<List<TargetFolderView>> _whenFoldersDelete = null;
        /// <summary>
        /// Set around the handler's own writes to the check cell, so that any nested
        /// AfterChangeSelect returns at once instead of reapplying the single-choice rule.
        /// </summary>
        bool _inResetSelect = false;
        /// <summary>
        /// Deletes rows through the folder service and raises AfterDelAndSaved, which rebuilds the
        /// grid and emits the delete events.
        /// </summary>
        LookupDelSaver<TargetFolder, TargetFolderView> _delSaver = null;
        bool _selectedInfoVisible = true;
        IFolderTagService _folderTagService = null;
        /// <summary>
        /// Actualize can run many times, so the drop-down handler is subscribed only on the first
        /// run in Operation mode.
        /// </summary>
        bool _isTagsSelectedItemsChangedHandlerSet = false;
        Mode _mode;
        /// <summary>
        /// True while code checks drop-down items itself, so the SelectedItemsChanged handler does
        /// not write those checks back into the operation.
        /// </summary>
        bool _inActualize = false;
        public ucTargetFolders()
        {
            // Load reads from _tFolderService, so a control built only by this constructor has no
            // service when it loads.
            InitializeComponent();
        }
        /// <summary>
        /// Builds a Usual-mode control with no tag service and no callbacks; Usual mode hides the
        /// tag button and the modifiers panel.
        /// </summary>
        public ucTargetFolders(IFolderService tFolderService, string startColName, ListSortDirection startSortDir):
            this(tFolderService,null,null,null,startColName,startSortDir,Mode.Usual)
        {
        }
        public ucTargetFolders(IFolderService tFolderService, IFolderTagService folderTagService, 
            Action<TargetFolderView> whenFolderChanged, Action<List<TargetFolderView>> whenFoldersDelete,
            string startColName, ListSortDirection startSortDir, Mode mode)
            : this()
        {
            this._tFolderService = tFolderService;
            this._folderTagService = folderTagService;
            // The delete saver is tied to the same folder service, so rows it deletes are also
            // removed from that service.
            this._delSaver = new LookupDelSaver<TargetFolder, TargetFolderView>(this._tFolderService);
            this._whenFolderChanged = whenFolderChanged;
            this._whenFoldersDelete = whenFoldersDelete;
            this._startColName = startColName;
            this._startSortDir = startSortDir;
            this._mode = mode;
        }
        
         private void ucFolders_Load(object sender, EventArgs e)
        {
            // The source must be bound before the layout, because IniFolderLayout finds its
            // columns by the bound property names.
            _tFolderSource = _tFolderService.GetAllViews();
            IniFolderSource();
            IniFolderLayout();
           
            // Keeps the bound operation's TargetFolders in step with the ticks; it returns early
            // while a reset is running or when no operation is bound.
            selGridTargetFolder.AfterChangeSelect += (s, e2) =>
            {
                if (_inResetSelect)
                    return;
                if (_operation == null)
                    return;
                // A MoveOperation accepts only one target folder, so this branch turns the check
                // column into a single choice.
                if (_operation.GetType() == typeof(MoveOperation) && selGridTargetFolder.GetCountAll() > 0)
                {
                    // Ticking all is undone: selection is reset and only the folder that was
                    // ticked before goes back on.
                    if (e2.IsAllSelected)
                    {
                        selGridTargetFolder.ResetSelection(_tFolderSource);
                        if (_lastSingleTargetFolderForMove != null)
                        {
                            var dr = selGridTargetFolder.DataGrid.Rows.Cast<DataGridViewRow>().Where(row => ((TargetFolderView)row.DataBoundItem)
                                .Equals(_lastSingleTargetFolderForMove)).FirstOrDefault();
                            if (dr != null)
                            {
                                _inResetSelect = true;
                                dr.Cells[0].Value = true;
                                _inResetSelect = false;
                            }
                        }
                    }
                    else
                    {
                        // Unticking the last folder leaves no remembered folder, so the next tick
                        // starts fresh.
                        if (selGridTargetFolder.GetCountSel() == 0)
                        {
                            _lastSingleTargetFolderForMove = null;
                        }
                        else
                        {
                            //режим одиночного выбора в операции перемещения
                            var dr =selGridTargetFolder.DataGrid.Rows.Cast<DataGridViewRow>().Where(row=> ( (TargetFolderView) row.DataBoundItem)
                                .Equals(_lastSingleTargetFolderForMove)).FirstOrDefault();
                            if (dr != null)
                            {
                                _inResetSelect = true;
                                dr.Cells[0].Value = false;
                                _inResetSelect = false;
                            }
                            DataGridViewRow drNew = selGridTargetFolder.DataGrid
                                .Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells[0].Value == true).FirstOrDefault();
                            _lastSingleTargetFolderForMove = (TargetFolderView)drNew.DataBoundItem;
                            // Folders hidden by the current filter are not rows in the grid, so
                            // checks on them are cleared in the master list as well.
                            if (_tFolderSource.Any(tf => tf.Checked && !tf.Equals(_lastSingleTargetFolderForMove)))
                            {
                                _tFolderSource.Where(tf => tf.Checked && !tf.Equals(_lastSingleTargetFolderForMove))
                                    .ToList().ForEach(tf => tf.Checked = false);
                            }
                        }
                    }
                }
                // TargetFolders is rebuilt from the master list, so it also counts ticked folders
                // that the filter currently hides.
                _operation.TargetFolders = _tFolderSource.Where(tf => tf.Checked).ToList();
                _operation.RefreshModifiersSpec();
                OnAfterChange(new ActualizerAfterChangeEventArgs());
            };
            // The grid starts with the colours for the unfocused state and swaps them as focus
            // comes and goes.
            selGridTargetFolder.DataGrid.SetNotFocusedSelectionColors();
            selGridTargetFolder.DataGrid.LostFocus += (s, e2) =>
            {
                selGridTargetFolder.DataGrid.SetNotFocusedSelectionColors();
            };
            selGridTargetFolder.DataGrid.GotFocus += (s, e3) =>
            {
                selGridTargetFolder.DataGrid.SetFocusedSelectionColors();
            };
            _folderHandler = new DataGridUserDelRowHandler(selGridTargetFolder.DataGrid,"папки");
            _delSaver.AfterDelAndSaved += (s, e2) =>
            {
                // The delete saver hands back the service's new source list; the field takes that
                // same list before the grid is rebuilt, so filters apply to the reduced list and a
                // folder added later is saved with it.
                _tFolderSource = (List<TargetFolderView>)e2.NewSource;
                ReInitFolderGridOnTags();
                EmitEvents(e2.DelItems);
                if (_mode == Mode.Lookup || _mode==Mode.Operation)
                {
                    SetTagsInfo();
                }
            };
            // Usual mode has no tag panels; Operation adds a tag filter drop-down next to the tag
            // label, and Lookup shows only the tag label across the panel.
            if (_mode == Mode.Usual)
            {
                pnModifiersTop.Visible = false;
                toolStripButtonTags.Visible = false;
            }
            else
            {
                switch (_mode)
                {
                    case Mode.Operation:
                        IniTags();
                        pnLookup.Dock = DockStyle.Right;
                        pnLookup.Visible = true;
                        pnOperation.Dock = DockStyle.Fill;
                        pnOperation.Visible = true;
                        break;
                    case Mode.Lookup:
                        pnLookup.Visible = true;
                        pnLookup.Dock = DockStyle.Fill;
                        break;
                }
                // The tag label follows the current row, but not during sorting or a source
                // rebuild, when the current row moves without the user choosing it.
                selGridTargetFolder.DataGrid.SelectionChanged += (s, e3) =>
                {
                    if (selGridTargetFolder.InSortMouseDown)
                        return;
                    if (selGridTargetFolder.InIniSource)
                        return;
                    if (selGridTargetFolder.InSort)
                        return;
                    SetTagsInfo();
                };
            }
            // The alias filter box is sized from the Alias column now and again each time that
            // column is resized.
            SetFilterWith(selGridTargetFolder.DataGrid.Columns[this.PropertyName(() => _tFolderSource.FirstOrDefault().Alias)]);
            selGridTargetFolder.DataGrid.ColumnWidthChanged += (s, e4) =>
            {
                var t = _tFolderSource.FirstOrDefault();

                if (e4.Column.Name == this.PropertyName(() => t.Alias))
                {
                    SetFilterWith(e4.Column);
                }
            };
        }

        /// <summary>
        /// Gives the filter box the width of row headers plus Alias column plus the Checked column
        /// when shown. Example: 24 + 120 + 20 = 164 pixels.
        /// </summary>
        private void SetFilterWith(DataGridViewColumn filterColumn)
        {
            ucCltxtWinFilterAlias.Width= selGridTargetFolder.DataGrid.RowHeadersWidth+filterColumn.Width + 
                (filterColumn.DataGridView.Columns["Checked"].Visible ? filterColumn.DataGridView.Columns["Checked"].Width : 0);
        }

        /// <summary>
        /// Joins all tags with the current folder's tag ids and shows their names comma-separated,
        /// in the tag service's order. Example: tags 1 "work" and 2 "old" with folder tags [2] give
        /// "old". Any exception, such as having no current row, leaves the label unchanged.
        /// </summary>
        private void SetTagsInfo()
        {
            try
            {
                TargetFolderView tfv = (TargetFolderView)selGridTargetFolder.DataGrid.CurrentRow.DataBoundItem;
                var tTags = _folderTagService.GetAllViewsReadOnly();
                var q = tTags.Join(tfv.Tags, tNames => tNames.Id, tId => tId, (tNames, tId) => tNames.Name);
                string tagsStr = StringHelper.GetJoinedString(",", q.ToArray());
                lblTagsInfo.Text = tagsStr;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Applies column widths and headers: the Checked column is 20 wide with an empty header,
        /// or hidden when SelectedInfoVisible is false. Alias is 120 wide and Path 150.
        /// </summary>
        private void IniFolderLayout()
        {
            GridLayout layout = new GridLayout(selGridTargetFolder.DataGrid);
            TargetFolderView tfv = new TargetFolderView();
            if (SelectedInfoVisible)
            {
                layout.GetColumnLayout(this.PropertyName(() => tfv.Checked)).SetWidth(20).SetHeaderText("");
            }
            else
                selGridTargetFolder.DataGrid.Columns[this.PropertyName(() => tfv.Checked)].Visible = false;
            layout.GetColumnLayout(this.PropertyName(() => tfv.Alias)).SetWidth(120).SetHeaderText("Короткое имя");
            layout.GetColumnLayout(this.PropertyName(() => tfv.Path)).SetWidth(150).SetHeaderText("Путь к папке");
            selGridTargetFolder.DataGrid.AllowUserToAddRows = false;
            selGridTargetFolder.DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            selGridTargetFolder.DataGrid.RowHeadersWidth = 24;
            // Only the column displayed first stays editable; every other column is made
            // read-only.
            try
            {
                foreach (DataGridViewColumn col in
                    selGridTargetFolder.DataGrid.Columns.Cast<DataGridViewColumn>().Where(
                    col => col.DisplayIndex != 0))
                {
                    col.ReadOnly = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs once, from Load, so the grid handlers below are attached a single time, while later
        /// rebuilds only rebind the data.
        /// </summary>
        private void IniFolderSource()
        {
            // The first binding uses Windows-style string sorting and the sort column and
            // direction given to the constructor.
            selGridTargetFolder.ReInitSource(_tFolderSource,StringSortType.Windows,_startColName,_startSortDir);
            selGridTargetFolder.DataGrid.DataError += (s2, e2) =>
            {
                e2.Cancel = true;
            };
            // The saver removes the folder, saves and rebuilds the grid through AfterDelAndSaved,
            // so the grid's own row removal is cancelled.
            selGridTargetFolder.DataGrid.UserDeletingRow += (s, e) =>
            {
                if (_folderHandler.Handle(e))
                    return;
                _delSaver.DelTargetFolderAndEmitEvents(selGridTargetFolder,e.Row,selGridTargetFolder.DataGrid.SelectedRows.Count);
                e.Cancel = true;
            };

            // A double-click on the check column only toggles the check and does not open the
            // editor.
            selGridTargetFolder.DataGrid.DoubleClick += (s, e2) =>
            {
                if (((DataGridView)s).CurrentCell != null && ((DataGridView)s).CurrentCell.ColumnIndex == 0)
                    return;
                EditFolder();
            };
            selGridTargetFolder.DataGrid.KeyDown += (s, e3) =>
            {
                if (e3.KeyCode == Keys.Return)
                {
                    selGridTargetFolder.HandleEnterKey(e3);
                }
            };
        }
        /// <summary>
        /// Fills the tag drop-down with (Id, Name) pairs from the tag service; the ids are what the
        /// filter and the operation's Tags compare against.
        /// </summary>
        private void IniTags()
        {
            var tList = _folderTagService.GetAllViewsReadOnly().Select(ft => new Tuple<int, string>
                (ft.Id, ft.Name));
            dropDownCheckList1.InitializeFromTuples(tList);
        }
        /// <summary>
        /// Opens the current folder's path with the shell when the directory exists, otherwise
        /// shows a message; exceptions such as having no current row are swallowed.
        /// </summary>
        private void toolStripButtonExplore_Click(object sender, EventArgs e)
        {
            try
            {
                string curFolderPath = ((TargetFolderView)selGridTargetFolder.DataGrid.CurrentRow.DataBoundItem).Path;
                if (Directory.Exists(curFolderPath))
                {
                    Process.Start(curFolderPath);
                }
                else
                {
                    MsgBoxHelper.MsgExclam(String.Format("Директория {0} не существует!", curFolderPath));
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Order of notification: the delete callback first, then AfterChange with reason
        /// DelFolders, then AfterDelete with the same list.
        /// </summary>
        private void EmitEvents(List<TargetFolderView> delFolders)
        {
            if (_whenFoldersDelete != null)
            {
                _whenFoldersDelete(delFolders);
            }
            OnAfterChange(new ActualizerAfterChangeEventArgs((int)TFReason.DelFolders));
            OnAfterDelete(new AfterDelEventArgs(delFolders));
        }
        public void ReInitialize()
        {
            // A card that shows a command rebuilds its tag list before the folders are reread, and
            // ticks the command's folders again on the new objects.
            if (_operation != null)
                RefreshFolderTagsFilterAfterAddOrEdit(_operation);
            // The reload makes new folder objects, so checks can only be restored after it and
            // must be matched by value.
            RefreshFolderSource();
            if (_operation != null)
                RestoreOperationCheckedFolders(_operation);
        }
        private void ReInitFolderGrid()
        {
            selGridTargetFolder.ReInitSource(_tFolderSource);
        }
        /// <summary>
        /// Builds one predicate that starts as true, then ANDs "has any selected tag" and "alias
        /// contains the text, ignoring case". Example: tags [3] and text "doc" keep alias "MyDocs"
        /// with tags [3,5] and drop "Docs" with tags [1].
        /// </summary>
        private void ReInitFolderGrid(List<int> tags, string aliasFilterText)
        {
            Expression<Func<TargetFolderView, bool>> tagsCond = t => true;
            if (tags.Count > 0)
            {
                Expression<Func<TargetFolderView, bool>> ac = tfv => tfv.Tags.Any(t => tags.Contains(t));
                tagsCond = tagsCond.And(ac);
            }
            if (!String.IsNullOrEmpty(aliasFilterText))
            {
                Expression<Func<TargetFolderView, bool>> ac = tfv => tfv.Alias.IndexOf(aliasFilterText, StringComparison.OrdinalIgnoreCase) > -1;
                tagsCond = tagsCond.And(ac);
            }
            // The filtered list holds the same objects as the master list, so ticks made on it are
            // seen by the master list.
            List<TargetFolderView> newTfvs = _tFolderSource.Where(tagsCond.Compile()).ToList();
            selGridTargetFolder.ReInitSource(newTfvs);
        }
        /// <summary>
        /// Rereads all folders from the service and rebuilds the filtered grid. The rebuilt objects
        /// carry no checks from the old ones, so callers that need ticks call
        /// RestoreOperationCheckedFolders afterwards.
        /// </summary>
        private void RefreshFolderSource()
        {
            _tFolderSource = _tFolderService.GetAllViews();
            ReInitFolderGridOnTags();
            // The layout is applied again after the rebinding.
            IniFolderLayout();
        }
        /// <summary>
        /// Binds an operation: resets the selection, ticks the operation's folders, and in
        /// Operation mode shows its tags in the drop-down and filters the grid by them.
        /// </summary>
        public void Actualize(OperationBase operation)
        {
            _operation = operation;
            selGridTargetFolder.ResetSelection(_tFolderSource);
            RestoreOperationCheckedFolders(operation);
            if (_mode == Mode.Operation)
            {
                try
                {
                    _inActualize = true;
                    // _inActualize stops the drop-down handler from writing these checks back into
                    // the operation while they are applied.
                    dropDownCheckList1.CheckItems(o => _operation.Tags.Contains((int)((DropDownCheckListItem)o).Value), true);
                    ReInitFolderGridOnTags();
                    if (!_isTagsSelectedItemsChangedHandlerSet)
                    {
                        // The handler reads the _operation field when it runs, not the operation
                        // passed now, so it always updates whichever operation is bound at that
                        // moment.
                        dropDownCheckList1.SelectedItemsChanged += (s2, e2) =>
                        {
                            if (_inActualize)
                                return;
                            ReInitFolderGridOnTags();
                            _operation.Tags = dropDownCheckList1.SelectedItems.Select(dl => (int)dl.Value).ToList();
                            SetTagsInfo();
                        };
                        _isTagsSelectedItemsChangedHandlerSet = true;
                    }
                }
                finally
                {
                    _inActualize = false;
                }
            }
        }
        /// <summary>
        /// Folders are matched by the (Alias, Path) pair rather than by reference, because the
        /// operation may hold objects from an earlier load. Every master-list folder equal to one
        /// of them gets ticked.
        /// </summary>
        private void RestoreOperationCheckedFolders(OperationBase operation)
        {
            _lastSingleTargetFolderForMove = null;
            if (operation.TargetFolders != null)
            {
                var q = _tFolderSource.Join(operation.TargetFolders, s => new { Alias=s.Alias,Path=s.Path },
                    tf=>new { Alias=tf.Alias,Path=tf.Path}, (s, tf) => s);
                foreach (var tf in q)
                {
                    tf.Checked = true;
                }
                selGridTargetFolder.RefreshSelectedInfo();
                // For a move the remembered single folder is the operation's first target folder,
                // which the single-choice rule later matches with Equals.
                if (_operation.GetType() == typeof(MoveOperation))
                {
                    _lastSingleTargetFolderForMove = operation.TargetFolders.FirstOrDefault();
                }
            }
        }
        /// <summary>
        /// Filters only when at least one tag is chosen or the alias filter has text; otherwise the
        /// grid gets the whole master list.
        /// </summary>
        private void ReInitFolderGridOnTags()
        {
            if (dropDownCheckList1.SelectedItems.Count() > 0 ||
                !String.IsNullOrEmpty(ucCltxtWinFilterAlias.FilterText))
            {
                ReInitFolderGrid(dropDownCheckList1.SelectedItems.Select(dl => (int)dl.Value).ToList(), ucCltxtWinFilterAlias.FilterText);
            }
            else
            {
                ReInitFolderGrid();
            }
        }
        /// <summary>
        /// Each On method raises its event only when it has subscribers.
        /// </summary>
        protected virtual void OnAfterDelete(AfterDelEventArgs e)
        {
            if (AfterDelete != null)
            {
                AfterDelete(this, e);
            }
        }
        protected virtual void OnAfterEdit(AfterEditEventArgs e)
        {
            if (AfterEdit != null)
            {
                AfterEdit(this, e);
            }
        }
        protected virtual void OnAfterAdd(AfterAddEventArgs e)
        {
            if (AfterAdd != null)
            {
                AfterAdd(this, e);
            }
        }
        protected virtual void OnAfterChange(ActualizerAfterChangeEventArgs e)
        {
            if (AfterChange != null)
            {
                AfterChange(this, e);
            }
        }
        protected virtual void OnTabEvent(EventArgs e)
        {
            if (TabEvent != null)
            {
                TabEvent(this, e);
            }
        }
        protected virtual void OnAfterAddOrEditTag(EventArgs e)
        {
            if (AfterAddOrEditTag != null)
            {
                AfterAddOrEditTag(this, e);
            }
        }
        protected virtual void OnAfterDelTags(AfterDelTagsEventArgs e)
        {
            if (AfterDelTags != null)
            {
                AfterDelTags(this, e);
            }
        }
        protected virtual void OnMoveToCurFolderPath(MoveToCurFolderPathEventArgs e)
        {
            if (MoveToCurFolderPath != null)
            {
                MoveToCurFolderPath(this, e);
            }
        }
        private void toolStripButtonEditFolder_Click(object sender, EventArgs e)
        {
            EditFolder();
        }
        /// <summary>
        /// frmFolder edits the current folder in place: OK keeps and saves the edit, and on cancel
        /// a changed object is restored from IniObj.
        /// </summary>
        private void EditFolder()
        {
            if (selGridTargetFolder.DataGrid.CurrentRow == null)
                return;
            TargetFolderView tfv = (TargetFolderView)selGridTargetFolder.DataGrid.CurrentRow.DataBoundItem;
            frmFolder frm = new frmFolder(tfv,_tFolderSource, _folderTagService);
            frm.Icon = ToolStripMenuItemHelper.GetIconFromImage(toolStripButtonEditFolder);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // FolderPathReplacer decides whether the entered path is rewritten before it is
                // saved.
                if (FolderPathReplacer.NeedToReplace(tfv.Path))
                {
                    tfv.Path = FolderPathReplacer.Replace(tfv.Path);
                 }
                // Saving comes before the rebuild, so the filter and the tag label see the stored
                // values.
                _tFolderService.SaveChanges();
                ReInitFolderGridOnTags();
                if (_mode == Mode.Lookup || _mode == Mode.Operation)
                {
                    SetTagsInfo();
                }
                if (_whenFolderChanged != null)
                {
                    _whenFolderChanged(tfv);
                }
                // Owners get AfterChange with reason EditFolder, then AfterEdit with the values
                // before the edit (IniObj) and the edited object.
                OnAfterChange(new ActualizerAfterChangeEventArgs((int)TFReason.EditFolder));
                OnAfterEdit(new AfterEditEventArgs(frm.IniObj, tfv));
            }
            else
            {
                if (frm.WasChanged())
                    ((TargetFolderView)selGridTargetFolder.DataGrid.CurrentRow.DataBoundItem).CopyPropertiesFrom(frm.IniObj);
            }
        }
        /// <summary>
        /// ActiveControl is set to null first so that setting the grid again is a real change; then
        /// both the grid control and its inner DataGrid take focus.
        /// </summary>
        public void SetFocus()
        {
            this.ActiveControl = null;
            this.ActiveControl=selGridTargetFolder;
            selGridTargetFolder.Focus();
            selGridTargetFolder.DataGrid.Focus();
        }
        /// <summary>
        /// With no operation bound, tick changes are no longer written back and tag edits are
        /// passed on through AfterAddOrEditTag.
        /// </summary>
        public void Reset()
        {
            _operation = null;
        }
        private void toolStripButtonAddFolder_Click(object sender, EventArgs e)
        {
            AddFolder(ToolStripMenuItemHelper.GetIconFromImage((ToolStripItem)sender));
        }
        private void AddFolder(Icon formIcon)
        {
            // The new folder starts with empty alias and path; ShowDialogAddNew returns the dialog
            // result and the folder to add.
            TargetFolderView tfv = new TargetFolderView() { Alias = String.Empty, Path = String.Empty };
            var result = frmFolder.ShowDialogAddNew(_tFolderSource, tfv, formIcon,_folderTagService);
            if (result.Item1 == DialogResult.OK)
            {
                if (FolderPathReplacer.NeedToReplace(result.Item2.Path))
                {
                    result.Item2.Path = FolderPathReplacer.Replace(result.Item2.Path);
                }
                // The folder is added to the master list before SaveChanges, so the save includes
                // it.
                _tFolderSource.Add(result.Item2);
                _tFolderService.SaveChanges();
                // A folder with tags triggers a full reload from the service; a folder without tags
                // is only re-filtered locally.
                if (result.Item2.Tags.Count == 0)
                {
                    ReInitFolderGridOnTags();
                }
                else
                {
                    RefreshFolderSource();
                }
                // AfterAdd is raised before the tag label is refreshed.
                OnAfterAdd(new AfterAddEventArgs(result.Item2));
                if (_mode == Mode.Lookup || _mode == Mode.Operation)
                {
                    SetTagsInfo();
                }
            }
        }
        private void toolStripButtonDelFolders_Click(object sender, EventArgs e)
        {
            // The selected count is taken once and passed unchanged with every row to the delete
            // saver.
            int selCount =  selGridTargetFolder.DataGrid.SelectedRows.Count;
            if (selCount == 0)
                return;
            if (MsgBoxHelper.QuestionAreYouReallyYesNo("удалить выбранные папки") == DialogResult.No)
                return;
            foreach (DataGridViewRow selRow in selGridTargetFolder.DataGrid.SelectedRows)
            {
                _delSaver.DelTargetFolderAndEmitEvents(selGridTargetFolder, selRow,selCount);
            }
        }
         /// <summary>
         /// The getter is private and is read only by IniFolderLayout, so a new value shows on the
         /// Checked column at the next layout pass, such as on Load or a source reload.
         /// </summary>
         public bool SelectedInfoVisible
        {
            private get { return _selectedInfoVisible; }
            set
            {
                _selectedInfoVisible=value;
                selGridTargetFolder.SelectedInfoVisible = _selectedInfoVisible;
            }
        }
        public ITextReplacer FolderPathReplacer { get; set; }
        /// <summary>
        /// Applies a folder change made elsewhere to this control's list: Delete, Update or Add.
        /// </summary>
        public void EditObject(object iniObj, object curObj, ucContainer.EditType et)
        {
            switch (et)
            {
                case ucContainer.EditType.Delete:
                    List<TargetFolderView> delObjs = (List<TargetFolderView>)iniObj;
                    // Deleted folders are matched by (Path, Alias) and removed from the master
                    // list only; the grid is not rebuilt in this branch.
                    var q = _tFolderSource.Join(delObjs, r => new { Path=r.Path, Alias=r.Alias }, fd => new { Path=fd.Path, Alias=fd.Alias }, (r, fd) => r);
                    foreach (TargetFolderView tav in q.ToList())
                    {
                        _tFolderSource.Remove(tav);
                    }
                    break;
                case ucContainer.EditType.Update:
                    TargetFolderView iniFolder = (TargetFolderView)iniObj;
                    TargetFolderView curFolder = (TargetFolderView)curObj;
                    // Tag lists are compared after sorting, so [2,1] and [1,2] count as equal; a
                    // real tag change rereads everything because it can change which folders pass
                    // the tag filter.
                    if (!iniFolder.Tags.OrderBy(i => i).SequenceEqual(curFolder.Tags.OrderBy(i => i)))
                    {
                        RefreshFolderSource();
                    }
                    else
                    {
                        // With the same tags, only the matching row's Alias and Path cells are
                        // overwritten, and the grid is not rebuilt.
                        DataGridViewRow dr = selGridTargetFolder.DataGrid.Rows.Cast<DataGridViewRow>().Where(row => ((TargetFolderView)row.DataBoundItem).Equals(iniFolder)).FirstOrDefault();
                        if (dr != null)
                        {
                            dr.Cells[this.PropertyName(() => iniFolder.Alias)].Value = curFolder.Alias;
                            dr.Cells[this.PropertyName(() => iniFolder.Path)].Value = curFolder.Path;
                        }
                    }
                    break;
                case ucContainer.EditType.Add:
                    _tFolderSource.Add((TargetFolderView)curObj);
                    ReInitFolderGridOnTags();
                    break;
            }
            
        }
        public Tuple<DataGridViewColumn, ListSortDirection> GetSortedColumnAndOrder()
        {
            return selGridTargetFolder.GetSortedColumnAndOrder();
        }
        /// <summary>
        /// Tab from the grid moves focus to the main tool strip and raises TabEvent; Tab from the
        /// alias filter goes to the grid. Both cases consume the key, and any other key goes to the
        /// base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (this.ActiveControl.Equals(selGridTargetFolder))
                {
                    this.ActiveControl = null;
                    this.ActiveControl = toolStrip2;
                    OnTabEvent(EventArgs.Empty);
                    return true;
                }
                if (ActiveControl.Equals(ucCltxtWinFilterAlias))
                {
                    this.ActiveControl = null;
                    this.ActiveControl = selGridTargetFolder;
                    selGridTargetFolder.Focus();
                    selGridTargetFolder.DataGrid.Focus();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            dropDownCheckList1.DroppedDown = true;
        }

        private void toolStripButtonTags_Click(object sender, EventArgs e)
        {
            Icon icon = ToolStripMenuItemHelper.GetIconFromImage((ToolStripItem)sender);
            // Opens the tag editor grid, sorted by Name ascending, in a modal lookup form, and
            // reacts to its add, edit and delete events.
            DynPlaceableSelGridControlFolder dpcSGF = new DynPlaceableSelGridControlFolder(this._folderTagService,
                "Name", ListSortDirection.Ascending, new FormFolderTagModifier(icon,this._folderTagService));
            dpcSGF.SelectedInfoVisible = false;
            dpcSGF.AfterAddFolderTag += (s, e2) =>
            {
                AfterAddOrEditFolderTagHandler();
            };
            dpcSGF.AfterEditFolderTag += (s, e2) =>
            {
                // After a tag edit the label is refreshed so that renamed tags show their new
                // names.
                AfterAddOrEditFolderTagHandler();
                if (_mode == Mode.Lookup || _mode == Mode.Operation)
                {
                    SetTagsInfo();
                }
            };
            dpcSGF.AfterDelFolderTags += (s, e2) =>
            {
                // The deleted tag ids are first removed from the folders in the service; without
                // an operation the list is then reloaded and the owner is told, and with one the
                // tag filter is rebuilt.
                _tFolderService.DelTags(e2.DelFolders.Select(tfv=>tfv.Id));
                if (_operation == null)
                {
                    RefreshFolderSource();
                    OnAfterDelTags(new AfterDelTagsEventArgs(e2.DelFolders));
                    if (_mode == Mode.Lookup || _mode == Mode.Operation)
                    {
                        SetTagsInfo();
                    }
                }
                else
                    RefreshFolderTagsFilterAfterDelete(_operation, e2.DelFolders);
            };
            frmLookup frm = new frmLookup();
            frm.Text = "Теги";
            frm.Icon = icon;
            frm.AddLookupControl(dpcSGF);
            frm.ShowDialog();
        }
        /// <summary>
        /// With no operation the owner is told to refresh; with one, this control rebuilds its own
        /// tag drop-down.
        /// </summary>
        private void AfterAddOrEditFolderTagHandler()
        {
            if (_operation == null)
            {
                OnAfterAddOrEditTag(EventArgs.Empty);
            }
            else
                RefreshFolderTagsFilterAfterAddOrEdit(_operation);
        }
        /// <summary>
        /// Rebuilds the drop-down, drops the deleted ids from the operation's Tags, re-checks the
        /// remaining ones, then reloads the folders and restores the ticks. Example: oper.Tags
        /// [1,4] with deleted tags [4,7] becomes [1], and the drop-down text is updated.
        /// </summary>
        public void RefreshFolderTagsFilterAfterDelete(OperationBase oper, IEnumerable<FolderTagView> delFolders)
        {
            IniTags();
            bool checkedCountDrop = false;
            foreach (var tId in delFolders.Select(tfv => tfv.Id))
            {
                if (oper.Tags.Contains(tId))
                {
                    oper.Tags.Remove(tId);
                    checkedCountDrop = true;
                }
            }
            try
            {
                _inActualize = true;
                dropDownCheckList1.CheckItems(o => oper.Tags.Contains((int)((DropDownCheckListItem)o).Value),
                    false);
                if (checkedCountDrop)
                {
                    dropDownCheckList1.UpdateText();
                }
                RefreshFolderSource();
                RestoreOperationCheckedFolders(oper);
            }
            finally
            {
                _inActualize = false;
            }
        }
        /// <summary>
        /// Rebuilds the drop-down from the tag service and checks the operation's tags again on it;
        /// when the operation has no Tags list, the drop-down is only rebuilt.
        /// </summary>
        public void RefreshFolderTagsFilterAfterAddOrEdit(OperationBase oper)
        {
            IniTags();
            if (oper.Tags == null)
                return;
            try
            {
                _inActualize = true;
                dropDownCheckList1.CheckItems(o => oper.Tags.Contains((int)((DropDownCheckListItem)o).Value), true);
            }
            finally
            {
                _inActualize = false;
            }
        }

        /// <summary>
        /// Any change to the alias filter text rebuilds the grid, with the current tag choice also
        /// applied.
        /// </summary>
        private void ucCltxtWinFilterAlias_Filter(object sender, ucCleansableTextBox.FilterItemsArgs e)
        {
            ReInitFolderGridOnTags();
        }

        private void lblTagsInfo_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the current folder's path to MoveToCurFolderPath subscribers; with no current
        /// folder nothing is raised.
        /// </summary>
        private void toolStripButtonMoveToCurFolderPath_Click(object sender, EventArgs e)
        {
            TargetFolderView curFolder = selGridTargetFolder.GetCurrentObject();
            if (curFolder != null)
            {
                OnMoveToCurFolderPath(new MoveToCurFolderPathEventArgs(curFolder.Path));
            }
        }
        #region Nested types
        /// <summary>
        /// Cast to int and passed in ActualizerAfterChangeEventArgs to tell owners why the list
        /// changed.
        /// </summary>
        public enum TFReason
        { 
            ChecksChanged,
            DelFolders,
            EditFolder
        }
        /// <summary>
        /// Usual hides tag features; Operation shows the tag filter and the tag label; Lookup shows
        /// only the tag label.
        /// </summary>
        public enum Mode
        {
            Usual,
            Operation,
            Lookup
        }
        /// <summary>
        /// Carries the folder just added to the master list and saved.
        /// </summary>
        public class AfterAddEventArgs : EventArgs
        {
            TargetFolderView _newObj;
            public AfterAddEventArgs(TargetFolderView newObj)
            {
                NewObj = newObj;
            }
            public TargetFolderView NewObj
            {
                get
                { return _newObj; }
                private set
                { _newObj = value; }
            }
        }
        /// <summary>
        /// Carries the folders removed by the delete saver.
        /// </summary>
        public class AfterDelEventArgs : EventArgs 
        {
            List<TargetFolderView> _targetsToDel;
            public AfterDelEventArgs(List<TargetFolderView> targetDelsFolders)
            {
                TargetDelsFolders = targetDelsFolders;
            }
            public List<TargetFolderView> TargetDelsFolders
            {
                get
                { return _targetsToDel; }
                private set
                { _targetsToDel=value; }
            }
        }
        /// <summary>
        /// IniObj holds the values from before the edit and CurObj the edited folder, which is the
        /// same object as in the grid.
        /// </summary>
        public class AfterEditEventArgs : EventArgs
        {
            TargetFolderView _iniObj;
            TargetFolderView _curObj;
            public AfterEditEventArgs(TargetFolderView iniObj, TargetFolderView curObj)
            {
                IniObj = iniObj;
                CurObj = curObj;
            }
            public TargetFolderView IniObj
            {
                get
                { return _iniObj; }
                private set
                { _iniObj = value; }
            }
            public TargetFolderView CurObj
            {
                get
                { return _curObj; }
                private set
                { _curObj = value; }
            }
        }
        /// <summary>
        /// Carries the deleted tag views, not folders, despite the DelFolders name.
        /// </summary>
        public class AfterDelTagsEventArgs : EventArgs
        {
            IEnumerable<FolderTagView> _targetsToDel;
            public AfterDelTagsEventArgs(IEnumerable<FolderTagView> delFolders)
            {
                DelFolders = delFolders;
            }
            public IEnumerable<FolderTagView> DelFolders
            {
                get
                { return _targetsToDel; }
                private set
                { _targetsToDel = value; }
            }
        }
        /// <summary>
        /// Carries the chosen folder's path; MoveResult can be set by handlers and is not read by
        /// this control.
        /// </summary>
        public class MoveToCurFolderPathEventArgs : EventArgs
        {
            string _curFolderPath;
            bool _moveResult;
            public MoveToCurFolderPathEventArgs(string curFolderPath)
            {
                CurFolderPath = curFolderPath;
            }
            public string CurFolderPath
            {
                get { return _curFolderPath; }
                private set { _curFolderPath = value; }
            }
            public bool MoveResult
            {
                get { return _moveResult; }
                set { _moveResult = value; }
            }
        }
        #endregion
    }
}
