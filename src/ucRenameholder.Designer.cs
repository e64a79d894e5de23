namespace FilePageNavigator
{
    partial class ucRenameHolder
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
            this.pnAll = new System.Windows.Forms.Panel();
            this.pbFill = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnRight = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnLeft = new System.Windows.Forms.Panel();
            this.cmbRenameType = new System.Windows.Forms.ComboBox();
            this.pnAll.SuspendLayout();
            this.pbFill.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.pnLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnAll
            // 
            this.pnAll.Controls.Add(this.pbFill);
            this.pnAll.Controls.Add(this.pnRight);
            this.pnAll.Controls.Add(this.pnLeft);
            this.pnAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAll.Location = new System.Drawing.Point(0, 0);
            this.pnAll.Name = "pnAll";
            this.pnAll.Size = new System.Drawing.Size(488, 28);
            this.pnAll.TabIndex = 0;
            // 
            // pbFill
            // 
            this.pbFill.Controls.Add(this.panel1);
            this.pbFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbFill.Location = new System.Drawing.Point(193, 0);
            this.pbFill.Name = "pbFill";
            this.pbFill.Size = new System.Drawing.Size(265, 28);
            this.pbFill.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 6);
            this.panel1.TabIndex = 1;
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.btnRemove);
            this.pnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnRight.Location = new System.Drawing.Point(458, 0);
            this.pnRight.Name = "pnRight";
            this.pnRight.Size = new System.Drawing.Size(30, 28);
            this.pnRight.TabIndex = 2;
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRemove.Image = global::FilePageNavigator.Properties.Resources.CloseTab;
            this.btnRemove.Location = new System.Drawing.Point(0, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(23, 21);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnLeft
            // 
            this.pnLeft.Controls.Add(this.cmbRenameType);
            this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnLeft.Location = new System.Drawing.Point(0, 0);
            this.pnLeft.Name = "pnLeft";
            this.pnLeft.Size = new System.Drawing.Size(193, 28);
            this.pnLeft.TabIndex = 1;
            // 
            // cmbRenameType
            // 
            this.cmbRenameType.FormattingEnabled = true;
            this.cmbRenameType.Location = new System.Drawing.Point(3, 3);
            this.cmbRenameType.Name = "cmbRenameType";
            this.cmbRenameType.Size = new System.Drawing.Size(187, 21);
            this.cmbRenameType.TabIndex = 0;
            this.cmbRenameType.SelectedValueChanged += new System.EventHandler(this.cmbRenameType_SelectedValueChanged);
            // 
            // ucRenameHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnAll);
            this.Name = "ucRenameHolder";
            this.Size = new System.Drawing.Size(488, 28);
            this.Load += new System.EventHandler(this.ucRenameHolder_Load);
            this.pnAll.ResumeLayout(false);
            this.pbFill.ResumeLayout(false);
            this.pnRight.ResumeLayout(false);
            this.pnLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnAll;
        private System.Windows.Forms.Panel pnLeft;
        private System.Windows.Forms.ComboBox cmbRenameType;
        private System.Windows.Forms.Panel pbFill;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Panel panel1;
    }
}
