/*
 * Gives access to an alias TextBox and a ucFileFolderDialog control.
 */
using System.Windows.Forms;

namespace FilePageNavigator
{
    public interface IFolderCard
    {
        TextBox txtAlias { get; }

        ucFileFolderDialog ucFDPath { get; }
    }
}
