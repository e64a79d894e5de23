namespace FilePageNavigator
{
    partial class ucToolStripPrePostRenamer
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
            this.pnFill = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.pnRight = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnAll.SuspendLayout();
            this.pnFill.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnAll
            // 
            this.pnAll.Controls.Add(this.pnFill);
            this.pnAll.Controls.Add(this.pnRight);
            this.pnAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAll.Location = new System.Drawing.Point(0, 0);
            this.pnAll.Name = "pnAll";
            this.pnAll.Size = new System.Drawing.Size(262, 23);
            this.pnAll.TabIndex = 0;
            // 
            // pnFill
            // 
            this.pnFill.Controls.Add(this.toolStrip2);
            this.pnFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnFill.Location = new System.Drawing.Point(0, 0);
            this.pnFill.Name = "pnFill";
            this.pnFill.Size = new System.Drawing.Size(227, 23);
            this.pnFill.TabIndex = 1;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(227, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip1";
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.label1);
            this.pnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnRight.Location = new System.Drawing.Point(227, 0);
            this.pnRight.Name = "pnRight";
            this.pnRight.Size = new System.Drawing.Size(35, 23);
            this.pnRight.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = ".расш";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // ucToolStripPrePostRenamer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnAll);
            this.Name = "ucToolStripPrePostRenamer";
            this.Size = new System.Drawing.Size(262, 23);
            this.Load += new System.EventHandler(this.ucToolStripPrePostRenamer_Load);
            this.pnAll.ResumeLayout(false);
            this.pnFill.ResumeLayout(false);
            this.pnFill.PerformLayout();
            this.pnRight.ResumeLayout(false);
            this.pnRight.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnAll;
        private System.Windows.Forms.Panel pnFill;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Label label1;
    }
}
