/*
 * Drives a folder explorer window that shows the files of one folder in a grid, keeps a grid of
 * pending file operations, and hosts a container of operation controls whose target folders those
 * operations use. The constructor builds and wires everything in a fixed order: controls first,
 * then navigation, the starting folder, path-change guards, services, the operation container, the
 * per-type after-selection actions and the file-grid helpers. Edits to target folders reach the
 * pending operations through the callbacks handed to the container, which change each operation's
 * TargetFolders and refresh its modifier text. MakeFilesInfo builds the size summary under the
 * file grid. If a selected file is no longer on disk, it removes that row through SyncFileDelete
 * and shows a popup next to the grid.
 */
using AK.Data;
using AK.Utility;
using AK.Utility.Threading;
using AK.WinForms.Messages;
using AK.WinForms.Utility.FormHelpers;
using AK.WinForms.Utility.UserControls;
using FilePageNavigator.Common;
using FilePageNavigator.Extensions;
using FilePageNavigator.FileIconStores;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using FilePageNavigator.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class frmDirExplorer : Form
    {
        private const string OPENED_FILES_FILTER_CORE = "фильтр по открывавшимся файлам"; 

        /// <summary>
        /// File rows of the shown folder. GetCheckedFilesInfo enumerates it and SyncFileDelete
        /// removes from it. SyncFileDelete has no null check, so this must be set before a missing
        /// file can be detected.
        /// </summary>
        FileIconStore _source = null;
        IBindingListFactory<FileIconView> _bindingListFactory = null;

        /// <summary>
        /// Supplies one image dictionary per ImageSizeMode. The constructor takes the dictionary
        /// for the current mode only after that mode is set.
        /// </summary>
        ImagesDictFactoryHolder _dictHolder = new ImagesDictFactoryHolder();
        ImagesConcDictionary _curImagesDict = null;
        /// <summary>
        /// Optional second holder of the file rows. SyncFileDelete removes a vanished file from it
        /// only when it is not null.
        /// </summary>
        FileIconStoreHolder _fisHolder = null;
        // Only names a property of the file rows; never dereferenced.
        FileIconView defFileIcon = null;

        ConfirmType DefConfirmType = ConfirmType.NoCheckError;

        /// <summary>
        /// The three services come from the constructor and are handed on to the operation control
        /// factory in InitContainer. They must therefore be assigned before that call.
        /// </summary>
        private IFolderService _targetFolderService = null;
        private IFolderService _favorFolderService = null;
        private IFolderTagService _folderTagService = null;
        
        /// <summary>
        /// Maps an operation type to the action run after files are selected for it. The
        /// constructor registers FixFilesToDelete for move, delete and copy-delete, and any other
        /// operation type has no entry.
        /// </summary>
        private Dictionary<Type, Action<OperationBase, HashSet<string>>> _operActionsAfterFileSelect;
 
        private ucContainer _ucContainer = null;

        private DataGridUserDelRowHandler _operHandler = null;

        private CancellationTokenSource _cts = null;
        private CancellationTokenSource _ctsRefreshFiles = null;

        bool _inNewOperation = false;
        /// <summary>
        /// Set to true only around the currency-manager refresh in SyncFileDelete, so code that
        /// reacts to selection changes can tell that refresh apart from a user action.
        /// </summary>
        bool _inResetSelect = false;
        bool _inClearSelection = false;
        bool _isFirstOper = false;
        bool _isLoading = true; 

        private PopupForm PopupPanel;

        int _lastFileRowIndex = int.MinValue;
        int _lastFileColIndex = int.MinValue;

        TextBox _txtLog = null;

        bool _afterApply = false;
        bool _inCheckedViewChange = false;
        /// <summary>
        /// Holds the Detail and Thumbnail view buttons, which the constructor adds in that order.
        /// </summary>
        private List<ToolStripButton> _checkedToolStripViewList = new List<ToolStripButton>();

        /// <summary>
        /// Captured from the constructor's synchronization context and passed to GroupFilesOpener.
        /// For this reason the form has to be created on the UI thread, where such a context
        /// exists.
        /// </summary>
        private TaskScheduler _uiScheduler;

        private StatHolder _statHolder;
        private GroupFilesOpener _groupFilesOpener;
        private OpenedFilesManager _openedFilesManager;

        /// <summary>
        /// Built in the constructor from the file grid, a selector that reads each row's file name,
        /// the grid's default row background and yellow as the second color.
        /// </summary>
        DataGridPropsDepend _dataGridPropsDepend;

        bool _firstInitFileSorce=true;

        ApplyState _applyState;
        ImageSizeMode _imageSizeMode;

        bool _flJpgTaskWasFinished = true;
        bool _flHtmlTaskWasFinished = true;
        bool _cancelThumbnailByHand = false;

        Queue<TaskContinuationHelper> _jpgTaskHelperQueue = new Queue<TaskContinuationHelper>();

        private readonly object _locker = new object();
        ManualResetEventSlim _allTaskImageWasIni = new ManualResetEventSlim(false);

        bool _signal;
        bool _refreshCancelSignal = false;

        FolderPathReplacer _pathReplacer;
        /// <summary>
        /// Drives the back and forward split buttons. It moves through history by calling
        /// ChangePath on the folder box, and only after CanChangePath allows it.
        /// </summary>
        NavButtonsHistoryMediator navMediator;
        private string _curAppliedDirPath;

        private List<DataGridViewRow> _rowsBuffer;
        private string _bufferText;
        private int _bufferIndex;
        private string _bufferName;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Panel pnBottom;
        private System.Windows.Forms.Panel pnFiles;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnModify;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonNewOperation;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemMove;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDel;
        private System.Windows.Forms.Panel pnOperations;
        private System.Windows.Forms.DataGridView dgvOperation;
        private System.Windows.Forms.Panel pnModifiers;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ToolStripButton toolStripButtonApply;
        private System.Windows.Forms.Panel pnLeftSpread;
        private ucFileFolderDialog ucFolderDlgSource;
        private System.Windows.Forms.Panel pnTopSpread;
        private SelGridControlFileIcon selGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStripOper;
        private System.Windows.Forms.ToolStripStatusLabel resultStatusLabel;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditOper;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.ToolStripButton toolStripButtonLog;
        private System.Windows.Forms.ToolStripButton toolStripButtonCancel;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowFavor;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddCurToFavor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button cmdShowFavor;
        private ComboBoxSmart cmbFavors;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowTargets;
        private System.Windows.Forms.ToolStripButton toolStripButtonThumbnail;
        private System.Windows.Forms.ToolStripButton toolStripButtonDetail;
        private System.Windows.Forms.ToolStripButton toolStripButtonCancelThumbnail;
        private System.Windows.Forms.ToolTip toolTip1;
        private ucCleansableFilterTextBox ucCltxtWinFilterFileName;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyDel;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonGroupRename;
        private System.Windows.Forms.ToolStripButton toolStripButtonOneFileRename;
        private System.Windows.Forms.ToolStripButton toolStripButtonGroupOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonNavBack;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonNavForward;
        private System.Windows.Forms.ToolStripButton toolStripButtonFixCommands;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowStat;
        private System.Windows.Forms.ToolStripButton toolStripButtonExplore;
        private System.Windows.Forms.Panel pnSelGridBottom;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowStatFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label3;
        private ComboBoxSmart2 cmbOpenDateType;
        private System.Windows.Forms.ToolStripStatusLabel operStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar operFilesProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel operFilesStatusLabel;

        public frmDirExplorer(IFolderService tFolderService, IFolderService favorFolderService, 
                              IFolderTagService folderTagService, IBindingListFactory<FileIconView> bindingListFactory)
        {
            // Runs first because every control field used below is created here.
            InitializeComponent();

            _checkedToolStripViewList.Add(toolStripButtonDetail);
            _checkedToolStripViewList.Add(toolStripButtonThumbnail);
            
            // SetImageViewButton and GetDict both read the mode, so it must be set before either
            // call.
            _imageSizeMode = ImageSizeMode.Small;

            SetImageViewButton();

            _curImagesDict = _dictHolder.GetDict(_imageSizeMode);

            navMediator = new NavButtonsHistoryMediator(
                                        toolStripSplitButtonNavBack,
                                        toolStripSplitButtonNavForward,
                                                    path => ucFolderDlgSource.ChangePath(path),
                                                    () => CanChangePath());
            // Attached before the starting path is assigned below, so that assignment goes through
            // the same handler as any later path change.
            ucFolderDlgSource.AfterPathChanged += 
                                             new EventHandler<ucFileFolderDialog.AfterPathChangedEventArgs>(cmbDirList_SelectedIndexChanged);

            // Pressing Enter in the folder box moves focus into the file grid. SetFileGridFocus
            // does nothing if the grid is empty.
            ucFolderDlgSource.AfterEnter += (s, e) => { SetFileGridFocus(); };


            // Set before the path: when the first folder's sort ends at once, its load binds the
            // grid before the constructor goes on.
            _bindingListFactory = bindingListFactory;

            // A null or empty saved folder falls back to the user's Personal folder. Otherwise the
            // last folder from the settings is reopened.
            if (Settings.Default.LastFolder == null || Settings.Default.LastFolder == string.Empty)
            {
                ucFolderDlgSource.Path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                ucFolderDlgSource.Path = Settings.Default.LastFolder;
            }

            // The BeforePathChange handlers are attached only after the starting path is set, so
            // that first assignment runs neither the write-lock check nor the validation.
            // Multicast handlers run in subscription order, so the write-lock check runs before
            // validation.
            ucFolderDlgSource.BeforePathChange += 
                                   (s, e) => { MainFormHelper.OpenWriteLockIfOpenedFile(this); };
            ucFolderDlgSource.BeforePathChange += ucFolderDlgSourcePathString_Validating;
            
            EnsureOperationDataSourceExists();

            dgvOperation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvOperation.RowHeadersVisible = false;

            // Must be assigned before InitContainer, which passes these services to
            // OperationControlFactory.
            _targetFolderService = tFolderService;
            _favorFolderService = favorFolderService;
            _folderTagService = folderTagService;

            InitContainer();

        
            _operActionsAfterFileSelect = new Dictionary<Type, Action<OperationBase, 
                                                                    HashSet<string>>>();

            // The three operation types share one after-selection action, FixFilesToDelete.
            _operActionsAfterFileSelect.Add(typeof(MoveOperation),   FixFilesToDelete);
            _operActionsAfterFileSelect.Add(typeof(DelOperation),    FixFilesToDelete);
            _operActionsAfterFileSelect.Add(typeof(CopyDelOperation),FixFilesToDelete);
            

            // Restores the file panel width saved in the settings.
            pnFiles.Width = Settings.Default.PanelFilesWidth;

            _statHolder = new StatHolder(new StatProvider());
            // Captured before GroupFilesOpener is created, because the opener receives it.
            _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            _groupFilesOpener = new GroupFilesOpener(_statHolder, selGrid.DataGrid, _uiScheduler);
            
            // The default row background is read before DataGridPropsDepend is built, so that it
            // can be given as the color to return to. Its row selector casts DataBoundItem, so
            // every bound row must be a FileIconView.
            var priorColor = selGrid.DataGrid.RowsDefaultCellStyle.BackColor;
            _dataGridPropsDepend = new DataGridPropsDepend(selGrid.DataGrid, row => 
                                                                 ((FileIconView)row.DataBoundItem).GetFileName(), 
                                                                 priorColor, Color.Yellow);

            _applyState = new ApplyState();
        }

        /// <summary>
        /// Returns true when there are no pending operations. Otherwise it asks a yes/no question,
        /// and only the answer No blocks the change; closing the box any other way lets it through.
        /// </summary>
        private bool CanChangePath()
        {
            if (dgvOperation.Rows.Count > 0)
            {

                if (dgvOperation.Rows.Count > 0)
                {
                    // The question says the folder has unexecuted commands and asks whether to
                    // change the folder anyway.
                    string message = "Для данной папки имеются невыполненные команды. Вы действительно хотите сменить папку";
                    if (MsgBoxHelper.QuestionSimpleYesNo(message) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void SetFileGridFocus()
        {
            // An empty grid is left alone. This early return also keeps the Rows[0] access at the
            // end valid.
            if (selGrid.DataGrid.Rows.Count == 0)
            {
                return;
            }

            // без этого ListBox'а текущая строка отображается блеклой

            ActiveControl = null;
            ActiveControl = selGrid;

            // Focus is given to the user control and then to its inner grid, so keyboard input
            // lands in the grid itself.
            selGrid.Focus();
            selGrid.DataGrid.Focus();

            // An existing selection is kept. Row 0 is selected only when nothing is selected yet.
            if (selGrid.DataGrid.SelectedRows.Count == 0)
            {
                selGrid.DataGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Only checks the button for the current mode and never unchecks the other one. Any mode
        /// other than Small or Large throws NotSupportedException.
        /// </summary>
        private void SetImageViewButton()
        {
            switch (_imageSizeMode)
            {
                case ImageSizeMode.Small:
                    toolStripButtonDetail.Checked = true;
                    break;
                case ImageSizeMode.Large:
                    toolStripButtonThumbnail.Checked = true;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private void InitContainer()
        {
            // The factory receives the services, two callbacks that change pending operations when
            // target folders are edited or deleted, the saved sort column and direction (the
            // direction is stored as a number and cast to ListSortDirection), an event holder
            // bound to this form, and PathReplacer.
            IOperationControlFactory fact = 
                new OperationControlFactory(
                            _targetFolderService, 
                            _folderTagService,
                            UpdateFolderOperations,
                            DeleteFoldersOperations,
                            Settings.Default.TargetFoldersSortColumn,
                            (ListSortDirection)Settings.Default.TargetFoldersSortDirection,
                            new EventHandlersHolder(this),
                            PathReplacer);

            _ucContainer = new ucContainer(fact);


            // Any change inside the container repaints the operations grid, so modifier text stays
            // current.
            _ucContainer.AfterChange += 
                new EventHandler<ucContainer.AfterChangeEventArgs>(
                                                (s1, e) => 
                                                { 
                                                    dgvOperation.Refresh();
                                                });

            // Tab out of the container goes to the file grid if it has rows. With no rows it goes
            // to the filter box when filter text is present, and otherwise to the folder box with
            // its path selected.
            _ucContainer.TabEvent += 
                new EventHandler(
                            (s2, e) => 
                            {
                                if (selGrid.DataGrid.Rows.Count > 0)
                                {
                                    SetFileGridFocus();
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(ucCltxtWinFilterFileName.FilterText))
                                    {
                                        ActiveControl = null;
                                        ucCltxtWinFilterFileName.Focus();
                                    }
                                    else
                                    {
                                        ActiveControl = null;
                                        ucFolderDlgSource.Focus();
                                        ucFolderDlgSource.SelectPath();
                                    }
                                }
                            });

            _ucContainer.Dock = DockStyle.Fill;

            pnModifiers.Controls.Add(_ucContainer);
        }

        public void MoveToCurTargetFolderPath(object sender, ucTargetFolders.MoveToCurFolderPathEventArgs e)
        {
            // Returns ChangePath's result to the event raiser through MoveResult, so the caller
            // learns whether the folder actually changed.
            e.MoveResult = ucFolderDlgSource.ChangePath(e.CurFolderPath);
        }

        /// <summary>
        /// Ignores its argument and refreshes the modifier text of every pending operation. The
        /// cast requires each row to be bound to an OperationBase.
        /// </summary>
        private void UpdateFolderOperations(TargetFolderView folder)
        {
            foreach (DataGridViewRow row in dgvOperation.Rows)
            {
                var fo = (OperationBase)row.DataBoundItem;
                fo.RefreshModifiersSpec();
            }
        }

        /// <summary>
        /// Copies Alias and Path from curObj onto each entry that equals iniObj, in place, in every
        /// operation that holds it. res records whether any operation was touched.
        /// </summary>
        private void UpdateFolderOperations(TargetFolderView iniObj, TargetFolderView curObj)
        {
            bool res = false;

            foreach (DataGridViewRow row in dgvOperation.Rows)
            {
                var fo = (OperationBase)row.DataBoundItem;
                // Operations without target folders are skipped.
                if (fo.TargetFolders == null)
                {                    
                    continue;
                }

                if (fo.TargetFolders.Contains(iniObj))
                {
                    foreach (var f in fo.TargetFolders)
                    {
                        if (f.Equals(iniObj))
                        {
                            f.Alias = curObj.Alias;
                            f.Path = curObj.Path;
                        }
                    }

                    fo.RefreshModifiersSpec();
                    res = true;
                }
            }

            // The container is told about the update even when no operation changed.
            _ucContainer.EditObject(iniObj, curObj, ucContainer.EditType.Update);

            // The repaint and the re-activation of the current operation happen only when at least
            // one operation was changed.
            if (res)
            {
                dgvOperation.Refresh();

                if (dgvOperation.CurrentRow != null)
                {
                    var fo = (OperationBase)dgvOperation.CurrentRow.DataBoundItem;

                    _ucContainer.Activate(fo);
                }
            }
        }

        /// <summary>
        /// Removes the folders from the operations first, then tells the container about the
        /// deletion and repaints. Finally it re-activates the current operation, so the container
        /// shows its reduced folder list.
        /// </summary>
        private void DeleteFoldersOperationsAndRefresh(List<TargetFolderView> delFolders)
        {
            DeleteFoldersOperations(delFolders);

            _ucContainer.EditObject(delFolders, null, ucContainer.EditType.Delete);
            dgvOperation.Refresh();

            if (dgvOperation.CurrentRow != null)
            {
                OperationBase fo =  (OperationBase)dgvOperation.CurrentRow.DataBoundItem;
                
                _ucContainer.Activate(fo);             
            } 
        }

        /// <summary>
        /// Works across all rows. For example, with an operation holding A and B and delFolders {B,
        /// C}, B is removed and RefreshModifiersSpec runs once, while C is ignored. The refresh
        /// runs once per removed folder, not once per operation.
        /// </summary>
        private void DeleteFoldersOperations(List<TargetFolderView> delFolders)
        {
            foreach (DataGridViewRow row in dgvOperation.Rows)
            {
                var fo = (OperationBase)row.DataBoundItem;

                if (fo.TargetFolders == null)
                {
                    continue;
                }

                foreach (var folder in delFolders)
                {
                    if (fo.TargetFolders.Contains(folder))
                    {
                        fo.TargetFolders.Remove(folder);
                        fo.RefreshModifiersSpec();
                    }
                }
            }
        }

        private void MakeFilesInfo()
        {
            string selectedBoxInfo = null;
            int selectedCount = 0;

            // Stays at the default (0,0) unless a missing file is found. It is only used when at
            // least one is.
            Point point = new Point();

            var delFileViews = new List<FileIconView>();

            if (selGrid.DataGrid.SelectedRows != null && selGrid.DataGrid.SelectedRows.Count > 0)
            {
                long selected_rows_length = 0;
                foreach (DataGridViewRow row in selGrid.DataGrid.SelectedRows)
                {
                    // Rows with no bound item are skipped and counted nowhere.
                    if (row.DataBoundItem == null) { continue; }

                    // The full path is built from the folder box's PrevPath.
                    var fileInfo = new FileInfo(((FileIconView)row.DataBoundItem).GetFullFileName(ucFolderDlgSource.PrevPath));

                    
                    // Existing files add to the total size and the count. Files no longer on disk
                    // are collected for removal instead.
                    if (fileInfo.Exists)
                    {
                        selected_rows_length += fileInfo.Length;
                        selectedCount += 1;

                        
                    }
                    else
                    {
                        var fiv = (FileIconView)row.DataBoundItem;
                        delFileViews.Add(fiv);
                       
                        // Chooses where to anchor the popup. A missing row below the visible area
                        // is anchored to the last visible row, one above it to the first displayed
                        // row, and a visible one to itself. The column index is one less than the
                        // displayed column count. Each missing row overwrites point, so the last
                        // one in SelectedRows order wins.
                        if (row.Index > GetLastVibileRowIndex(selGrid.DataGrid))
                        {
                            point     = selGrid.DataGrid.PointToScreen( 
                                selGrid.DataGrid.GetCellDisplayRectangle(selGrid.DataGrid.DisplayedColumnCount(true) - 1, GetLastVibileRowIndex(selGrid.DataGrid), true).Location);
                        }
                        else if (row.Index < selGrid.DataGrid.FirstDisplayedScrollingRowIndex)
                        {
                            point = selGrid.DataGrid.PointToScreen( 
                                selGrid.DataGrid.GetCellDisplayRectangle(selGrid.DataGrid.DisplayedColumnCount(true) - 1, 
                                                                selGrid.DataGrid.FirstDisplayedScrollingRowIndex, true).Location);
                        }
                        else
                        {
                            point = selGrid.DataGrid.PointToScreen( 
                                     selGrid.DataGrid.GetCellDisplayRectangle(
                                                   selGrid.DataGrid.DisplayedColumnCount(true) - 1, row.Index, true).Location);
                        }
                    }
                }

                if (delFileViews.Count > 0)
                {
                    // The current row index is read before any removal, so the cursor can be put
                    // back near where it was.
                    int rowIndex = selGrid.DataGrid.CurrentRow != null ? selGrid.DataGrid.CurrentRow.Index : -1;

                    foreach (FileIconView fiv in delFileViews)
                    {
                        // Each vanished file leaves the store, the optional holder and the grid.
                        SyncFileDelete(fiv);
                    }

                    frmPopupMessage.ShowPopup(GetFileMessagesForPopup(delFileViews.Select(f => f.GetFileName())), 0.9, 3000, 
                                                
                                                point);


                    // Clamps the old index to the shrunken grid and then steps one row up, not
                    // below 0. For example, current row 5 with 4 rows left gives 3 and then row 2,
                    // and row 0 stays 0. If the grid is now empty the index becomes -1 and nothing
                    // is selected. Cells[2] needs at least three columns.
                    if (rowIndex > -1)
                    {
                        rowIndex = rowIndex > selGrid.DataGrid.Rows.Count - 1 ? selGrid.DataGrid.Rows.Count -1 : rowIndex;
                        if (rowIndex > -1)
                        {
                            selGrid.DataGrid.CurrentCell = selGrid.DataGrid.Rows[Math.Max(rowIndex - 1, 0)].Cells[2];
                        }
                    }
                }

                // The size text appears when any selected file still exists. The file count in it
                // is the grid's selected-row count at that moment, not selectedCount.
                if (selected_rows_length > 0 || selectedCount > 0)
                {
                    string selectedSumInfo = SizeTypeConverter.FormatSize(selected_rows_length, SizeFormat.Dynamic);

                    selectedBoxInfo = String.Format("Выделено: {0}, файлов {1}",
                                                     selectedSumInfo, selGrid.DataGrid.SelectedRows.Count);
                }
            }

            string info = String.Empty;
            
            string checkedFilesInfo = GetCheckedFilesInfo();
            
            // With both parts the text is "checked; selected". With only the selected part it is
            // that part alone, and with only the checked part it ends in "; ". With neither it is
            // empty, which clears the line.
            if (checkedFilesInfo != null || selectedBoxInfo != null)
            {
                info = checkedFilesInfo + (checkedFilesInfo == null ? String.Empty : @"; ") 
                                                + selectedBoxInfo;
            }

            selGrid.SetDopInfo(info);
        }

        private string GetCheckedFilesInfo()
        {
            // Sums the sizes of all checked rows of _source and formats the total. A zero total
            // gives null, so checked empty files show nothing. Any exception, such as a checked
            // file that has vanished or a null _source, also yields null.
            string checkedFilesInfo = null;
            try
            {
                string curPath = ucFolderDlgSource.PrevPath;
                long length = _source
                                    .Where(fiv => fiv.Checked)
                                    .Select(fiv => new FileInfo(fiv.GetFullFileName(curPath))).Sum(fi => fi.Length);
                if (length > 0)
                {
                    string checkedDimContent = SizeTypeConverter.FormatSize(length, SizeFormat.Dynamic);

                    checkedFilesInfo = String.Format("Отмечено: {0}",
                                                     checkedDimContent);
                }

            }
            catch (Exception)
            {

            }
            return checkedFilesInfo;
        }

        /// <summary>
        /// Removes one row's data and brings the bound grid back in line with it.
        /// </summary>
        private void SyncFileDelete(FileIconView fiv)
        {
            _source.Remove(fiv);
            if (_fisHolder != null)
            {
                _fisHolder.Remove(fiv);
            }

            // Gets the currency manager behind the grid's current DataSource. The DataSource cast
            // below requires it to be an IList of FileIconView.
            CurrencyManager cm = (CurrencyManager)selGrid.DataGrid.BindingContext[selGrid.DataGrid.DataSource];
            if (cm != null)
            {
                _inResetSelect = true;

                // If the data source and the grid agree on the row count, a plain refresh is
                // enough. Otherwise the source is rebuilt first, and any failure there is
                // swallowed, leaving the grid as it was.
                if (((IList<FileIconView>)selGrid.DataGrid.DataSource).Count == selGrid.DataGrid.Rows.Count)
                {
                    cm.Refresh();
                }
                else
                {
                    try
                    {
                        ReInitFilesGridSource();
                        cm.Refresh();
                    }
                    catch (Exception)
                    {
                    }
                }
                _inResetSelect = false;
            }

            // Updates the selection info after the row count has changed.
            selGrid.RefreshSelectedInfo();
        }

        /// <summary>
        /// One name gives a singular message. Otherwise a header with the count is followed by at
        /// most the first three names, plus "..." when there are more. For example, 5 names give
        /// the header, three names and "...". An empty list takes the plural branch with a count of
        /// 0.
        /// </summary>
        private static string GetFileMessagesForPopup(IEnumerable<string> files)
        {
            string message = String.Empty;
            if (files.Count() == 1)
            {
                message = "1 файл был удален или переименован:" + Environment.NewLine + files.FirstOrDefault();
            }
            else
            {
                string header = String.Format("{0} файлов был удалено или переименовано:", files.Count());
                string text = StringHelper.GetJoinedString(Environment.NewLine, files.Take(3).ToArray());
                if (files.Count() > 3)
                {
                    text = text + Environment.NewLine + "...";
                }

                message = StringHelper.GetJoinedString(Environment.NewLine, header, text);
            }
            return message;
        }

        /// <summary>
        /// The index is derived from the first displayed row plus the count of fully displayed
        /// rows. For example, a first row of 20 with 15 rows shown gives 34. The first row is the
        /// first scrolling one (the grid freezes none), which Mono gives where FirstDisplayedCell
        /// stays null.
        /// </summary>
        public static int GetLastVibileRowIndex(DataGridView dgv)
        {
            // Passing true makes DisplayedRowCount also count a last row that is only partly
            // visible.
            var rowsCount = dgv.DisplayedRowCount(true);
            var firstIndex = dgv.FirstDisplayedScrollingRowIndex;
            return firstIndex + rowsCount - 1;
        }

    }
}
