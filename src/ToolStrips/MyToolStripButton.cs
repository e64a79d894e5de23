/*
 * A tool strip button that shows the edit image and, after its normal click handling, raises its
 * own EditClick event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FilePageNavigator.Properties;

namespace FilePageNavigator.ToolStrips
{
    public class MyToolStripButton : ToolStripButton
    {
        public EventHandler EditClick;

        // Each read of the resource makes a new bitmap, so the one set on every layout is kept here.
        private static readonly Image EditImage = Resources.EditInformationHS;

        public MyToolStripButton() : base(Resources.EditInformationHS)
        {
            DisplayStyle = ToolStripItemDisplayStyle.Image;
            Image = Resources.EditInformationHS;
            Size = new Size(23, 22);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Image = EditImage;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Runs after base.OnClick, so Click subscribers are called before EditClick ones.
            OnEditClick(EventArgs.Empty);
        }

        protected virtual void OnEditClick(EventArgs e)
        {
            if (EditClick != null)
            {
                // The sender is this button and the arguments are always EventArgs.Empty, whatever
                // was passed in.
                EditClick(this, EventArgs.Empty);
            }
        }
    }
}
