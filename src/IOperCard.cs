/*
 * Exposes a card's confirmation control and the combo box choosing the confirm type.
 */
namespace FilePageNavigator
{
    using System.Windows.Forms;

    public interface IOperCard
    {
        ucNeedConfirmOperation ucNeedConfirmOper { get; }
        ComboBox cmbConfirmType { get; }
    }
}
