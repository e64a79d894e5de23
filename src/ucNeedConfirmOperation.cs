/*
 * A two-option radio panel that turns the choice into the NeedCheck flag and raises AfterChanged
 * when it changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FilePageNavigator
{
	public class ucNeedConfirmOperation : UserControl
	{
		public EventHandler AfterChanged;

		private Panel panel1;
		private RadioButton rbCheck;
		private RadioButton rbNoCheck;
		private IContainer components = null;


		/// <summary>
		/// True unless rbNoCheck is checked. Setting a different value raises AfterChanged three
		/// times, once from each radio button's CheckedChanged and once from the setter; setting
		/// the same value raises it zero times.
		/// </summary>
		public bool NeedCheck
		{
			get
			{
				return (rbNoCheck.Checked) ? false : true;
			}
			set
			{
				bool changed = false;

				if ((value && rbNoCheck.Checked) || (!value && rbCheck.Checked))
				{
					changed = true;
				}
				 
				if (!value)
				{
					rbNoCheck.Checked = true;
				}
				else
				{
					rbCheck.Checked = true;
				}

				if (changed)
				{
					OnAfterChanged(EventArgs.Empty);
				}
			}
		}


		public ucNeedConfirmOperation()
		{
			InitializeComponent();
		}

		protected virtual void OnAfterChanged(EventArgs e)
		{
			if (AfterChanged != null) AfterChanged(this, e);
		}

		/// <summary>
		/// Both handlers run for one switch, because the radio button being unchecked also fires.
		/// </summary>
		private void rbNoCheck_CheckedChanged(object sender, EventArgs e)
		{
			OnAfterChanged(EventArgs.Empty);
		}

		private void rbCheck_CheckedChanged(object sender, EventArgs e)
		{
			OnAfterChanged(EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.rbCheck = new RadioButton();
			this.rbNoCheck = new RadioButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbCheck);
			this.panel1.Controls.Add(this.rbNoCheck);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(365, 100);
			this.panel1.TabIndex = 8;
			// 
			// rbCheck
			// 
			this.rbCheck.AutoSize = true;
			this.rbCheck.Checked = true;
			this.rbCheck.Location = new Point(13, 55);
			this.rbCheck.Name = "rbCheck";
			this.rbCheck.Size = new Size(201, 17);
			this.rbCheck.TabIndex = 1;
			this.rbCheck.TabStop = true;
			this.rbCheck.Text = "Проверять, и в случае совпадения";
			this.rbCheck.UseVisualStyleBackColor = true;
			this.rbCheck.CheckedChanged += new EventHandler(this.rbCheck_CheckedChanged);
			// 
			// rbNoCheck
			// 
			this.rbNoCheck.AutoSize = true;
			this.rbNoCheck.Location = new Point(13, 13);
			this.rbNoCheck.Name = "rbNoCheck";
			this.rbNoCheck.Size = new Size(326, 17);
			this.rbNoCheck.TabIndex = 0;
			this.rbNoCheck.Text = "Не проверять на совпадение файлов, сообщать об ошибке";
			this.rbNoCheck.UseVisualStyleBackColor = true;
			this.rbNoCheck.CheckedChanged += new EventHandler(this.rbNoCheck_CheckedChanged);
			// 
			// ucNeedConfirmOperation
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "ucNeedConfirmOperation";
			this.Size = new Size(367, 102);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
