/*
 * Helpers for drop-down menus whose children act as mutually exclusive options. The parent caption
 * carries the chosen child's text appended after a space. The other helpers uncheck the siblings
 * of a chosen child, check a default child (found by its Tag) when none is checked, and turn an
 * item's bitmap into an icon. Every child in DropDownItems must be a ToolStripMenuItem, because
 * each helper uses Cast, which throws on any other item type. ResetParentCaption must run while
 * the previous choice is still checked, that is, before UncheckChildItems; otherwise the old text
 * is never removed from the caption.
 */
using AK.Utility;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator.Extensions
{
    public static class ToolStripMenuItemHelper
    {
        public static void ResetParentCaption(this ToolStripMenuItem checkedChild)
        {
            // A top-level item has no caption to update, so it is rejected with an
            // ArgumentNullException that carries no parameter name.
            if (checkedChild.OwnerItem == null)
                throw new ArgumentNullException();

            var prevChecked = ((ToolStripMenuItem)checkedChild.OwnerItem).DropDownItems.Cast<ToolStripMenuItem>()
                .Where(tsm => tsm.Checked && tsm != checkedChild).FirstOrDefault();
            // The previous choice's text, with its leading space, is passed to StringHelper.Chop
            // against the caption before the new text is appended. For example, choosing "B"
            // appends " B".
            if (prevChecked != null)
                checkedChild.OwnerItem.Text = StringHelper.Chop(checkedChild.OwnerItem.Text, " " + prevChecked.Text);

            checkedChild.OwnerItem.Text += " " + checkedChild.Text;
        }

        public static void UncheckChildItems(this ToolStripMenuItem checkedChild)
        {
            // Siblings are unchecked only when this item is checked; for an unchecked item nothing
            // changes.
            if (checkedChild.Checked)

                foreach (ToolStripMenuItem tsm in ((ToolStripMenuItem)checkedChild.OwnerItem).DropDownItems.Cast<ToolStripMenuItem>()
                    .Where(tsm => tsm != checkedChild))
                {
                    tsm.Checked = false;
                }
        }


        public static void EnsureConfirmChosen(this ToolStripMenuItem parent, ConfirmType defConfirmType)
        {
            ToolStripMenuItem findChildChecked = GetFirstChildChecked(parent);

            if (findChildChecked == null)
            {
                // Every child's Tag must hold a ConfirmType, and one must equal the default.
                // Otherwise the unboxing cast or the assignment to defChild throws.
                var defChild = parent.DropDownItems.Cast<ToolStripMenuItem>().Where(tsm => (ConfirmType)tsm.Tag == defConfirmType).FirstOrDefault();
                defChild.Checked = true;
                // No child is checked at this point, so the caption only gains the default's text.
                ResetParentCaption(defChild);
            }
        }


        public static void EnsureConfirmChosen(this ToolStripMenuItem parent, bool defConfirmType)
        {
            ToolStripMenuItem findChildChecked = GetFirstChildChecked(parent);

            if (findChildChecked == null)
            {
                // Same as the ConfirmType overload, but every child's Tag must hold a bool.
                var defChild = parent.DropDownItems.Cast<ToolStripMenuItem>().Where(tsm => (bool)tsm.Tag == defConfirmType).FirstOrDefault();
                defChild.Checked = true;
                ResetParentCaption(defChild);
            }
        }


        public static ToolStripMenuItem GetFirstChildChecked(this ToolStripMenuItem parent)
        {
            return parent.DropDownItems.Cast<ToolStripMenuItem>().Where(tsm => tsm.Checked).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when the item's Image is not a Bitmap, including when it has no image.
        /// </summary>
        public static Icon GetIconFromImage(this ToolStripItem tsmiImageProvider)
        {
            Bitmap bitmap = tsmiImageProvider.Image as Bitmap;
            if (bitmap != null)
            {
                return Icons.GetIconFromBitmap(bitmap);
            }

            return null;
        }
    }
}
