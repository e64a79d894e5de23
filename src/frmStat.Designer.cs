namespace FilePageNavigator
{
    using AK.WinForms.Utility.UserControls;
    using FilePageNavigator.Common;
    using FilePageNavigator.Properties;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmStat
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmStat));
            pnBottom = new Panel();
            cmbExtExists = new ComboBoxExt();
            label4 = new Label();
            label3 = new Label();
            cmbOpenDateType = new ComboBox();
            label2 = new Label();
            label1 = new Label();
            cmbExtDirs = new ComboBoxExt();
            button2 = new Button();
            imlButtons = new ImageList(components);
            pnTop = new Panel();
            toolStrip1 = new ToolStrip();
            toolStripButtonGroupOpen = new ToolStripButton();
            toolStripButtonCombineStat = new ToolStripButton();
            toolStripButtonDelFromStat = new ToolStripButton();
            pnFill = new Panel();
            pnLeftFill = new Panel();
            selGridFileCountStat = new SelGridFileStatCountView();
            pnTopStat = new Panel();
            btnRefresh = new Button();
            ucCltxtWinFilterFileName = new ucCleansableFilterTextBox();
            splitter1 = new Splitter();
            pnRigthFill = new Panel();
            dgvOpenDates = new DataGridView();
            pnStatOpenBottom = new Panel();
            Tip = new ToolTip(components);
            pnBottom.SuspendLayout();
            pnTop.SuspendLayout();
            toolStrip1.SuspendLayout();
            pnFill.SuspendLayout();
            pnLeftFill.SuspendLayout();
            pnTopStat.SuspendLayout();
            pnRigthFill.SuspendLayout();
            ((ISupportInitialize)dgvOpenDates).BeginInit();
            SuspendLayout();
            // 
            // pnBottom
            // 
            pnBottom.Controls.Add(cmbExtExists);
            pnBottom.Controls.Add(label4);
            pnBottom.Controls.Add(label3);
            pnBottom.Controls.Add(cmbOpenDateType);
            pnBottom.Controls.Add(label2);
            pnBottom.Controls.Add(label1);
            pnBottom.Controls.Add(cmbExtDirs);
            pnBottom.Controls.Add(button2);
            pnBottom.Dock = DockStyle.Bottom;
            pnBottom.Location = new Point(0, 506);
            pnBottom.Name = "pnBottom";
            pnBottom.Size = new Size(766, 31);
            pnBottom.TabIndex = 0;
            // 
            // cmbExtExists
            // 
            cmbExtExists.DropDownWidth = 72;
            cmbExtExists.FormattingEnabled = true;
            cmbExtExists.Location = new Point(592, 6);
            cmbExtExists.Name = "cmbExtExists";
            cmbExtExists.Size = new Size(72, 22);
            cmbExtExists.TabIndex = 38;
            // 
            // label4
            // 
            label4.Location = new Point(546, 10);
            label4.Name = "label4";
            label4.Size = new Size(46, 13);
            label4.TabIndex = 37;
            label4.Text = "сущ-ет";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new Point(323, 9);
            label3.Name = "label3";
            label3.Size = new Size(90, 14);
            label3.TabIndex = 36;
            label3.Text = "открывавшиеся:";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbOpenDateType
            // 
            cmbOpenDateType.FormattingEnabled = true;
            cmbOpenDateType.Location = new Point(413, 6);
            cmbOpenDateType.Name = "cmbOpenDateType";
            cmbOpenDateType.Size = new Size(127, 22);
            cmbOpenDateType.TabIndex = 35;
            // 
            // label2
            // 
            label2.Location = new Point(0, 7);
            label2.Name = "label2";
            label2.Size = new Size(58, 14);
            label2.TabIndex = 34;
            label2.Text = "Фильтры:";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.Location = new Point(55, 8);
            label1.Name = "label1";
            label1.Size = new Size(66, 13);
            label1.TabIndex = 33;
            label1.Text = "директория";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbExtDirs
            // 
            cmbExtDirs.DropDownWidth = 195;
            cmbExtDirs.FormattingEnabled = true;
            cmbExtDirs.Location = new Point(122, 6);
            cmbExtDirs.Name = "cmbExtDirs";
            cmbExtDirs.Size = new Size(196, 22);
            cmbExtDirs.TabIndex = 32;
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.DialogResult = DialogResult.Cancel;
            button2.ImageAlign = ContentAlignment.MiddleLeft;
            button2.ImageKey = "error.ico";
            button2.ImageList = imlButtons;
            button2.Location = new Point(693, 4);
            button2.Name = "button2";
            button2.Size = new Size(70, 24);
            button2.TabIndex = 12;
            button2.Text = "     Выход";
            button2.UseVisualStyleBackColor = true;
            // 
            // imlButtons
            // 
            imlButtons.ImageStream = (ImageListStreamer)resources.GetObject("imlButtons.ImageStream");
            imlButtons.TransparentColor = Color.Transparent;
            imlButtons.Images.SetKeyName(0, "apply_2.ico");
            imlButtons.Images.SetKeyName(1, "error.ico");
            imlButtons.Images.SetKeyName(2, "galochka-check_16x16.png");
            // 
            // pnTop
            // 
            pnTop.Controls.Add(toolStrip1);
            pnTop.Dock = DockStyle.Top;
            pnTop.Location = new Point(0, 0);
            pnTop.Name = "pnTop";
            pnTop.Size = new Size(766, 24);
            pnTop.TabIndex = 1;
            // 
            // toolStrip1
            // 
            toolStrip1.AutoSize = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripButtonGroupOpen,
            toolStripButtonCombineStat,
            toolStripButtonDelFromStat});
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(766, 24);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonGroupOpen
            // 
            toolStripButtonGroupOpen.AutoSize = false;
            toolStripButtonGroupOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonGroupOpen.Image = (Image)resources.GetObject("toolStripButtonGroupOpen.Image");
            toolStripButtonGroupOpen.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonGroupOpen.ImageTransparentColor = Color.Magenta;
            toolStripButtonGroupOpen.Margin = new Padding(0, 6, 0, 0);
            toolStripButtonGroupOpen.Name = "toolStripButtonGroupOpen";
            toolStripButtonGroupOpen.Size = new Size(22, 20);
            toolStripButtonGroupOpen.Text = "Групповое открытие файлов";
            toolStripButtonGroupOpen.Click += toolStripButtonGroupOpen_Click;
            // 
            // toolStripButtonCombineStat
            // 
            toolStripButtonCombineStat.AutoSize = false;
            toolStripButtonCombineStat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonCombineStat.Image = Resources.iconfinder_combine_103757;
            toolStripButtonCombineStat.ImageTransparentColor = Color.Magenta;
            toolStripButtonCombineStat.Name = "toolStripButtonCombineStat";
            toolStripButtonCombineStat.Size = new Size(23, 20);
            toolStripButtonCombineStat.Text = "Объединить статистику несуществующего файла с существующим";
            toolStripButtonCombineStat.Click += toolStripButtonCombineStat_Click;
            // 
            // toolStripButtonDelFromStat
            // 
            toolStripButtonDelFromStat.AutoSize = false;
            toolStripButtonDelFromStat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDelFromStat.Image = Resources.if_remove_minus_sign_small_14637;
            toolStripButtonDelFromStat.ImageTransparentColor = Color.Magenta;
            toolStripButtonDelFromStat.Name = "toolStripButtonDelFromStat";
            toolStripButtonDelFromStat.Size = new Size(23, 20);
            toolStripButtonDelFromStat.Text = "Удалить статистику";
            toolStripButtonDelFromStat.Click += toolStripButtonDelFromStat_Click;
            // 
            // pnFill
            // 
            pnFill.Controls.Add(pnLeftFill);
            pnFill.Controls.Add(splitter1);
            pnFill.Controls.Add(pnRigthFill);
            pnFill.Dock = DockStyle.Fill;
            pnFill.Location = new Point(0, 24);
            pnFill.Name = "pnFill";
            pnFill.Size = new Size(766, 482);
            pnFill.TabIndex = 2;
            // 
            // pnLeftFill
            // 
            pnLeftFill.Controls.Add(selGridFileCountStat);
            pnLeftFill.Controls.Add(pnTopStat);
            pnLeftFill.Dock = DockStyle.Fill;
            pnLeftFill.Location = new Point(0, 0);
            pnLeftFill.Name = "pnLeftFill";
            pnLeftFill.Size = new Size(634, 482);
            pnLeftFill.TabIndex = 2;
            // 
            // selGridFileCountStat
            // 
            selGridFileCountStat.Dock = DockStyle.Fill;
            selGridFileCountStat.InSetSelection = false;
            selGridFileCountStat.Location = new Point(0, 29);
            selGridFileCountStat.Name = "selGridFileCountStat";
            selGridFileCountStat.SelectedInfoVisible = true;
            selGridFileCountStat.SelectManagerReinitialization = false;
            selGridFileCountStat.Size = new Size(634, 453);
            selGridFileCountStat.Source = null;
            selGridFileCountStat.TabIndex = 1;
            // 
            // pnTopStat
            // 
            pnTopStat.Controls.Add(btnRefresh);
            pnTopStat.Controls.Add(ucCltxtWinFilterFileName);
            pnTopStat.Dock = DockStyle.Top;
            pnTopStat.Location = new Point(0, 0);
            pnTopStat.Name = "pnTopStat";
            pnTopStat.Size = new Size(634, 29);
            pnTopStat.TabIndex = 0;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRefresh.Image = (Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.Location = new Point(608, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(26, 23);
            btnRefresh.TabIndex = 31;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // ucCltxtWinFilterFileName
            // 
            ucCltxtWinFilterFileName.EmptyText = "Фильтр по имени файла";
            ucCltxtWinFilterFileName.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            ucCltxtWinFilterFileName.Location = new Point(0, 6);
            ucCltxtWinFilterFileName.Name = "ucCltxtWinFilterFileName";
            ucCltxtWinFilterFileName.Size = new Size(285, 22);
            ucCltxtWinFilterFileName.TabIndex = 13;
            // 
            // splitter1
            // 
            splitter1.Dock = DockStyle.Right;
            splitter1.Location = new Point(634, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(3, 482);
            splitter1.TabIndex = 1;
            splitter1.TabStop = false;
            // 
            // pnRigthFill
            // 
            pnRigthFill.Controls.Add(dgvOpenDates);
            pnRigthFill.Controls.Add(pnStatOpenBottom);
            pnRigthFill.Dock = DockStyle.Right;
            pnRigthFill.Location = new Point(637, 0);
            pnRigthFill.Name = "pnRigthFill";
            pnRigthFill.Size = new Size(129, 482);
            pnRigthFill.TabIndex = 0;
            // 
            // dgvOpenDates
            // 
            dgvOpenDates.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvOpenDates.Dock = DockStyle.Fill;
            dgvOpenDates.Location = new Point(0, 0);
            dgvOpenDates.Name = "dgvOpenDates";
            dgvOpenDates.Size = new Size(129, 460);
            dgvOpenDates.TabIndex = 24;
            // 
            // pnStatOpenBottom
            // 
            pnStatOpenBottom.Dock = DockStyle.Bottom;
            pnStatOpenBottom.Location = new Point(0, 460);
            pnStatOpenBottom.Name = "pnStatOpenBottom";
            pnStatOpenBottom.Size = new Size(129, 22);
            pnStatOpenBottom.TabIndex = 23;
            // 
            // frmStat
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(766, 537);
            Controls.Add(pnFill);
            Controls.Add(pnTop);
            Controls.Add(pnBottom);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            Name = "frmStat";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Статистика открытых файлов";
            FormClosing += frmStat_FormClosing;
            Load += frmStat_Load;
            pnBottom.ResumeLayout(false);
            pnTop.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            pnFill.ResumeLayout(false);
            pnLeftFill.ResumeLayout(false);
            pnTopStat.ResumeLayout(false);
            pnRigthFill.ResumeLayout(false);
            ((ISupportInitialize)dgvOpenDates).EndInit();
            ResumeLayout(false);

        }

        private Panel pnBottom;
        internal ImageList imlButtons;
        private Button button2;
        private Panel pnTop;
        private Panel pnFill;
        private Panel pnLeftFill;
        private Panel pnTopStat;
        private Splitter splitter1;
        private Panel pnRigthFill;
        private SelGridFileStatCountView selGridFileCountStat;
        private ucCleansableFilterTextBox ucCltxtWinFilterFileName;
        private Button btnRefresh;
        private DataGridView dgvOpenDates;
        private Panel pnStatOpenBottom;
        private ToolTip Tip;
        private ComboBoxExt cmbExtDirs;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonGroupOpen;
        private ToolStripButton toolStripButtonCombineStat;
        private ToolStripButton toolStripButtonDelFromStat;
        private Label label2;
        private Label label1;
        private ComboBox cmbOpenDateType;
        private Label label3;
        private Label label4;
        private ComboBoxExt cmbExtExists;
    }
}
