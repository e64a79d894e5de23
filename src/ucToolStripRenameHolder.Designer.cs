namespace FilePageNavigator
{
    partial class ucToolStripRenameHolder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucToolStripRenameHolder));
            this.pnAll = new System.Windows.Forms.Panel();
            this.pnRight = new System.Windows.Forms.Panel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.pnLeft = new System.Windows.Forms.Panel();
            this.toolStripInfo = new System.Windows.Forms.ToolStrip();
            this.toolStripDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.pnFill = new System.Windows.Forms.Panel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonAddRenameType = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButtonChangeType = new System.Windows.Forms.ToolStripDropDownButton();
            this.pnAll.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.pnLeft.SuspendLayout();
            this.toolStripInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnAll
            // 
            this.pnAll.Controls.Add(this.pnFill);
            this.pnAll.Controls.Add(this.pnRight);
            this.pnAll.Controls.Add(this.pnLeft);
            this.pnAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAll.Location = new System.Drawing.Point(0, 0);
            this.pnAll.Name = "pnAll";
            this.pnAll.Size = new System.Drawing.Size(450, 27);
            this.pnAll.TabIndex = 1;
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.toolStrip3);
            this.pnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnRight.Location = new System.Drawing.Point(420, 0);
            this.pnRight.Name = "pnRight";
            this.pnRight.Size = new System.Drawing.Size(30, 27);
            this.pnRight.TabIndex = 2;
            this.pnRight.Visible = false;
            // 
            // toolStrip3
            // 
            this.toolStrip3.AutoSize = false;
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip3.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(30, 27);
            this.toolStrip3.TabIndex = 0;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // pnLeft
            // 
            this.pnLeft.Controls.Add(this.toolStripInfo);
            this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnLeft.Location = new System.Drawing.Point(0, 0);
            this.pnLeft.Name = "pnLeft";
            this.pnLeft.Size = new System.Drawing.Size(239, 27);
            this.pnLeft.TabIndex = 1;
            // 
            // toolStripInfo
            // 
            this.toolStripInfo.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRemove,
            this.toolStripDeleteSeparator,
            this.toolStripDropDownButtonAddRenameType,
            this.toolStripDropDownButtonChangeType});
            this.toolStripInfo.Location = new System.Drawing.Point(0, 0);
            this.toolStripInfo.Name = "toolStripInfo";
            this.toolStripInfo.Size = new System.Drawing.Size(239, 25);
            this.toolStripInfo.TabIndex = 0;
            this.toolStripInfo.Text = "toolStrip1";
            // 
            // toolStripDeleteSeparator
            // 
            this.toolStripDeleteSeparator.Name = "toolStripDeleteSeparator";
            this.toolStripDeleteSeparator.Size = new System.Drawing.Size(6, 25);
            this.toolStripDeleteSeparator.Visible = false;
            // 
            // pnFill
            // 
            this.pnFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnFill.Location = new System.Drawing.Point(239, 0);
            this.pnFill.Name = "pnFill";
            this.pnFill.Size = new System.Drawing.Size(181, 27);
            this.pnFill.TabIndex = 3;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::FilePageNavigator.Properties.Resources._1242045577_plus;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemove.Image = global::FilePageNavigator.Properties.Resources.actDelete;
            this.toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            this.toolStripButtonRemove.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRemove.Text = "Удалить переименование";
            this.toolStripButtonRemove.Visible = false;
            this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
            // 
            // toolStripDropDownButtonAddRenameType
            // 
            this.toolStripDropDownButtonAddRenameType.Image = global::FilePageNavigator.Properties.Resources.tsmiNew;
            this.toolStripDropDownButtonAddRenameType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonAddRenameType.Name = "toolStripDropDownButtonAddRenameType";
            this.toolStripDropDownButtonAddRenameType.Size = new System.Drawing.Size(185, 22);
            this.toolStripDropDownButtonAddRenameType.Text = "Добавить переименование";
            this.toolStripDropDownButtonAddRenameType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripDropDownButtonChangeType
            // 
            this.toolStripDropDownButtonChangeType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonChangeType.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonChangeType.Image")));
            this.toolStripDropDownButtonChangeType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonChangeType.Name = "toolStripDropDownButtonChangeType";
            this.toolStripDropDownButtonChangeType.Size = new System.Drawing.Size(13, 4);
            this.toolStripDropDownButtonChangeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripDropDownButtonChangeType.Visible = false;
            // 
            // ucToolStripRenameHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnAll);
            this.Name = "ucToolStripRenameHolder";
            this.Size = new System.Drawing.Size(450, 27);
            this.Load += new System.EventHandler(this.ucToolStripRenameHolder_Load);
            this.pnAll.ResumeLayout(false);
            this.pnRight.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.pnLeft.ResumeLayout(false);
            this.pnLeft.PerformLayout();
            this.toolStripInfo.ResumeLayout(false);
            this.toolStripInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnAll;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.Panel pnLeft;
        private System.Windows.Forms.ToolStrip toolStripInfo;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonAddRenameType;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonChangeType;
        private System.Windows.Forms.ToolStripSeparator toolStripDeleteSeparator;
        private System.Windows.Forms.Panel pnFill;
    }
}
