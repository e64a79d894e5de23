/*
 * Internal contract for a host that can show and hide a drop-down.
 */
namespace FilePageNavigator
{
    internal interface IPopupControlHost
    {
        void HideDropDown();

        void ShowDropDown();
    }
}
