namespace FilePageNavigator
{
    partial class frmDirExplorer
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDirExplorer));
            this.pnTop = new System.Windows.Forms.Panel();
            this.pnBottom = new System.Windows.Forms.Panel();
            this.statusStripOper = new System.Windows.Forms.StatusStrip();
            this.resultStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.operStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.operFilesProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.operFilesStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnFiles = new System.Windows.Forms.Panel();
            this.selGrid = new SelGridControlFileIcon();
            this.pnSelGridBottom = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOpenDateType = new ComboBoxSmart2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucCltxtWinFilterFileName = new ucCleansableFilterTextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdShowFavor = new System.Windows.Forms.Button();
            this.ucFolderDlgSource = new ucFileFolderDialog();
            this.cmbFavors = new ComboBoxSmart();
            this.pnTopSpread = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonGroupOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGroupRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOneFileRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddCurToFavor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowFavor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowTargets = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonThumbnail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCancelThumbnail = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSplitButtonNavForward = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSplitButtonNavBack = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowStat = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowStatFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExplore = new System.Windows.Forms.ToolStripButton();
            this.pnLeftSpread = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnModify = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnModifiers = new System.Windows.Forms.Panel();
            this.pnOperations = new System.Windows.Forms.Panel();
            this.dgvOperation = new AK.WinForms.Utility.UserControls.DeletingRowsGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonNewOperation = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMove = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopyDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonEditOper = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFixCommands = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonApply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnBottom.SuspendLayout();
            this.statusStripOper.SuspendLayout();
            this.pnFiles.SuspendLayout();
            this.pnSelGridBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnTopSpread.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pnModify.SuspendLayout();
            this.pnOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnTop
            // 
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(0, 0);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(1201, 25);
            this.pnTop.TabIndex = 4;
            this.pnTop.Visible = false;
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.statusStripOper);
            this.pnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBottom.Location = new System.Drawing.Point(0, 683);
            this.pnBottom.Name = "pnBottom";
            this.pnBottom.Size = new System.Drawing.Size(1201, 26);
            this.pnBottom.TabIndex = 5;
            // 
            // statusStripOper
            // 
            this.statusStripOper.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultStatusLabel,
            this.operStripStatusLabel,
            this.operFilesProgressBar,
            this.operFilesStatusLabel});
            this.statusStripOper.Location = new System.Drawing.Point(0, 4);
            this.statusStripOper.Name = "statusStripOper";
            this.statusStripOper.Size = new System.Drawing.Size(1201, 22);
            this.statusStripOper.TabIndex = 0;
            this.statusStripOper.Text = "statusStrip1";
            // 
            // resultStatusLabel
            // 
            this.resultStatusLabel.Name = "resultStatusLabel";
            this.resultStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // operStripStatusLabel
            // 
            this.operStripStatusLabel.Name = "operStripStatusLabel";
            this.operStripStatusLabel.Size = new System.Drawing.Size(1019, 17);
            this.operStripStatusLabel.Spring = true;
            this.operStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.operStripStatusLabel.Visible = false;
            // 
            // operFilesProgressBar
            // 
            this.operFilesProgressBar.Name = "operFilesProgressBar";
            this.operFilesProgressBar.Size = new System.Drawing.Size(100, 16);
            this.operFilesProgressBar.Visible = false;
            // 
            // operFilesStatusLabel
            // 
            this.operFilesStatusLabel.AutoSize = false;
            this.operFilesStatusLabel.Name = "operFilesStatusLabel";
            this.operFilesStatusLabel.Size = new System.Drawing.Size(65, 17);
            this.operFilesStatusLabel.Visible = false;
            // 
            // pnFiles
            // 
            this.pnFiles.Controls.Add(this.selGrid);
            this.pnFiles.Controls.Add(this.pnSelGridBottom);
            this.pnFiles.Controls.Add(this.panel1);
            this.pnFiles.Controls.Add(this.panel2);
            this.pnFiles.Controls.Add(this.pnTopSpread);
            this.pnFiles.Controls.Add(this.pnLeftSpread);
            this.pnFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFiles.Location = new System.Drawing.Point(0, 25);
            this.pnFiles.Name = "pnFiles";
            this.pnFiles.Size = new System.Drawing.Size(577, 658);
            this.pnFiles.TabIndex = 6;
            // 
            // selGrid
            // 
            this.selGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selGrid.InSetSelection = false;
            this.selGrid.KeepRowAfterSort = true;
            this.selGrid.Location = new System.Drawing.Point(5, 74);
            this.selGrid.Name = "selGrid";
            this.selGrid.SelectedInfoVisible = true;
            this.selGrid.SelectManagerReinitialization = false;
            this.selGrid.Size = new System.Drawing.Size(572, 560);
            this.selGrid.Source = null;
            this.selGrid.TabIndex = 13;
            // 
            // pnSelGridBottom
            // 
            this.pnSelGridBottom.Controls.Add(this.label3);
            this.pnSelGridBottom.Controls.Add(this.cmbOpenDateType);
            this.pnSelGridBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnSelGridBottom.Location = new System.Drawing.Point(5, 634);
            this.pnSelGridBottom.Name = "pnSelGridBottom";
            this.pnSelGridBottom.Size = new System.Drawing.Size(572, 24);
            this.pnSelGridBottom.TabIndex = 14;
            this.pnSelGridBottom.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-2, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 14);
            this.label3.TabIndex = 38;
            this.label3.Text = "Открывавшиеся файлы:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOpenDateType
            // 
            this.cmbOpenDateType.FormattingEnabled = true;
            this.cmbOpenDateType.Location = new System.Drawing.Point(132, 2);
            this.cmbOpenDateType.Name = "cmbOpenDateType";
            this.cmbOpenDateType.Size = new System.Drawing.Size(127, 22);
            this.cmbOpenDateType.TabIndex = 37;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucCltxtWinFilterFileName);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 24);
            this.panel1.TabIndex = 7;
            // 
            // ucCltxtWinFilterFileName
            // 
            this.ucCltxtWinFilterFileName.EmptyText = "Фильтр по имени";
            this.ucCltxtWinFilterFileName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ucCltxtWinFilterFileName.Location = new System.Drawing.Point(0, 1);
            this.ucCltxtWinFilterFileName.Name = "ucCltxtWinFilterFileName";
            this.ucCltxtWinFilterFileName.Size = new System.Drawing.Size(347, 22);
            this.ucCltxtWinFilterFileName.TabIndex = 12;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Enabled = false;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(546, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(26, 23);
            this.btnRefresh.TabIndex = 30;
            this.toolTip1.SetToolTip(this.btnRefresh, "Обновить");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdShowFavor);
            this.panel2.Controls.Add(this.ucFolderDlgSource);
            this.panel2.Controls.Add(this.cmbFavors);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(572, 25);
            this.panel2.TabIndex = 9;
            // 
            // cmdShowFavor
            // 
            this.cmdShowFavor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowFavor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdShowFavor.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmdShowFavor.Location = new System.Drawing.Point(546, 2);
            this.cmdShowFavor.Margin = new System.Windows.Forms.Padding(4);
            this.cmdShowFavor.Name = "cmdShowFavor";
            this.cmdShowFavor.Size = new System.Drawing.Size(24, 20);
            this.cmdShowFavor.TabIndex = 11;
            this.cmdShowFavor.Text = "*";
            this.toolTip1.SetToolTip(this.cmdShowFavor, "Избранное");
            this.cmdShowFavor.UseVisualStyleBackColor = true;
            this.cmdShowFavor.Click += new System.EventHandler(this.cmdShowFavor_Click);
            // 
            // ucFolderDlgSource
            // 
            this.ucFolderDlgSource.AllowDrop = true;
            this.ucFolderDlgSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucFolderDlgSource.AutoComplete = null;
            this.ucFolderDlgSource.BrowserDialog = ucFileFolderDialog.DialogType.Folders;
            this.ucFolderDlgSource.InitialFolder = null;
            this.ucFolderDlgSource.Location = new System.Drawing.Point(0, 2);
            this.ucFolderDlgSource.Name = "ucFolderDlgSource";
            this.ucFolderDlgSource.OpenListArrowTip = "Недавние папки";
            this.ucFolderDlgSource.Path = "";
            this.ucFolderDlgSource.PathReplacer = null;
            this.ucFolderDlgSource.PrevPath = "";
            this.ucFolderDlgSource.Size = new System.Drawing.Size(546, 24);
            this.ucFolderDlgSource.StoredPaths = ((System.Collections.Generic.List<string>)(resources.GetObject("ucFolderDlgSource.StoredPaths")));
            this.ucFolderDlgSource.TabIndex = 1;
            // 
            // cmbFavors
            // 
            this.cmbFavors.FormattingEnabled = true;
            this.cmbFavors.Location = new System.Drawing.Point(0, 2);
            this.cmbFavors.Name = "cmbFavors";
            this.cmbFavors.Size = new System.Drawing.Size(519, 22);
            this.cmbFavors.TabIndex = 12;
            this.cmbFavors.SelectedValueChanged += new System.EventHandler(this.cmbFavors_SelectedValueChanged);
            // 
            // pnTopSpread
            // 
            this.pnTopSpread.Controls.Add(this.toolStrip2);
            this.pnTopSpread.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTopSpread.Location = new System.Drawing.Point(5, 0);
            this.pnTopSpread.Name = "pnTopSpread";
            this.pnTopSpread.Size = new System.Drawing.Size(572, 25);
            this.pnTopSpread.TabIndex = 5;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton2,
            this.toolStripButtonGroupOpen,
            this.toolStripSeparator2,
            this.toolStripButtonGroupRename,
            this.toolStripButtonOneFileRename,
            this.toolStripSeparator3,
            this.toolStripButtonAddCurToFavor,
            this.toolStripButtonShowFavor,
            this.toolStripSeparator1,
            this.toolStripButtonShowTargets,
            this.toolStripButtonThumbnail,
            this.toolStripButtonDetail,
            this.toolStripButtonCancelThumbnail,
            this.toolStripDropDownButton1,
            this.toolStripSplitButtonNavForward,
            this.toolStripSplitButtonNavBack,
            this.toolStripSeparator4,
            this.toolStripButtonShowStat,
            this.toolStripButtonShowStatFilter,
            this.toolStripSeparator5,
            this.toolStripButtonExplore});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(572, 26);
            this.toolStrip2.TabIndex = 0;
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.AutoSize = false;
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton2.Text = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Visible = false;
            // 
            // toolStripButtonGroupOpen
            // 
            this.toolStripButtonGroupOpen.AutoSize = false;
            this.toolStripButtonGroupOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGroupOpen.Image")));
            this.toolStripButtonGroupOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonGroupOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupOpen.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.toolStripButtonGroupOpen.Name = "toolStripButtonGroupOpen";
            this.toolStripButtonGroupOpen.Size = new System.Drawing.Size(22, 20);
            this.toolStripButtonGroupOpen.Text = "Групповое открытие файлов";
            this.toolStripButtonGroupOpen.Click += new System.EventHandler(this.toolStripButtonGroupOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripButtonGroupRename
            // 
            this.toolStripButtonGroupRename.AutoSize = false;
            this.toolStripButtonGroupRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupRename.Image = global::FilePageNavigator.Properties.Resources.if_administrative_docs_49475_15;
            this.toolStripButtonGroupRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonGroupRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupRename.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonGroupRename.Name = "toolStripButtonGroupRename";
            this.toolStripButtonGroupRename.Size = new System.Drawing.Size(23, 19);
            this.toolStripButtonGroupRename.Text = "toolStripButton1";
            this.toolStripButtonGroupRename.ToolTipText = "Групповое переименование файлов Shift+F6";
            this.toolStripButtonGroupRename.Click += new System.EventHandler(this.toolStripButtonRename_Click);
            // 
            // toolStripButtonOneFileRename
            // 
            this.toolStripButtonOneFileRename.AutoSize = false;
            this.toolStripButtonOneFileRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOneFileRename.Image = global::FilePageNavigator.Properties.Resources.if_textfield_rename_16528_14;
            this.toolStripButtonOneFileRename.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonOneFileRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOneFileRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOneFileRename.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonOneFileRename.Name = "toolStripButtonOneFileRename";
            this.toolStripButtonOneFileRename.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonOneFileRename.Text = "Переименовать файл";
            this.toolStripButtonOneFileRename.Click += new System.EventHandler(this.toolStripButtonOneFileRename_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripButtonAddCurToFavor
            // 
            this.toolStripButtonAddCurToFavor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddCurToFavor.Image = global::FilePageNavigator.Properties.Resources.bookmark_add_256;
            this.toolStripButtonAddCurToFavor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddCurToFavor.Name = "toolStripButtonAddCurToFavor";
            this.toolStripButtonAddCurToFavor.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonAddCurToFavor.Text = "Добавить текущую папку в Избранное";
            this.toolStripButtonAddCurToFavor.Click += new System.EventHandler(this.toolStripButtonAddCurToFavor_Click);
            // 
            // toolStripButtonShowFavor
            // 
            this.toolStripButtonShowFavor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowFavor.Image = global::FilePageNavigator.Properties.Resources.Fav_star_2561;
            this.toolStripButtonShowFavor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowFavor.Name = "toolStripButtonShowFavor";
            this.toolStripButtonShowFavor.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonShowFavor.Text = "Избранное";
            this.toolStripButtonShowFavor.Click += new System.EventHandler(this.toolStripButtonShowFavor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripButtonShowTargets
            // 
            this.toolStripButtonShowTargets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowTargets.Image = global::FilePageNavigator.Properties.Resources.if_folder_go_85075;
            this.toolStripButtonShowTargets.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowTargets.Name = "toolStripButtonShowTargets";
            this.toolStripButtonShowTargets.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonShowTargets.Text = "Целевые папки";
            this.toolStripButtonShowTargets.Click += new System.EventHandler(this.toolStripButtonShowTargets_Click);
            // 
            // toolStripButtonThumbnail
            // 
            this.toolStripButtonThumbnail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonThumbnail.CheckOnClick = true;
            this.toolStripButtonThumbnail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonThumbnail.Image = global::FilePageNavigator.Properties.Resources.actViewAsThumbnail;
            this.toolStripButtonThumbnail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonThumbnail.Name = "toolStripButtonThumbnail";
            this.toolStripButtonThumbnail.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonThumbnail.Text = "Миниатюры";
            this.toolStripButtonThumbnail.CheckedChanged += new System.EventHandler(this.toolStripButtonThumbnail_CheckedChanged);
            // 
            // toolStripButtonDetail
            // 
            this.toolStripButtonDetail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonDetail.CheckOnClick = true;
            this.toolStripButtonDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDetail.Image = global::FilePageNavigator.Properties.Resources.actViewAsDetails;
            this.toolStripButtonDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDetail.Name = "toolStripButtonDetail";
            this.toolStripButtonDetail.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonDetail.Text = "Мелкие значки";
            this.toolStripButtonDetail.CheckedChanged += new System.EventHandler(this.toolStripButtonDetail_CheckedChanged);
            // 
            // toolStripButtonCancelThumbnail
            // 
            this.toolStripButtonCancelThumbnail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonCancelThumbnail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCancelThumbnail.Image = global::FilePageNavigator.Properties.Resources.CloseTab;
            this.toolStripButtonCancelThumbnail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonCancelThumbnail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCancelThumbnail.Name = "toolStripButtonCancelThumbnail";
            this.toolStripButtonCancelThumbnail.Size = new System.Drawing.Size(23, 23);
            this.toolStripButtonCancelThumbnail.Text = "toolStripButton1";
            this.toolStripButtonCancelThumbnail.ToolTipText = "Отменить получение миниатюр";
            this.toolStripButtonCancelThumbnail.Visible = false;
            this.toolStripButtonCancelThumbnail.Click += new System.EventHandler(this.toolStripButtonCancelThumbnail_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(70, 23);
            this.toolStripDropDownButton1.Text = "Без тэгов";
            this.toolStripDropDownButton1.Visible = false;
            // 
            // toolStripSplitButtonNavForward
            // 
            this.toolStripSplitButtonNavForward.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButtonNavForward.AutoSize = false;
            this.toolStripSplitButtonNavForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonNavForward.Enabled = false;
            this.toolStripSplitButtonNavForward.Image = global::FilePageNavigator.Properties.Resources.right_16_12;
            this.toolStripSplitButtonNavForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonNavForward.Name = "toolStripSplitButtonNavForward";
            this.toolStripSplitButtonNavForward.Size = new System.Drawing.Size(30, 18);
            this.toolStripSplitButtonNavForward.Text = "Вперед";
            // 
            // toolStripSplitButtonNavBack
            // 
            this.toolStripSplitButtonNavBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButtonNavBack.AutoSize = false;
            this.toolStripSplitButtonNavBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonNavBack.Enabled = false;
            this.toolStripSplitButtonNavBack.Image = global::FilePageNavigator.Properties.Resources.left_16_12;
            this.toolStripSplitButtonNavBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonNavBack.Name = "toolStripSplitButtonNavBack";
            this.toolStripSplitButtonNavBack.Size = new System.Drawing.Size(30, 18);
            this.toolStripSplitButtonNavBack.Text = "Назад";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripButtonShowStat
            // 
            this.toolStripButtonShowStat.AutoSize = false;
            this.toolStripButtonShowStat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowStat.Image = global::FilePageNavigator.Properties.Resources.iconfinder_chart_4_3784719;
            this.toolStripButtonShowStat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowStat.Name = "toolStripButtonShowStat";
            this.toolStripButtonShowStat.Size = new System.Drawing.Size(20, 18);
            this.toolStripButtonShowStat.Text = "toolStripButton1";
            this.toolStripButtonShowStat.ToolTipText = "Статистика открытых файлов";
            this.toolStripButtonShowStat.Click += new System.EventHandler(this.toolStripButtonShowStat_Click);
            // 
            // toolStripButtonShowStatFilter
            // 
            this.toolStripButtonShowStatFilter.AutoSize = false;
            this.toolStripButtonShowStatFilter.CheckOnClick = true;
            this.toolStripButtonShowStatFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowStatFilter.Image = global::FilePageNavigator.Properties.Resources.if_application_split_vertical_25537;
            this.toolStripButtonShowStatFilter.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonShowStatFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowStatFilter.Name = "toolStripButtonShowStatFilter";
            this.toolStripButtonShowStatFilter.Size = new System.Drawing.Size(23, 21);
            this.toolStripButtonShowStatFilter.Text = OPENED_FILES_FILTER_CORE;
            this.toolStripButtonShowStatFilter.CheckedChanged += new System.EventHandler(this.toolStripButtonShowStatFilter_CheckedChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // toolStripButtonExplore
            // 
            this.toolStripButtonExplore.AutoSize = false;
            this.toolStripButtonExplore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExplore.Image = global::FilePageNavigator.Properties.Resources.if_folder_explore_36069;
            this.toolStripButtonExplore.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonExplore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExplore.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.toolStripButtonExplore.Name = "toolStripButtonExplore";
            this.toolStripButtonExplore.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonExplore.Text = "toolStripButton1";
            this.toolStripButtonExplore.ToolTipText = "Открыть папку в проводнике";
            this.toolStripButtonExplore.Click += new System.EventHandler(this.toolStripButtonExplore_Click);
            // 
            // pnLeftSpread
            // 
            this.pnLeftSpread.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnLeftSpread.Location = new System.Drawing.Point(0, 0);
            this.pnLeftSpread.Name = "pnLeftSpread";
            this.pnLeftSpread.Size = new System.Drawing.Size(5, 658);
            this.pnLeftSpread.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(577, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 658);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // pnModify
            // 
            this.pnModify.Controls.Add(this.splitter2);
            this.pnModify.Controls.Add(this.pnModifiers);
            this.pnModify.Controls.Add(this.pnOperations);
            this.pnModify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnModify.Location = new System.Drawing.Point(580, 25);
            this.pnModify.Name = "pnModify";
            this.pnModify.Size = new System.Drawing.Size(621, 658);
            this.pnModify.TabIndex = 8;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 153);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(621, 3);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // pnModifiers
            // 
            this.pnModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnModifiers.Location = new System.Drawing.Point(0, 153);
            this.pnModifiers.Name = "pnModifiers";
            this.pnModifiers.Size = new System.Drawing.Size(621, 505);
            this.pnModifiers.TabIndex = 28;
            // 
            // pnOperations
            // 
            this.pnOperations.Controls.Add(this.dgvOperation);
            this.pnOperations.Controls.Add(this.toolStrip1);
            this.pnOperations.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnOperations.Location = new System.Drawing.Point(0, 0);
            this.pnOperations.Name = "pnOperations";
            this.pnOperations.Size = new System.Drawing.Size(621, 153);
            this.pnOperations.TabIndex = 7;
            // 
            // dgvOperation
            // 
            this.dgvOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOperation.Location = new System.Drawing.Point(0, 25);
            this.dgvOperation.Name = "dgvOperation";
            this.dgvOperation.Size = new System.Drawing.Size(621, 128);
            this.dgvOperation.TabIndex = 17;
            this.dgvOperation.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellMouseEnter);
            this.dgvOperation.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOperation_CellMouseLeave);
            this.dgvOperation.SelectionChanged += new System.EventHandler(this.dgvOperation_SelectionChanged);
            this.dgvOperation.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvOperation_UserDeletingRow);
            this.dgvOperation.DoubleClick += new System.EventHandler(this.dgvOperation_DoubleClick);
            this.dgvOperation.MouseHover += new System.EventHandler(this.dgvOperation_MouseHover);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonNewOperation,
            this.toolStripButtonEditOper,
            this.toolStripButtonDelete,
            this.toolStripButtonFixCommands,
            this.toolStripButtonApply,
            this.toolStripButtonAbout,
            this.toolStripButtonLog,
            this.toolStripButtonCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(621, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonNewOperation
            // 
            this.toolStripDropDownButtonNewOperation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonNewOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemMove,
            this.ToolStripMenuItemDel,
            this.ToolStripMenuItemCopyDel});
            this.toolStripDropDownButtonNewOperation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonNewOperation.Image")));
            this.toolStripDropDownButtonNewOperation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonNewOperation.Name = "toolStripDropDownButtonNewOperation";
            this.toolStripDropDownButtonNewOperation.Size = new System.Drawing.Size(104, 22);
            this.toolStripDropDownButtonNewOperation.Text = "Новая команда";
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Image = global::FilePageNavigator.Properties.Resources.actCopy;
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(290, 22);
            this.ToolStripMenuItemCopy.Text = "Копировать, при совпадении";
            this.ToolStripMenuItemCopy.Click += new System.EventHandler(this.ToolStripMenuItemCopy_Click);
            // 
            // ToolStripMenuItemMove
            // 
            this.ToolStripMenuItemMove.Image = global::FilePageNavigator.Properties.Resources.MoveToFolderHS;
            this.ToolStripMenuItemMove.Name = "ToolStripMenuItemMove";
            this.ToolStripMenuItemMove.Size = new System.Drawing.Size(290, 22);
            this.ToolStripMenuItemMove.Text = "Переместить, при совпадении";
            this.ToolStripMenuItemMove.Click += new System.EventHandler(this.ToolStripMenuItemMove_Click);
            // 
            // ToolStripMenuItemDel
            // 
            this.ToolStripMenuItemDel.Image = global::FilePageNavigator.Properties.Resources.if_remove_minus_sign_small_14637;
            this.ToolStripMenuItemDel.Name = "ToolStripMenuItemDel";
            this.ToolStripMenuItemDel.Size = new System.Drawing.Size(290, 22);
            this.ToolStripMenuItemDel.Text = "Удалить";
            this.ToolStripMenuItemDel.Click += new System.EventHandler(this.ToolStripMenuItemDel_Click);
            // 
            // ToolStripMenuItemCopyDel
            // 
            this.ToolStripMenuItemCopyDel.Image = global::FilePageNavigator.Properties.Resources.actCopyDel2;
            this.ToolStripMenuItemCopyDel.Name = "ToolStripMenuItemCopyDel";
            this.ToolStripMenuItemCopyDel.Size = new System.Drawing.Size(290, 22);
            this.ToolStripMenuItemCopyDel.Text = "Копировать и удалить, при совпадении";
            this.ToolStripMenuItemCopyDel.Click += new System.EventHandler(this.ToolStripMenuItemCopyDel_Click);
            // 
            // toolStripButtonEditOper
            // 
            this.toolStripButtonEditOper.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEditOper.Enabled = false;
            this.toolStripButtonEditOper.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEditOper.Image")));
            this.toolStripButtonEditOper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditOper.Name = "toolStripButtonEditOper";
            this.toolStripButtonEditOper.Size = new System.Drawing.Size(65, 22);
            this.toolStripButtonEditOper.Text = "Изменить";
            this.toolStripButtonEditOper.ToolTipText = "Изменить команду";
            this.toolStripButtonEditOper.Click += new System.EventHandler(this.toolStripButtonEditOper_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(55, 22);
            this.toolStripButtonDelete.Text = "Удалить";
            this.toolStripButtonDelete.ToolTipText = "Удалить выбранные команды";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonFixCommands
            // 
            this.toolStripButtonFixCommands.CheckOnClick = true;
            this.toolStripButtonFixCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonFixCommands.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFixCommands.Image")));
            this.toolStripButtonFixCommands.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFixCommands.Name = "toolStripButtonFixCommands";
            this.toolStripButtonFixCommands.Size = new System.Drawing.Size(68, 22);
            this.toolStripButtonFixCommands.Text = "Закрепить";
            this.toolStripButtonFixCommands.Click += new System.EventHandler(this.toolStripButtonFixCommands_Click);
            // 
            // toolStripButtonApply
            // 
            this.toolStripButtonApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonApply.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButtonApply.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonApply.Image")));
            this.toolStripButtonApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonApply.Name = "toolStripButtonApply";
            this.toolStripButtonApply.Size = new System.Drawing.Size(78, 22);
            this.toolStripButtonApply.Text = "Применить";
            this.toolStripButtonApply.ToolTipText = "Применить все команды";
            this.toolStripButtonApply.Click += new System.EventHandler(this.CmdApply_Click);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAbout.Image")));
            this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Size = new System.Drawing.Size(86, 22);
            this.toolStripButtonAbout.Text = "О программе";
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // toolStripButtonLog
            // 
            this.toolStripButtonLog.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLog.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLog.Image")));
            this.toolStripButtonLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLog.Name = "toolStripButtonLog";
            this.toolStripButtonLog.Size = new System.Drawing.Size(31, 22);
            this.toolStripButtonLog.Text = "Лог";
            this.toolStripButtonLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
            // 
            // toolStripButtonCancel
            // 
            this.toolStripButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCancel.Image")));
            this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCancel.Name = "toolStripButtonCancel";
            this.toolStripButtonCancel.Size = new System.Drawing.Size(68, 22);
            this.toolStripButtonCancel.Text = "Отменить";
            this.toolStripButtonCancel.Visible = false;
            this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
            // 
            // frmDirExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1201, 709);
            this.Controls.Add(this.pnModify);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnFiles);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnTop);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDirExplorer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PlaneFileDistributor";
            this.Deactivate += new System.EventHandler(this.frmDirExplorer_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDirExplorer_FormClosing);
            this.Load += new System.EventHandler(this.frmDirExplorer_Load);
            this.Resize += new System.EventHandler(this.frmDirExplorer_Resize);
            this.pnBottom.ResumeLayout(false);
            this.pnBottom.PerformLayout();
            this.statusStripOper.ResumeLayout(false);
            this.statusStripOper.PerformLayout();
            this.pnFiles.ResumeLayout(false);
            this.pnSelGridBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnTopSpread.ResumeLayout(false);
            this.pnTopSpread.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnModify.ResumeLayout(false);
            this.pnOperations.ResumeLayout(false);
            this.pnOperations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOperation)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
