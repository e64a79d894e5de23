namespace FilePageNavigator
{
    partial class ucTargetFolders
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTargetFolders));
            this.pnModifiersTop = new System.Windows.Forms.Panel();
            this.pnOperation = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dropDownCheckList1 = new FilePageNavigator.DropDownCheckList();
            this.label2 = new System.Windows.Forms.Label();
            this.pnLookup = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTagsInfo = new AK.WinForms.Utility.UserControls.AutoEllipsis.LabelEllipsis();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucCltxtFilterFileName = new AK.WinForms.Utility.UserControls.ucCleansableTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAddFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEditFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelFolders = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExplore = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveToCurFolderPath = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonTags = new System.Windows.Forms.ToolStripButton();
            this.pbFilter = new System.Windows.Forms.Panel();
            this.ucCltxtWinFilterAlias = new FilePageNavigator.ucCleansableFilterTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.selGridTargetFolder = new FilePageNavigator.SelGridTargetFolder();
            this.pnModifiersTop.SuspendLayout();
            this.pnOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnLookup.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pbFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnModifiersTop
            // 
            this.pnModifiersTop.Controls.Add(this.pnOperation);
            this.pnModifiersTop.Controls.Add(this.pnLookup);
            this.pnModifiersTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnModifiersTop.Location = new System.Drawing.Point(0, 371);
            this.pnModifiersTop.Name = "pnModifiersTop";
            this.pnModifiersTop.Size = new System.Drawing.Size(514, 26);
            this.pnModifiersTop.TabIndex = 4;
            // 
            // pnOperation
            // 
            this.pnOperation.Controls.Add(this.pictureBox1);
            this.pnOperation.Controls.Add(this.dropDownCheckList1);
            this.pnOperation.Controls.Add(this.label2);
            this.pnOperation.Location = new System.Drawing.Point(3, 0);
            this.pnOperation.Name = "pnOperation";
            this.pnOperation.Size = new System.Drawing.Size(120, 25);
            this.pnOperation.TabIndex = 13;
            this.pnOperation.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FilePageNavigator.Properties.Resources.tsmiFilter;
            this.pictureBox1.Location = new System.Drawing.Point(3, 5);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 19);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Фильтр по тегам");
            // 
            // dropDownCheckList1
            // 
            this.dropDownCheckList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownCheckList1.ControlSize = new System.Drawing.Size(187, 105);
            this.dropDownCheckList1.DropSize = new System.Drawing.Size(121, 106);
            this.dropDownCheckList1.Items.AddRange(new object[] {
            resources.GetObject("dropDownCheckList1.Items"),
            resources.GetObject("dropDownCheckList1.Items1")});
            this.dropDownCheckList1.Location = new System.Drawing.Point(21, 2);
            this.dropDownCheckList1.Name = "dropDownCheckList1";
            this.dropDownCheckList1.Size = new System.Drawing.Size(99, 21);
            this.dropDownCheckList1.TabIndex = 10;
            this.toolTip1.SetToolTip(this.dropDownCheckList1, "Фильтр по тегам");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 18);
            this.label2.TabIndex = 11;
            this.label2.Text = "Тэги";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // pnLookup
            // 
            this.pnLookup.Controls.Add(this.label3);
            this.pnLookup.Controls.Add(this.lblTagsInfo);
            this.pnLookup.Controls.Add(this.toolStrip1);
            this.pnLookup.Location = new System.Drawing.Point(170, 2);
            this.pnLookup.Name = "pnLookup";
            this.pnLookup.Size = new System.Drawing.Size(344, 23);
            this.pnLookup.TabIndex = 14;
            this.pnLookup.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Теги папки:";
            // 
            // lblTagsInfo
            // 
            this.lblTagsInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTagsInfo.AutoEllipsis = AK.WinForms.Utility.UserControls.AutoEllipsis.EllipsisFormat.Middle | AK.WinForms.Utility.UserControls.AutoEllipsis.EllipsisFormat.Word;
            this.lblTagsInfo.BackColor = System.Drawing.Color.White;
            this.lblTagsInfo.Location = new System.Drawing.Point(73, 6);
            this.lblTagsInfo.Name = "lblTagsInfo";
            this.lblTagsInfo.Size = new System.Drawing.Size(268, 13);
            this.lblTagsInfo.TabIndex = 0;
            this.lblTagsInfo.MouseEnter += new System.EventHandler(this.lblTagsInfo_MouseEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(344, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ucCltxtFilterFileName
            // 
            this.ucCltxtFilterFileName.FilterForeColor = System.Drawing.SystemColors.WindowText;
            this.ucCltxtFilterFileName.Location = new System.Drawing.Point(284, 4);
            this.ucCltxtFilterFileName.Name = "ucCltxtFilterFileName";
            this.ucCltxtFilterFileName.Size = new System.Drawing.Size(120, 22);
            this.ucCltxtFilterFileName.TabIndex = 4;
            this.toolTip1.SetToolTip(this.ucCltxtFilterFileName, "Фильтр по Короткому имени");
            this.ucCltxtFilterFileName.Visible = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddFolder,
            this.toolStripButtonEditFolder,
            this.toolStripButtonDelFolders,
            this.toolStripSeparator1,
            this.toolStripButtonExplore,
            this.toolStripButtonMoveToCurFolderPath,
            this.toolStripSeparator2,
            this.toolStripButtonTags});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(514, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonAddFolder
            // 
            this.toolStripButtonAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddFolder.Image = global::FilePageNavigator.Properties.Resources._1496169023_folder_open_add;
            this.toolStripButtonAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddFolder.Name = "toolStripButtonAddFolder";
            this.toolStripButtonAddFolder.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddFolder.Text = "Добавить папку";
            this.toolStripButtonAddFolder.Click += new System.EventHandler(this.toolStripButtonAddFolder_Click);
            // 
            // toolStripButtonEditFolder
            // 
            this.toolStripButtonEditFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEditFolder.Image = global::FilePageNavigator.Properties.Resources.if_folder_open_edit_43816;
            this.toolStripButtonEditFolder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButtonEditFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEditFolder.Name = "toolStripButtonEditFolder";
            this.toolStripButtonEditFolder.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonEditFolder.Text = "Редактировать папку";
            this.toolStripButtonEditFolder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolStripButtonEditFolder.Click += new System.EventHandler(this.toolStripButtonEditFolder_Click);
            // 
            // toolStripButtonDelFolders
            // 
            this.toolStripButtonDelFolders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelFolders.Image = global::FilePageNavigator.Properties.Resources._1498165605_folder_open_delete;
            this.toolStripButtonDelFolders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelFolders.Name = "toolStripButtonDelFolders";
            this.toolStripButtonDelFolders.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelFolders.Text = "Удалить выбранные папки";
            this.toolStripButtonDelFolders.Click += new System.EventHandler(this.toolStripButtonDelFolders_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonExplore
            // 
            this.toolStripButtonExplore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExplore.Image = global::FilePageNavigator.Properties.Resources.if_folder_explore_36069;
            this.toolStripButtonExplore.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonExplore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExplore.Name = "toolStripButtonExplore";
            this.toolStripButtonExplore.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExplore.Text = "toolStripButton1";
            this.toolStripButtonExplore.ToolTipText = "Показать содержимое папки";
            this.toolStripButtonExplore.Click += new System.EventHandler(this.toolStripButtonExplore_Click);
            // 
            // toolStripButtonMoveToCurFolderPath
            // 
            this.toolStripButtonMoveToCurFolderPath.AutoSize = false;
            this.toolStripButtonMoveToCurFolderPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveToCurFolderPath.Image = global::FilePageNavigator.Properties.Resources.actBack;
            this.toolStripButtonMoveToCurFolderPath.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveToCurFolderPath.Name = "toolStripButtonMoveToCurFolderPath";
            this.toolStripButtonMoveToCurFolderPath.Size = new System.Drawing.Size(18, 18);
            this.toolStripButtonMoveToCurFolderPath.Text = "Сделать выбранную папку исходной";
            this.toolStripButtonMoveToCurFolderPath.Click += new System.EventHandler(this.toolStripButtonMoveToCurFolderPath_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonTags
            // 
            this.toolStripButtonTags.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTags.Image = global::FilePageNavigator.Properties.Resources.if_tag_hot_28226_16;
            this.toolStripButtonTags.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTags.Name = "toolStripButtonTags";
            this.toolStripButtonTags.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTags.Text = "Теги";
            this.toolStripButtonTags.Click += new System.EventHandler(this.toolStripButtonTags_Click);
            // 
            // pbFilter
            // 
            this.pbFilter.Controls.Add(this.ucCltxtWinFilterAlias);
            this.pbFilter.Controls.Add(this.label1);
            this.pbFilter.Controls.Add(this.ucCltxtFilterFileName);
            this.pbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbFilter.Location = new System.Drawing.Point(0, 25);
            this.pbFilter.Name = "pbFilter";
            this.pbFilter.Size = new System.Drawing.Size(514, 26);
            this.pbFilter.TabIndex = 8;
            // 
            // ucCltxtWinFilterAlias
            // 
            this.ucCltxtWinFilterAlias.EmptyText = "Фильтр по короткому имени";
            this.ucCltxtWinFilterAlias.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ucCltxtWinFilterAlias.Location = new System.Drawing.Point(1, 3);
            this.ucCltxtWinFilterAlias.Name = "ucCltxtWinFilterAlias";
            this.ucCltxtWinFilterAlias.Size = new System.Drawing.Size(176, 25);
            this.ucCltxtWinFilterAlias.TabIndex = 6;
            this.ucCltxtWinFilterAlias.Filter += new System.EventHandler<AK.WinForms.Utility.UserControls.ucCleansableTextBox.FilterItemsArgs>(this.ucCltxtWinFilterAlias_Filter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(253, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Фильтр";
            this.label1.Visible = false;
            // 
            // selGridTargetFolder
            // 
            this.selGridTargetFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selGridTargetFolder.InSetSelection = false;
            this.selGridTargetFolder.KeepRowAfterSort = true;
            this.selGridTargetFolder.Location = new System.Drawing.Point(0, 51);
            this.selGridTargetFolder.Name = "selGridTargetFolder";
            this.selGridTargetFolder.SelectedInfoVisible = true;
            this.selGridTargetFolder.SelectManagerReinitialization = false;
            this.selGridTargetFolder.Size = new System.Drawing.Size(514, 320);
            this.selGridTargetFolder.Source = null;
            this.selGridTargetFolder.TabIndex = 9;
            // 
            // ucTargetFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selGridTargetFolder);
            this.Controls.Add(this.pbFilter);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.pnModifiersTop);
            this.Name = "ucTargetFolders";
            this.Size = new System.Drawing.Size(514, 397);
            this.Load += new System.EventHandler(this.ucFolders_Load);
            this.pnModifiersTop.ResumeLayout(false);
            this.pnOperation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnLookup.ResumeLayout(false);
            this.pnLookup.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pbFilter.ResumeLayout(false);
            this.pbFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnModifiersTop;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddFolder;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditFolder;
        private System.Windows.Forms.Panel pbFilter;
        private SelGridTargetFolder selGridTargetFolder;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelFolders;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonExplore;
        private AK.WinForms.Utility.UserControls.ucCleansableTextBox ucCltxtFilterFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private DropDownCheckList dropDownCheckList1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnOperation;
        private System.Windows.Forms.Panel pnLookup;
        private AK.WinForms.Utility.UserControls.AutoEllipsis.LabelEllipsis lblTagsInfo;
        private System.Windows.Forms.ToolStripButton toolStripButtonTags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ucCleansableFilterTextBox ucCltxtWinFilterAlias;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveToCurFolderPath;
        private System.Windows.Forms.Label label3;
    }
}
