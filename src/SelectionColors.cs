/*
 * Selection colours for grids. When focused they follow the system highlight colours; when
 * unfocused they use a light gray background with normal control text.
 */
using System.Drawing;

namespace FilePageNavigator
{
    class SelectionColors
    {
        public static Color FocusedSelectionBackColor { get { return SystemColors.Highlight; } }
        public static Color FocusedSelectionForeColor { get { return SystemColors.HighlightText; } }
        public static Color NotFocusedSelectionBackColor { get { return Color.LightGray; } }
        public static Color NotFocusedSelectionForeColor { get { return SystemColors.ControlText; } }
    }
}
