/*
 * A user control that shows a one-row tool strip with two text boxes, one for the text to find in
 * a file name and one for its replacement, each preceded by a label. The constructor builds the
 * designer layout and then adds the four items in a fixed order. GetRenamer relies on that order
 * when it reads the texts by index and builds a ReplaceOneFileRenamer from them.
 */
using FilePageNavigator.Operations;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public class ucToolStripReplaceRenamer : UserControl, IRenamerProvider
    {
        public ucToolStripReplaceRenamer()
        {
            // InitializeComponent must run first because it creates toolStrip2, which
            // AddRenameControls2 then fills.
            this.InitializeComponent();
            this.AddRenameControls2();
        }

        /// <summary>
        /// Replaces the Flow layout set in InitializeComponent with a one-row table of four
        /// columns, one item per column.
        /// </summary>
        private void AddRenameControls2()
        {
            this.toolStrip2.Renderer = new CustomToolStripProfessionalRenderer();
            this.toolStrip2.LayoutStyle = ToolStripLayoutStyle.Table;
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).ColumnCount = 4;
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).RowCount = 1;
            ToolStripStatusLabel replaceLabel = new ToolStripStatusLabel();
            replaceLabel.Text = "с";
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).SetColumnSpan(replaceLabel, 1);
            ToolStripTextBox txtBxFileName = new ToolStripTextBox();
            // AutoSize is turned off so the fixed width of 100 takes effect, while the replacement
            // box fills the rest of its column.
            txtBxFileName.AutoSize = false;
            txtBxFileName.Width = 100;
            txtBxFileName.BorderStyle = BorderStyle.FixedSingle;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).SetColumnSpan(txtBxFileName, 1);
            ToolStripStatusLabel byLabel = new ToolStripStatusLabel();
            byLabel.Text = "на";
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).SetColumnSpan(byLabel, 1);
            ToolStripTextBox txtBxReplace = new ToolStripTextBox();
            txtBxReplace.Dock = DockStyle.Fill;
            txtBxReplace.BorderStyle = BorderStyle.FixedSingle;
            ((TableLayoutSettings)toolStrip2.LayoutSettings).SetColumnSpan(txtBxReplace, 1);
            // The add order fixes the indices GetRenamer reads: 1 is the text to find and 3 is its
            // replacement, while 0 and 2 are the labels.
            toolStrip2.Items.Add(replaceLabel);
            toolStrip2.Items.Add(txtBxFileName);
            toolStrip2.Items.Add(byLabel);
            toolStrip2.Items.Add(txtBxReplace);
        }

        [Obsolete]
        private void AddRenameControls()
        {
            this.toolStrip2.Renderer = new CustomToolStripProfessionalRenderer();
            ToolStripTextBox txtbxStartNumber = new ToolStripTextBox();
            txtbxStartNumber.Width = 10;
            ToolStripTextBox txtBxFileName = new ToolStripTextBox();
            txtBxFileName.Dock = DockStyle.Fill;
            txtBxFileName.BorderStyle = BorderStyle.FixedSingle;
            this.toolStrip2.LayoutStyle = ToolStripLayoutStyle.Table;
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).ColumnCount = 3;
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).RowCount = 1;
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).SetColumnSpan(txtbxStartNumber, 1);
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).SetColumnSpan(txtBxFileName, 1);
            ToolStripStatusLabel label1 = new ToolStripStatusLabel();
            label1.Text = "Имя";
            ((TableLayoutSettings)this.toolStrip2.LayoutSettings).SetColumnSpan(label1, 1);
            toolStrip2.Items.Add(txtbxStartNumber);
            toolStrip2.Items.Add(label1);
            toolStrip2.Items.Add(txtBxFileName);
            int width = 100;
            txtbxStartNumber.AutoSize = false;
            txtbxStartNumber.Width = width;

        }

        public IOneFileRenamer GetRenamer()
        {
            // Reads the box texts at call time, so each call builds a renamer from whatever is
            // typed at that moment.
            return new ReplaceOneFileRenamer(this.toolStrip2.Items[1].Text, this.toolStrip2.Items[3].Text);
        }

        IContainer components = null;
        /// <summary>
        /// Fills the whole control and hosts toolStrip2.
        /// </summary>
        Panel pnAll;
        ToolStrip toolStrip2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Layout stays suspended while the panel and tool strip are set up and resumes at the end.
        /// The tool strip is 26 pixels tall inside a 23-pixel control.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnAll = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.pnAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnAll
            // 
            this.pnAll.Controls.Add(this.toolStrip2);
            this.pnAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAll.Location = new System.Drawing.Point(0, 0);
            this.pnAll.Name = "pnAll";
            this.pnAll.Size = new System.Drawing.Size(262, 23);
            this.pnAll.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(262, 26);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // ucToolStripReplaceRenamer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnAll);
            this.Name = "ucToolStripReplaceRenamer";
            this.Size = new System.Drawing.Size(262, 23);
            this.pnAll.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
