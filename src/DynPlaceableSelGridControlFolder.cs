/*
 * A grid control lists folder tags and lets the user add, edit and delete them. On load it reads
 * all tag views from the service and binds them sorted by the start column and direction. Add and
 * edit go through an IFolderTagModifier, which is a dialog by default. After the user confirms,
 * the control saves through the service and raises AfterAddFolderTag or AfterEditFolderTag.
 * Deletes, whether from the Delete key or from Delete(), go through the LookupDelSaver. Its
 * AfterDelAndSaved handler replaces the held list, rebuilds the grid and raises
 * AfterDelFolderTags.
 */
using AK.Utility;
using AK.WinForms.Messages;
using AK.WinForms.Utility.ControlUtils;
using AK.WinForms.Utility.Sort;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static AK.Utility.PropertyNameExtensions.PropertyNameExtensions;

namespace FilePageNavigator {
    public class DynPlaceableSelGridControlFolder: DynPlaceableSelGridControlFolderTagBase, IDynPlaceableCRUD {

        public class AfterDelFoldersEventArgs: EventArgs {
            public AfterDelFoldersEventArgs(List<FolderTagView> delFolders) {
                DelFolders = delFolders;
            }
            public List<FolderTagView> DelFolders { get; set; }
        }

        public class AfterEditFolderEventArgs: EventArgs {
            public AfterEditFolderEventArgs(FolderTag ft) {
                Tag = ft;
            }
            public FolderTag Tag { get; set; }
        }

        public event EventHandler<AfterEditFolderEventArgs> AfterEditFolderTag;
        public event EventHandler<AfterDelFoldersEventArgs> AfterDelFolderTags;
        public event EventHandler<AfterEditFolderEventArgs> AfterAddFolderTag;

        private string _startColName;
        private ListSortDirection _startSortDir;

        private IFolderTagService _ftService;
        /// <summary>
        /// Rows the grid is built from. Add appends to this list and the saver's delete handler
        /// replaces it, and each is followed by ReInitGrid.
        /// </summary>
        private List<FolderTagView> _tFolderSource; // org object

        private LookupDelSaver<FolderTag, FolderTagView> _delSaver;
        private DataGridUserDelRowHandler _delHandler;

        private IFolderTagModifier _modifier;

        /// <summary>
        /// Uses the dialog-based FormFolderTagModifier over the same service.
        /// </summary>
        public DynPlaceableSelGridControlFolder(IFolderTagService ftService, string startColName, ListSortDirection startSortDir):
            this(ftService, startColName, startSortDir, new FormFolderTagModifier(ftService)) {
        }

        public DynPlaceableSelGridControlFolder(IFolderTagService ftService, string startColName, ListSortDirection startSortDir, IFolderTagModifier modifier) {
            _ftService = ftService;

            _delSaver = new LookupDelSaver<FolderTag, FolderTagView>(_ftService);
            _startColName = startColName;
            _startSortDir = startSortDir;

            _modifier = modifier;
        }

        /// <summary>
        /// The source must be loaded before IniSource binds it and IniLayout reads its columns. The
        /// delete handler is created after IniSource attaches the UserDeletingRow handler that uses
        /// it; this works because that handler only runs on later user input.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            _tFolderSource = _ftService.GetAllViews();
            IniSource();
            IniLayout();

            _delHandler = new DataGridUserDelRowHandler(DataGrid, "теги");

            _delSaver.AfterDelAndSaved += (s, e2) => {
                _tFolderSource = (List<FolderTagView>)e2.NewSource;
                ReInitGrid();
                EmitDelEvents(e2.DelItems);
            };

            base.OnLoad(e);
        }

        private void DynPlaceableSelGridControlFolder_Load(object sender, EventArgs e) {

        }

        public override void IniLayout() {
            var cl = new GridLayout(DataGrid);

            // wiv only names FolderTagView properties in the lambdas below, and it is null when
            // the list is empty.
            var wiv = _tFolderSource.FirstOrDefault();
            // With selection info shown, the Checked column becomes an unlabeled 20-pixel checkbox
            // column; otherwise it is hidden.
            if(SelectedInfoVisible) {
                cl.GetColumnLayout(() => wiv.Checked).SetWidth(20).SetHeaderText("");
            } else {
                DataGrid.Columns[this.PropertyName(() => wiv.Checked)].Visible = false;
            }

            DataGrid.Columns[this.PropertyName(() => wiv.Id)].Visible = false;
            DataGrid.Columns[this.PropertyName(() => wiv.Name)].HeaderText = "Имя";

            base.IniLayout();
        }

        private void IniSource() {
            this.ReInitSource(_tFolderSource, StringSortType.OrdinalIgnoreCase, _startColName, _startSortDir);

            // When _delHandler.Handle returns true, the event is left as Handle set it. Otherwise
            // the row goes to the saver with the number of selected rows, and the grid's own
            // removal is cancelled because the saver's handler rebuilds the grid from the new
            // source.
            DataGrid.UserDeletingRow += (s, e) => {
                if(_delHandler.Handle(e)) return;

                _delSaver.DelTargetFolderAndEmitEvents(this, e.Row, DataGrid.SelectedRows.Count);

                e.Cancel = true;
            };

            DataGrid.DoubleClick += (s, e2) => {
                // Double-clicking the checkbox column only ticks it and does not open the editor. An
                // empty grid has no current cell, and Edit then finds no row.
                if(DataGrid.CurrentCell?.ColumnIndex == 0) return; // чекбокс
                Edit();
            };
        }

        private void EmitDelEvents(List<FolderTagView> delFolders) {
            OnAfterDelFolderTags(new AfterDelFoldersEventArgs(delFolders));
        }

        public void Edit() {
            var ftv = GetCurrentObject();
            if(ftv == null) return;

            Edit(ftv);
        }

        /// <summary>
        /// Does nothing with no selection or if the user answers no. Each selected row is passed
        /// with the same total count, delCount.
        /// </summary>
        public void Delete() {
            var delCount = DataGrid.SelectedRows.Count;

            if(delCount == 0) return;

            if(MsgBoxHelper.QuestionAreYouReallyYesNo("удалить выбранные теги") == DialogResult.No) return;

            foreach(DataGridViewRow row in DataGrid.SelectedRows) {
                _delSaver.DelTargetFolderAndEmitEvents(this, row, delCount);
            }
        }

        /// <summary>
        /// Item1 of the modifier's result tells whether the user confirmed, and only then are
        /// changes saved. The default modifier renames the same object, so the grid is only
        /// repainted, not rebound, and the event carries edObj itself.
        /// </summary>
        public void Edit(FolderTag edObj) {
            var res = _modifier.Edit(edObj);

            if(res.Item1) {
                _ftService.SaveChanges();
                DataGrid.Refresh();
                OnAfterEditFolderTag(new AfterEditFolderEventArgs(edObj));
            }
        }
        /// <summary>
        /// A new tag starts with an empty name. On confirm it gets an id from the service, and a
        /// view with only Id and Name is appended to the grid list before saving; the grid is then
        /// rebuilt.
        /// </summary>
        public void Add() {
            var res = _modifier.Add(new FolderTag { Name = string.Empty });

            if(res.Item1) {
                res.Item2.Id = _ftService.GetNewId();

                _tFolderSource.Add(new FolderTagView { Id = res.Item2.Id, Name = res.Item2.Name });
                _ftService.SaveChanges();

                ReInitGrid();
                OnAfterAddFolderTag(new AfterEditFolderEventArgs(res.Item2));
            }
        }

        /// <summary>
        /// Rebinds without the start column and direction that IniSource passes.
        /// </summary>
        private void ReInitGrid() {
            this.ReInitSource(_tFolderSource);
        }
        protected virtual void OnAfterAddFolderTag(AfterEditFolderEventArgs e) {
            AfterAddFolderTag?.Invoke(this, e);
        }

        protected virtual void OnAfterEditFolderTag(AfterEditFolderEventArgs e) {
            AfterEditFolderTag?.Invoke(this, e);
        }
        protected virtual void OnAfterDelFolderTags(AfterDelFoldersEventArgs e) {
            AfterDelFolderTags?.Invoke(this, e);
        }


        private void InitializeComponent() {
            SuspendLayout();
            // DynPlaceableSelGridControlFolder
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "DynPlaceableSelGridControlFolder";
            Load += DynPlaceableSelGridControlFolder_Load;
            ResumeLayout(false);

        }
    }
}
