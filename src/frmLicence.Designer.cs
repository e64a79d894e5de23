namespace FilePageNavigator
{
    partial class frmLicence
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
            this.rtbLicence = new System.Windows.Forms.RichTextBox();
            this.pnBottom = new System.Windows.Forms.Panel();
            this.btnDecline = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbLicence
            // 
            this.rtbLicence.BackColor = System.Drawing.SystemColors.Window;
            this.rtbLicence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbLicence.Location = new System.Drawing.Point(0, 0);
            this.rtbLicence.Name = "rtbLicence";
            this.rtbLicence.ReadOnly = true;
            this.rtbLicence.Size = new System.Drawing.Size(584, 405);
            this.rtbLicence.TabIndex = 0;
            this.rtbLicence.Text = "";
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.btnDecline);
            this.pnBottom.Controls.Add(this.btnAccept);
            this.pnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBottom.Location = new System.Drawing.Point(0, 405);
            this.pnBottom.Name = "pnBottom";
            this.pnBottom.Size = new System.Drawing.Size(584, 36);
            this.pnBottom.TabIndex = 1;
            // 
            // btnDecline
            // 
            this.btnDecline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDecline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDecline.Location = new System.Drawing.Point(482, 6);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(90, 24);
            this.btnDecline.TabIndex = 1;
            this.btnDecline.Text = "Не принимаю";
            this.btnDecline.UseVisualStyleBackColor = true;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(386, 6);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(90, 24);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Принимаю";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // frmLicence
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnDecline;
            this.ClientSize = new System.Drawing.Size(584, 441);
            this.Controls.Add(this.rtbLicence);
            this.Controls.Add(this.pnBottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimizeBox = false;
            this.Name = "frmLicence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Лицензионное соглашение";
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbLicence;
        private System.Windows.Forms.Panel pnBottom;
        private System.Windows.Forms.Button btnDecline;
        private System.Windows.Forms.Button btnAccept;
    }
}
