/*
 * Exposes a DataGridView and a Control that implementers hand to callers.
 */
using System.Windows.Forms;

namespace FilePageNavigator
{
    public interface IDynPlaceable
    {
        DataGridView DataGrid { get; }
        Control Uc { get; }
    }

   
}
