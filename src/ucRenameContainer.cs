/*
 * Hosts a stack of controls in a scrolling FlowLayoutPanel that fills this control, and keeps them
 * as wide as its client area less CLIENTSIZE_DELTA. The code treats the last two children as extra
 * controls, not holders, so holders sit at indices 0 to Count-3. GetRenamerProviders, the Remove
 * handler and both move methods rely on that layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace FilePageNavigator
{
    public partial class ucRenameContainer : UserControl
    {
        public const int CLIENTSIZE_DELTA = 20;

        public ucRenameContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires the holder's Remove event before adding it. After the sender is removed, the child
        /// at Count-3 (the new last holder) loses its flow break. If fewer than three children
        /// remain, Skip gets a negative count and so selects the first child. It selects null only
        /// when the panel is empty.
        /// </summary>
        public void AddHolder(IOneControlHolder holder, bool flowBreak)
        {
            holder.Remove += (s, e) => 
            {
                flpContainer.Controls.Remove( (Control) s);
                var ctl = flpContainer.Controls.Cast<Control>().Skip(flpContainer.Controls.Count - 3).FirstOrDefault();

                if (ctl != null)
                {
                    if (flpContainer.GetFlowBreak(ctl))
                    {
                        flpContainer.SetFlowBreak(ctl, false);
                    }
                }
            };
            flpContainer.Controls.Add((Control)holder);
            flpContainer.SetFlowBreak((Control)holder, flowBreak);
        }

        /// <summary>
        /// Take skips the last two children. It yields nothing when there are two or fewer.
        /// </summary>
        public IEnumerable<Control> GetRenamerProviders()
        {
            return flpContainer.Controls.Cast<Control>().Take(flpContainer.Controls.Count - 2);
        }

        public void AddControl(Control ctrl, bool flowBreak)
        {
            flpContainer.Controls.Add(ctrl);
            flpContainer.SetFlowBreak(ctrl, flowBreak);
        }

        public void RemoveLastControl()
        {
            flpContainer.Controls.RemoveAt(flpContainer.Controls.Count - 1);
        }

        /// <summary>
        /// With a client width of 503 the child becomes 483 wide. This needs at least one child.
        /// </summary>
        public void FitLastControl()
        {
            flpContainer.Controls[flpContainer.Controls.Count - 1].Width = flpContainer.ClientSize.Width - CLIENTSIZE_DELTA;
        }

        public void FitLastButOneControl()
        {
            flpContainer.Controls[flpContainer.Controls.Count - 2].Width = flpContainer.ClientSize.Width - CLIENTSIZE_DELTA;
        }



        public void RemoveLastButOne()
        {
            flpContainer.Controls.RemoveAt(flpContainer.Controls.Count - 2);
        }

        /// <summary>
        /// The guard on an empty panel keeps the index from becoming -1.
        /// </summary>
        public void SetLastControlBreak()
        {
            if (flpContainer.Controls.Count > 0)
            {
                flpContainer.SetFlowBreak(flpContainer.Controls[flpContainer.Controls.Count - 1], true);
            }
        }
        

        private void flpContainer_Resize(object sender, EventArgs e)
        {
            ResizeContainer();
        }

        /// <summary>
        /// Every child except the last is set to the client width less CLIENTSIZE_DELTA. Layout is
        /// suspended so the panel reflows once, not once per child.
        /// </summary>
        public void ResizeContainer()
        {
            flpContainer.SuspendLayout();
            foreach (var ctl in flpContainer.Controls.Cast<Control>().Take(flpContainer.Controls.Count - 1))
            {
                ctl.Width = flpContainer.ClientSize.Width - CLIENTSIZE_DELTA;
            }
            flpContainer.ResumeLayout();
        }


        /// <summary>
        /// Moves the child just above ctl to the last holder slot, so ctl and every holder after it
        /// shift up one. For example, with 6 children and ctl at 2, index 1 moves to 3 and old 2
        /// and 3 become 1 and 2.
        /// </summary>
        public void MoveControlsStartWithUp(Control ctl)
        {
            var colIdx = flpContainer.Controls.GetChildIndex(ctl);

            if (colIdx == 0)
            {
                return;
            }

            var topCtl = flpContainer.Controls[colIdx - 1];
            flpContainer.Controls.SetChildIndex(topCtl, flpContainer.Controls.Count - 3);
        }

        /// <summary>
        /// This is the reverse rotation. The last holder moves to ctl's index, pushing ctl and the
        /// holders below it down one. For example, with 6 children and ctl at 1, index 3 moves to
        /// 1.
        /// </summary>
        public void MoveControlsStartWithDown(Control ctl)
        {
            var colIdx = flpContainer.Controls.GetChildIndex(ctl);

            if (colIdx == flpContainer.Controls.Count - 3)
            {
                return;
            }
            var topCtl = flpContainer.Controls[flpContainer.Controls.Count - 3];
            flpContainer.Controls.SetChildIndex(topCtl, colIdx);
        }
    }
}
