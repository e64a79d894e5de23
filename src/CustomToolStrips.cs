/*
 * Flattens tool strips: the color table returns SystemColors.Control for all three gradient stops,
 * so the background is a single flat color. The renderer takes that table and draws no border.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FilePageNavigator
{
    class CustomProfessionalColorTable : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin 
        {
            get
            {
                return SystemColors.Control;
            }
        }
        public override Color ToolStripGradientMiddle
        {
            get
            {
                return SystemColors.Control;
            }
        }
        public override Color ToolStripGradientEnd
        {
            get
            {
                return SystemColors.Control;
            }
        }
    }
    class CustomToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        public CustomToolStripProfessionalRenderer()
            : base(new CustomProfessionalColorTable())
        {

        }

        /// <summary>
        /// The empty body suppresses the border the base renderer would draw.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
