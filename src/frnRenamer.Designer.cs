namespace FilePageNavigator
{
    partial class frnRenamer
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frnRenamer));
            this.pnTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.imlButtons = new System.Windows.Forms.ImageList(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.pnFill = new System.Windows.Forms.Panel();
            this.rnCont = new ucRenameContainer();
            this.pnLeft = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pnFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnTop
            // 
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(0, 0);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(533, 15);
            this.pnTop.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 296);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(533, 37);
            this.panel1.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.ImageKey = "error.ico";
            this.button2.ImageList = this.imlButtons;
            this.button2.Location = new System.Drawing.Point(451, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 24);
            this.button2.TabIndex = 13;
            this.button2.Text = "     Выход";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imlButtons.Images.SetKeyName(0, "apply_2.ico");
            this.imlButtons.Images.SetKeyName(1, "error.ico");
            this.imlButtons.Images.SetKeyName(2, "galochka-check_16x16.png");
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.ImageKey = "galochka-check_16x16.png";
            this.btnOk.ImageList = this.imlButtons;
            this.btnOk.Location = new System.Drawing.Point(12, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(114, 24);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "    Переименовать";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnFill
            // 
            this.pnFill.Controls.Add(this.rnCont);
            this.pnFill.Controls.Add(this.pnLeft);
            this.pnFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnFill.Location = new System.Drawing.Point(0, 15);
            this.pnFill.Name = "pnFill";
            this.pnFill.Size = new System.Drawing.Size(533, 281);
            this.pnFill.TabIndex = 2;
            // 
            // rnCont
            // 
            this.rnCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rnCont.Location = new System.Drawing.Point(6, 0);
            this.rnCont.Name = "rnCont";
            this.rnCont.Size = new System.Drawing.Size(527, 281);
            this.rnCont.TabIndex = 2;
            // 
            // pnLeft
            // 
            this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnLeft.Location = new System.Drawing.Point(0, 0);
            this.pnLeft.Name = "pnLeft";
            this.pnLeft.Size = new System.Drawing.Size(6, 281);
            this.pnLeft.TabIndex = 0;
            // 
            // frnRenamer
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(533, 333);
            this.Controls.Add(this.pnFill);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frnRenamer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Групповое переименование";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frnRenamer_FormClosing);
            this.Load += new System.EventHandler(this.frnRenamer_Load);
            this.panel1.ResumeLayout(false);
            this.pnFill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnFill;
        internal System.Windows.Forms.ImageList imlButtons;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnOk;
        private ucRenameContainer rnCont;
        private System.Windows.Forms.Panel pnLeft;
    }
}
